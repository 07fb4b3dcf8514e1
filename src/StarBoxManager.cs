using UnityEngine;

public class StarBoxManager : MonoBehaviour
{
    /// <summary>
    /// Stars earned in the last level played; 0 when none.
    /// </summary>
    public static int lastEarnedStars;
}
