/*
 * Configures the pre-game-over popup on enable and handles its buttons. OnEnable shows FreePlayOn
 * or Buy5Balls by "PlayOnFirst", Lifes or LifesUnlimited as the game-over popup does, and Reward
 * only when an ad is ready. When "OpenLevel" exceeds "lastOpenedLevel", it shows CrownQuit in
 * place of the two Targets objects for crownNumber above 1. Update keeps the lives panels in sync
 * every frame. ShowRewarded starts a video and flags it, and FreePlayOn sets PlayOnFirst to 1 so
 * later openings offer Buy5Balls.
 */
using UnityEngine;
using UnityEngine.UI;

public class menupregameover : MonoBehaviour {

    /// <summary>
    /// Static, so other classes can read whether a video was started from this popup. It is reset
    /// to false every time the popup opens.
    /// </summary>
    public static bool WatchRewarded;
    public Text UnlimitedTimer;
    public GameObject CrownQuit,Targets1,Targets2;
	void OnEnable ()
    {
        WatchRewarded = false;

           // PlayOnFirst 0, or unset, shows FreePlayOn; any other value shows Buy5Balls. Each
           // toggle is skipped when the object is already in the wanted state.
           if (PlayerPrefs.GetInt("PlayOnFirst") == 0)
            {
                if (GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Image").transform.Find("Buy5Balls").gameObject.activeSelf)
                {
                    GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Image").transform.Find("Buy5Balls").gameObject.SetActive(false);
                }
                if (!GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Image").transform.Find("FreePlayOn").gameObject.activeSelf)
                {
                    GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Image").transform.Find("FreePlayOn").gameObject.SetActive(true);
                }
            }
            else
            {
                if (GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Image").transform.Find("FreePlayOn").gameObject.activeSelf)
                {
                    GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Image").transform.Find("FreePlayOn").gameObject.SetActive(false);
                }
                if (!GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Image").transform.Find("Buy5Balls").gameObject.activeSelf)
                {
                    GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Image").transform.Find("Buy5Balls").gameObject.SetActive(true);
                }
            }
        if (PlayerPrefs.GetInt("LifesUnlimited") == 1)
        {
            GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Lifes").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("LifesUnlimited").gameObject.SetActive(true);
        }
        else
        {
            GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Lifes").gameObject.SetActive(true);
            GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("LifesUnlimited").gameObject.SetActive(false);
        }

        // Reward is set only on enable and is not refreshed in Update, so an ad that becomes ready
        // later does not show the button.
        if (AMR.AMRSDK.isRewardedVideoReady())
        {
                GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Image").transform.Find("Reward").gameObject.SetActive(true);
        }
        else
        {
            GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Image").transform.Find("Reward").gameObject.SetActive(false);

        }

        // Example: OpenLevel 12, lastOpenedLevel 11 and crownNumber 3 show CrownQuit and hide both
        // Targets. When OpenLevel is not higher, those three objects keep whatever state they had.
        if (PlayerPrefs.GetInt("OpenLevel") > PlayerPrefs.GetInt("lastOpenedLevel"))
        {
            if (PlayerPrefs.GetInt("crownNumber") > 1)
            {
                CrownQuit.gameObject.SetActive(true);
                Targets1.gameObject.SetActive(false);
                Targets2.gameObject.SetActive(false);
            }
            else
            {
                CrownQuit.gameObject.SetActive(false);
                Targets1.gameObject.SetActive(true);
                Targets2.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Plays the button sound, then closes this popup and opens the LiveReward panel under the same
    /// Canvas.
    /// </summary>
    public void Popup()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);
        GameObject.Find("Canvas").transform.Find("MenuPreGameOver").gameObject.SetActive(false);
        GameObject.Find("Canvas").transform.Find("LiveReward").gameObject.SetActive(true);
    }
    public void ShowRewarded()
    {
        if (AMR.AMRSDK.isRewardedVideoReady())
        {
            // Hiding Reward first leaves no button for another video from this popup.
            // WatchRewarded and the code 5 are set after showRewardedVideo returns; LiveRewarded
            // uses 6 under the same key.
            GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Image").transform.Find("Reward").gameObject.SetActive(false);
            AMR.AMRSDK.showRewardedVideo();
            WatchRewarded = true;

            PlayerPrefs.SetInt("RewardedVideoAwards", 5);
        }
    }

    void Update(){

        // Same per-frame sync as the game-over popup. The timer text is copied only while
        // unlimited lives are on, and each panel is toggled only when its state differs.
        if (PlayerPrefs.GetInt("LifesUnlimited") == 1)
        {
            UnlimitedTimer.text = GameObject.Find("Canvas").transform.Find("LifesUnlimited").transform.Find("Image").transform.Find("LifesTimerUnlimited").GetComponent<Text>().text;

            if (GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Lifes").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Lifes").gameObject.SetActive(false);
            }
            if (!GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("LifesUnlimited").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("LifesUnlimited").gameObject.SetActive(true);
            }

        }
        else
        {
            if (!GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Lifes").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("Lifes").gameObject.SetActive(true);
            }
            if (GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("LifesUnlimited").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("MenuPreGameOver").transform.Find("LifesUnlimited").gameObject.SetActive(false);

            }

        }
    }


    public void FreePlayOn()
    {
        SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.button);

        // Only subscribers have their free play-on count decreased. For everyone, the PlayOnFirst
        // flag set below switches later openings to Buy5Balls.
        if (SubscriptionInfoHolder.instance.isSub)
        {
            SubscriptionInfoHolder.instance.DecreaseFreePlayOnCount();
        }

        // The check runs before LifeStarAnim is called, so a press while LifeStarAnim is already
        // active still calls it but skips the +5 grant. That coroutine runs on this popup, so it
        // stops if the popup is deactivated before it ends.
        if (!GameObject.Find("Canvas").transform.Find("LifeStarAnim").gameObject.activeSelf)
        {
            GamePlay.Instance.MenuGameOver = false;
            StartCoroutine(InOutManager.instance.boosterBuy("+5"));
        }
        GetComponent<AnimationManager>().LifeStarAnim();
        // After the first use, every later opening of the popup shows Buy5Balls instead of
        // FreePlayOn.
        if (PlayerPrefs.GetInt("PlayOnFirst") == 0)
        {
            PlayerPrefs.SetInt("PlayOnFirst", 1);
        }
    }
}
