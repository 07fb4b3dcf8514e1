using UnityEngine;

public class mainscript : MonoBehaviour
{
    public static mainscript Instance;
    /// <summary>
    /// The number of targets the level asks for.
    /// </summary>
    public int TotalTargets;

    void Awake()
    {
        Instance = this;
    }
}
