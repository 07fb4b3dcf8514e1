/*
 * Sets up the level map scene. It clears "RewadLevels", spawns the music prefab (muted when
 * "Music" is 0), and opens the NewBoost panel when "openMenuPlay" is 1. Start names the next
 * level's map object. GoToMyLevel flags Update to centre MapCamera on that level's pivot once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MapScreen : MonoBehaviour {
    public int totalLevel;
    string level;
    public static string levelGo;
    public static int[] chestOpenLevel = new int[] { 8, 15, 22, 30, 37, 60,90,120, 150,180,210,240,275,310,350,390,430,470,510,555,600,645,690,735,780,825,870,915,960,1000,1045,1090,1135,1180,1225,1270,1314,1360,1405,1450,1494,1540,1585,1630,1674,1720,1765,1810,1854,1900,1945,2000};

    int difference;
    public GameObject character;
    public GameObject goToMyLevel;
    int i;


    float StartTime;
    Vector3 newPosition;
    bool centreOnLevel = false;
    void Start () {

        PlayerPrefs.SetInt("RewadLevels", 0);

        Instantiate(Resources.Load("Prefabs/Music"), gameObject.transform.position, Quaternion.identity);

        // lastOpenedLevel 8 gives "Level09"; 9 gives "Level10", matching the two-digit level
        // names.
        if (PlayerPrefs.GetInt("lastOpenedLevel") <= 8)
        {
            level = "Level0" + (PlayerPrefs.GetInt("lastOpenedLevel")+1);
        }
        else
        {
            level = "Level" + (PlayerPrefs.GetInt("lastOpenedLevel")+1);
        }

            // totalLevel is overwritten with 4000, so an Inspector value has no effect. Only a
            // lastOpenedLevel at or below 4000 reaches the NewBoost check.
            totalLevel = 4000;
            if (PlayerPrefs.GetInt("lastOpenedLevel") <= totalLevel)
            {
                if (PlayerPrefs.GetInt("openMenuPlay") == 1)
                {
                    GameObject.Find("Canvas").transform.Find("NewBoost").gameObject.SetActive(true);
                }

            }
            if (PlayerPrefs.GetInt("Music") == 0)
            {
                // The lookup relies on "Music(Clone)", the name Unity gives the instance spawned
                // above.
                GameObject.Find("Music(Clone)").GetComponent<AudioSource>().volume = 0f;
            }
    }

   

    public void GoToMyLevel()
    {
        // The move happens on the next Update, which clears the flag, so each press centres the
        // camera once.
        centreOnLevel = true;
    }

    public void Update()
    {
        // Go to my level centres the map camera on the next level, the one Start named.
        if (centreOnLevel)
        {
            FindObjectOfType<MapCamera>().SetPosition(GameObject.Find("LevelsMap").transform.Find("Levels").transform.Find(level).transform.Find("PathPivot").position);
            centreOnLevel = false;
        }
    }
}
