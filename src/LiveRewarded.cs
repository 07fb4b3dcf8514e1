/*
 * Lays out a life-shop popup according to the player's life count and whether a rewarded video is
 * ready, and copies the life timer text into its own label every frame. On enable, outside the
 * "menu" scene, InitScript.Lifes picks one of three layouts, each with its own buy-button and Next
 * visibility and its own positions. The video button is then left visible or hidden depending on
 * ad readiness. ShowRewarded stores a reward code in PlayerPrefs before starting the ad and closes
 * the popup, and on Android it shows a toast when no ad is ready.
 */
using AMR;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using InitScriptName;

public class LiveRewarded : MonoBehaviour
{
    public GameObject buyLife1, BuyLife_back, videoObject, Next;
    public Text NextLife;

    void OnEnable()
    {
        Debug.LogError("POS: " + videoObject.transform.position);
        Debug.LogError("LOCAL POS: " + videoObject.transform.localPosition);

        // In the "menu" scene nothing is moved or toggled. A life count above 5 or below 0 matches
        // none of the branches, so the layout also stays as it is.
        if (SceneManager.GetActiveScene().name != "menu")
        {
            if (InitScript.Lifes == 5)
            {
                buyLife1.SetActive(false);
                BuyLife_back.SetActive(false);
                // Only y changes; x and z are kept from the current local position.
                videoObject.transform.localPosition = new Vector3(videoObject.transform.localPosition.x, -153f, videoObject.transform.localPosition.z);
                Next.SetActive(false);
                NextLife.rectTransform.localPosition = new Vector3(41f, 110f, 0f);

            }
            else if (InitScript.Lifes < 5 && InitScript.Lifes != 0)
            {
                buyLife1.SetActive(false);
                BuyLife_back.SetActive(false);
                videoObject.transform.localPosition = new Vector3(videoObject.transform.localPosition.x, -153f, videoObject.transform.localPosition.z);
                Next.SetActive(true);
                NextLife.rectTransform.localPosition = new Vector3(41f, 79f, 0f);
            }
            else if (InitScript.Lifes < 5 && InitScript.Lifes == 0)
            {
                buyLife1.SetActive(true);
                BuyLife_back.SetActive(true);
                // With no lives left the buy buttons take the upper space, so the video button
                // drops to -323 instead of -153.
                videoObject.transform.localPosition = new Vector3(videoObject.transform.localPosition.x, -323f, videoObject.transform.localPosition.z);
                Next.SetActive(true);
                NextLife.rectTransform.localPosition = new Vector3(41f, 79f, 0f);
            }

        }

        // A ready ad enables an image at Canvas/LiveShop/Lifes/Image/Image. Otherwise the video
        // button itself is hidden.
        if (AMRSDK.isRewardedVideoReady())
        {
            GameObject.Find("Canvas").transform.Find("LiveShop").transform.Find("Lifes").transform.Find("Image").transform.Find("Image").gameObject.SetActive(true);
        }
        else
        {
            videoObject.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        Debug.LogError("LOCAL POS: " + videoObject.transform.localPosition);

        if (SceneManager.GetActiveScene().name == "game")
        {
            // In "game" the source timer sits under LiveShop; other scenes read
            // Canvas/Lifes/Image/LifesTimer directly.
            NextLife.text = GameObject.Find("Canvas").transform.Find("LiveShop").transform.Find("Lifes").transform.Find("Image").transform.Find("LifesTimer").GetComponent<Text>().text;

        }
        else
        {
            NextLife.text = GameObject.Find("Canvas").transform.Find("Lifes").transform.Find("Image").transform.Find("LifesTimer").GetComponent<Text>().text;

        }
    }

    public void ShowRewarded()
    {
        if (AMRSDK.isRewardedVideoReady())
        {
            // The code 6 is written before the ad starts. menupregameover writes 5 under the same
            // key, so the key records which popup started the video.
            PlayerPrefs.SetInt("RewardedVideoAwards", 6);
            AMRSDK.showRewardedVideo();
            gameObject.SetActive(false);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            // Toasts are shown only on Android; on other platforms a press with no ready ad gives
            // no feedback.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                GameObject.Find("ToastMessage").GetComponent<ToastMessage>().showToastOnUiThread("There is no internet connection.");
            }
            else
            {
                GameObject.Find("ToastMessage").GetComponent<ToastMessage>().showToastOnUiThread("Video is not ready.");
            }

        }
    }
}
