/*
 * Moves this icon along the level map from the PathPivot of the last rewarded level to the next
 * one, then opens the play menu. Start resolves both pivots from the PlayerPrefs key
 * lastOpenedLevel_rewarded. Update interpolates between them and schedules OpenPlayMenu once, and
 * OpenPlayMenu stores the target level in PlayerPrefs.
 */
using UnityEngine;

public class RewardIconMove : MonoBehaviour
{
    string level;
    string level2;

    private Transform firstPos;
    private Transform lastPos;

    private float StartTime;
    private float TotalDistanceToDestination;

    public int lastOpenedLevel;

    private bool isCalled;
    private bool openMenu;

    void Start()
    {
        lastOpenedLevel = PlayerPrefs.GetInt("lastOpenedLevel_rewarded") + 1;
        // Names are zero-padded to two digits. With a stored value of 8, level is Level09. With 9,
        // level is Level10 while level2 is Level09.
        if (PlayerPrefs.GetInt("lastOpenedLevel_rewarded") <= 8)
        {
            level = "Level0" + (PlayerPrefs.GetInt("lastOpenedLevel_rewarded") + 1);
        }
        else
        {
            level = "Level" + (PlayerPrefs.GetInt("lastOpenedLevel_rewarded") + 1);
        }
        if (PlayerPrefs.GetInt("lastOpenedLevel_rewarded") <= 9)
        {
            level2 = "Level0" + (PlayerPrefs.GetInt("lastOpenedLevel_rewarded"));
        }
        else
        {
            level2 = "Level" + (PlayerPrefs.GetInt("lastOpenedLevel_rewarded"));
        }

        // With no rewarded level yet, the pivots stay unset, and Update takes the branch that only
        // opens the menu.
        if(PlayerPrefs.GetInt("lastOpenedLevel_rewarded") > 0)
        {
            firstPos = GameObject.Find("LevelsMap").transform.Find("Levels").transform.Find(level2).transform.Find("PathPivot").gameObject.transform;
            lastPos = GameObject.Find("LevelsMap").transform.Find("Levels").transform.Find(level).transform.Find("PathPivot").gameObject.transform;
            StartTime = Time.time;
            TotalDistanceToDestination = Vector3.Distance(firstPos.position, lastPos.position);
        }       
    }
    void Update()
    {
        // The first else belongs to the inner PlayerPrefs check. The second else is the
        // lastOpenedLevel 11 branch, which skips the animation, snaps to lastPos and shows
        // RewardMenuGift once.
        if (lastOpenedLevel != 11)
            if (PlayerPrefs.GetInt("lastOpenedLevel_rewarded") > 0)
            {
                float CurrentT = Time.time - StartTime;
                // Dividing elapsed time by the distance gives a speed of one world unit per
                // second. Lerp clamps t at 1, so the icon comes to rest on lastPos and the
                // equality check below can succeed.
                float t = CurrentT / TotalDistanceToDestination;
                transform.position = Vector3.Lerp(firstPos.position, lastPos.position, t);

                if ((transform.position == lastPos.position) && !openMenu)
                {
                    Invoke("OpenPlayMenu", 1f);
                    openMenu = true;
                }
            }
            else
            {
                if (!openMenu)
                {
                    Invoke("OpenPlayMenu", 1f);
                    openMenu = true;
                }    
            }
        else if (!isCalled)
        {
            transform.position = lastPos.position;
            isCalled = true;
            GameObject.Find("Canvas").transform.Find("RewardMenuGift").gameObject.SetActive(true);
        }
    }

    void OpenPlayMenu()
    {
        PlayerPrefs.SetInt("OpenLevel_reward", lastOpenedLevel);
        PlayerPrefs.Save();
        GameObject.Find("Canvas").transform.Find("MenuPlay").gameObject.SetActive(true);
    }
}
