using UnityEngine;

public class PreTutorial : MonoBehaviour
{
    /// <summary>
    /// True while a rewarded video's booster is on its way.
    /// </summary>
    public static bool rewardButton;
}
