using AMR;
using UnityEngine;

/// <summary>
/// Keeps a rewarded video loaded, and once a shown video has been watched to its end pays the award
/// stored in RewardedVideoAwards before it was shown.
/// </summary>
public class AdsManager : MonoBehaviour
{
    void Start()
    {
        AMRSDK.setOnRewardedVideoComplete(OnVideoComplete);
        AMRSDK.loadRewardedVideo();
    }

    void OnVideoComplete()
    {
        int award = PlayerPrefs.GetInt("RewardedVideoAwards");
        if (award == 8)
        {
            DailyRewardManager.instance.DoubleReward();
        }
        else if (award == 3)
        {
            RewardedBoost.instance.randomInterval();
        }
        AMRSDK.loadRewardedVideo();
    }
}
