/*
 * Places the player marker on the level map and slides it from the last opened level's path pivot
 * to the next level's pivot. It also shows one crown chosen by the PlayerPrefs value
 * "crownNumber". Start puts the marker on the current pivot at once, and 0.2 s later StartToMap
 * resolves the start and end pivots. After another 1 s, or 2.5 s when stars were just earned,
 * moveCharacter sets isMoving so Update interpolates the position. Level objects are named with
 * two-digit padding: level 7 is "Level07", level 12 is "Level12".
 */
using UnityEngine;

public class MainIconMove : MonoBehaviour
{
	string level;
    string level2;

	Transform firstPos;
	Transform lastPos;
	float StartTime;
	float TotalDistanceToDestination;
	float cameraDistance;

	GameObject mainCamera;
	GameObject targetIcon;
    public GameObject[] Crowns;
	bool isMoving = false;
    private void OnEnable()
    {
        Debug.Log("CrownSession : " + PlayerPrefs.GetInt("SessionCrown"));
        // A crownNumber of 2, 3 or 4 enables Crowns[0], [1] or [2]. Any other value enables
        // nothing here.
        if (PlayerPrefs.GetInt("crownNumber") == 2)
        {
            Crowns[0].gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("crownNumber") == 3)
        {
            Crowns[1].gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("crownNumber") == 4)
        {
            Crowns[2].gameObject.SetActive(true);
        }
    }
    void Start ()
	{

        Invoke("StartToMap", 0.2f);

		mainCamera = Camera.main.gameObject;
		targetIcon = GameObject.Find ("Canvas").transform.Find("Target").gameObject;

        // Padding threshold: lastOpenedLevel 9 gives "Level09", 10 gives "Level10".
        if (PlayerPrefs.GetInt("lastOpenedLevel")<= 9)
        {
            level2 = "Level0" + PlayerPrefs.GetInt("lastOpenedLevel");
        }
        else
        {
            level2 = "Level" + PlayerPrefs.GetInt("lastOpenedLevel");
        }
        // With lastOpenedLevel 0 the marker starts at Level01.
        if (PlayerPrefs.GetInt("lastOpenedLevel") == 0)
        {
            level = "Level0" + (PlayerPrefs.GetInt("lastOpenedLevel") + 1);
            firstPos = GameObject.Find("LevelsMap").transform.Find("Levels").transform.Find(level).transform.Find("PathPivot").gameObject.transform;

        }
        else
        {
            firstPos = GameObject.Find("LevelsMap").transform.Find("Levels").transform.Find(level2).transform.Find("PathPivot").gameObject.transform;
        }
        if (firstPos != null)
        {
            transform.position = firstPos.position;
        }
    }
    void StartToMap()
    {
        // The threshold is 8 because 1 is added: lastOpenedLevel 8 gives "Level09", 9 gives
        // "Level10".
        if (PlayerPrefs.GetInt("lastOpenedLevel") <= 8)
        {
            level = "Level0" + (PlayerPrefs.GetInt("lastOpenedLevel") + 1);
        }
        else
        {
            level = "Level" + (PlayerPrefs.GetInt("lastOpenedLevel") + 1);
        }
        if (PlayerPrefs.GetInt("lastOpenedLevel") <= 9)
        {
            level2 = "Level0" + PlayerPrefs.GetInt("lastOpenedLevel");
        }
        else
        {
            level2 = "Level" + PlayerPrefs.GetInt("lastOpenedLevel");
        }
        // As in Start, there is no "Level00": with lastOpenedLevel 0 the path starts at Level01.
        if (PlayerPrefs.GetInt("lastOpenedLevel") == 0)
        {
            level2 = level;
        }
        lastPos = GameObject.Find("LevelsMap").transform.Find("Levels").transform.Find(level).transform.Find("PathPivot").gameObject.transform;

            // Only the object named "Character1" gets both pivots reset, the start time and
            // distance computed, and the Target icon hidden. Other instances keep the firstPos
            // from Start and the lastPos found above.
            if (gameObject.name == "Character1")
            {

                firstPos = GameObject.Find("LevelsMap").transform.Find("Levels").transform.Find(level2).transform.Find("PathPivot").gameObject.transform;
                lastPos = GameObject.Find("LevelsMap").transform.Find("Levels").transform.Find(level).transform.Find("PathPivot").gameObject.transform;
                StartTime = Time.time;
                TotalDistanceToDestination = Vector3.Distance(firstPos.position, lastPos.position);
                GameObject.Find("Canvas").transform.Find("Target").gameObject.SetActive(false);

                // With "openMenuPlay" at 1, the map camera is placed on the destination pivot
                // before the marker moves.
                if (PlayerPrefs.GetInt("openMenuPlay") == 1)
                {
                    var cameraController = FindObjectOfType<MapCamera>();
                    if (cameraController != null)
                    {
                        cameraController.SetPosition(lastPos.position);
                    }
                }
            }

        if (firstPos != null)
        {
            transform.position = firstPos.position;
        }
        // A positive lastEarnedStars delays the move to 2.5 s instead of 1 s.
        if (StarBoxManager.lastEarnedStars>0)
        {
            Invoke("moveCharacter", 2.5f);
        }
        else
        {
            Invoke("moveCharacter", 1.0f);
        }
        
    }
	void Update ()
	{
        // Unlike OnEnable, any crownNumber other than 2, 3 or 4 hides all three crowns every
        // frame.
        if (PlayerPrefs.GetInt("crownNumber") == 2)
        {
            Crowns[0].gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("crownNumber") == 3)
        {
            Crowns[1].gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("crownNumber") == 4)
        {
            Crowns[2].gameObject.SetActive(true);
        }
        else
        {
            Crowns[0].gameObject.SetActive(false);
            Crowns[1].gameObject.SetActive(false);
            Crowns[2].gameObject.SetActive(false);
        }

        if (isMoving)
        {

       
        // Elapsed seconds are divided by the path length, so the marker covers one world unit per
        // second. For example, a distance of 4 takes 4 s. Vector3.Lerp clamps the fraction at 1,
        // so the marker then stays on the destination pivot.
        float distCovered = (Time.time - StartTime);
		float fracJourney = distCovered / TotalDistanceToDestination;

		transform.position = Vector3.Lerp(firstPos.position, lastPos.position, fracJourney);
        }
	}

    public void moveCharacter()
    {
        StartTime = Time.time;
        isMoving = true;
    }
}
