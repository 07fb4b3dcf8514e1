/*
 * Prepares the menu scene on start. It resets several PlayerPrefs flags, sets "openMenuPlay" to 1,
 * spawns the AvatarManager prefab, and opens the DailyReward panel when its DailyRewardManager
 * reports a reward available. One second later it hides the Login button if Facebook reports the
 * user as logged in.
 */
using UnityEngine;

public class MenuLogScreen : MonoBehaviour
{


	void Start ()
    {

        PlayerPrefs.SetInt("MenuPlayOpen", 0);

        Instantiate(Resources.Load("Prefabs/AvatarManager"), gameObject.transform.position, Quaternion.identity);

        PlayerPrefs.SetInt("RewadLevels", 0);

        PlayerPrefs.SetInt("openMenuPlay", 1);

        // A FirstDailyReward of 1 is reset to 0; any other value is left unchanged.
        if (PlayerPrefs.GetInt("FirstDailyReward") == 1)
        {
            PlayerPrefs.SetInt("FirstDailyReward", 0);
        }
        // The daily reward screen opens when no reward was picked yet today.
        GameObject dailyReward = GameObject.Find("Canvas").transform.Find("DailyReward").gameObject;
        if (dailyReward.GetComponent<DailyRewardManager>().isDailyRewardAvailable())
        {
            dailyReward.SetActive(true);
        }
        // The login check runs once; a login after that second does not hide the button from here.
        Invoke("LoginBtnClose", 1f);
    }
    void LoginBtnClose()
    {
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            GameObject.Find("Canvas").transform.Find("Login").gameObject.SetActive(false);
        }
    }
}
