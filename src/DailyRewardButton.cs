using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One face-down reward on the daily reward screen. rewardImage's child 1 holds the icon (child 0)
/// and the value label (child 1, "Text").
/// </summary>
public class DailyRewardButton : MonoBehaviour
{
    public GameObject rewardImage;
    public GameObject lockImage;
    public bool isChosen;
    private Reward reward;

    public void setReward(Reward _reward)
    {
        reward = _reward;
        DailyRewardManager manager = DailyRewardManager.instance;
        GameObject icon = manager.lifeImage;
        if (reward.type == "Coin")
        {
            icon = manager.coinImage;
        }
        else if (reward.type == "Fireball")
        {
            icon = manager.fireballImage;
        }
        else if (reward.type == "Colorball")
        {
            icon = manager.colorballImage;
        }
        rewardImage.transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite = icon.GetComponent<Image>().sprite;
        rewardImage.transform.GetChild(1).GetChild(1).Find("Text").GetComponent<Text>().text = reward.value.ToString();
    }

    /// <summary>
    /// The button's click: the first tap on any button picks its reward and turns it face up at
    /// once; later taps do nothing.
    /// </summary>
    public void OnClick()
    {
        if (DailyRewardManager.instance.isClicked)
        {
            return;
        }
        DailyRewardManager.instance.isClicked = true;
        isChosen = true;
        lockImage.GetComponent<Animation>().Play();
        rewardImage.SetActive(true);
        DailyRewardManager.instance.chooseReward(reward, gameObject);
    }
}
