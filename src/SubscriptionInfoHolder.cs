using System.Collections;
using UnityEngine;

/// <summary>
/// A subscriber's perks: an extra ball with each booster and a count of free play-ons. isSub is
/// true only for a paid subscription.
/// </summary>
public class SubscriptionInfoHolder : MonoBehaviour
{
    public static SubscriptionInfoHolder instance;
    public bool isSub;

    void Awake()
    {
        instance = this;
    }

    public IEnumerator GivePlusOne()
    {
        InOutManager.instance.ballsLeft++;
        yield break;
    }

    public void DecreaseFreePlayOnCount()
    {
        PlayerPrefs.SetInt("FreePlayOnCount", PlayerPrefs.GetInt("FreePlayOnCount") - 1);
    }
}
