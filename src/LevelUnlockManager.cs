using UnityEngine;

public class LevelUnlockManager : MonoBehaviour
{
    public static LevelUnlockManager instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// The number of levels on the map, one child each under LevelsMap/Levels.
    /// </summary>
    public int GetTotalLevel()
    {
        return GameObject.Find("LevelsMap").transform.Find("Levels").childCount;
    }
}
