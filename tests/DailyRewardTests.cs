using System;
using System.Globalization;
using System.Linq;
using AMR;
using InitScriptName;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyRewardTests : GameTest
{
    readonly DailyRewardManager manager;
    readonly AudioSource speaker;
    readonly AudioClip play = new AudioClip();

    public DailyRewardTests()
    {
        InitScript.RestLifeTimer3 = 0;
        InitScript.DateOfExit3 = null;
        Add<InitScript>("Init");
        speaker = Add<AudioSource>("Init");
        Add<SoundBase>("Init").play = play;
        Make("Canvas/MenuPlay", false);
        Make("Canvas/Lifes");
        Make("Canvas/LifesUnlimited", false);
        manager = Add<DailyRewardManager>("Canvas/DailyReward", false);
        manager.buttons = Enumerable.Range(1, 5).Select(RewardButton).ToArray();
        manager.coinImage = Icon("Coin");
        manager.fireballImage = Icon("Fireball");
        manager.colorballImage = Icon("Colorball");
        manager.lifeImage = Icon("Life");
        manager.claimButton = Make("Canvas/DailyReward/ClaimGroup/Claim", false);
        manager.rewardedVideo = Make("Canvas/DailyReward/ClaimGroup/Double", false);
        Make("Canvas/DailyReward/ComeAgain", false);
        Make("Canvas/DailyReward/Continue", false);
    }

    GameObject Icon(string name)
    {
        Add<Image>("Canvas/DailyReward/" + name, false).sprite = new Sprite { name = name };
        return Make("Canvas/DailyReward/" + name, null);
    }

    // Cover, lock, reward face, frame, and the mark shown once claimed.
    GameObject RewardButton(int n)
    {
        string path = "Canvas/DailyReward/Reward" + n;
        Make(path + "/Cover");
        Add<Animation>(path + "/Lock");
        Add<Image>(path + "/Reward", false);
        Make(path + "/Reward/Chosen", false);
        Add<Animation>(path + "/Reward/Face");
        Add<Image>(path + "/Reward/Face/Icon");
        Add<Image>(path + "/Reward/Face/Label");
        Add<Text>(path + "/Reward/Face/Label/Text");
        Make(path + "/Frame");
        Make(path + "/Claimed", false);
        DailyRewardButton button = Add<DailyRewardButton>(path, null);
        button.rewardImage = Make(path + "/Reward", null);
        button.lockImage = Make(path + "/Lock", null);
        return button.gameObject;
    }

    static Text Label(GameObject button) => button.transform.Find("Reward/Face/Label/Text").GetComponent<Text>();
    static string Shown(GameObject button) => Label(button).text + " " + button.transform.Find("Reward/Face/Icon").GetComponent<Image>().sprite.name;
    DailyRewardButton Button(int i) => manager.buttons[i].GetComponent<DailyRewardButton>();
    bool Shown(string path) => Make(path, null).activeSelf;

    void Pick(string type, int value)
    {
        Make("Canvas/DailyReward");
        Button(0).setReward(new Reward(type, value));
        Button(0).OnClick();
    }

    [Fact]
    public void PickedRewardIsRevealedThenClaimedAndPaidAfterADelay()
    {
        Make("Canvas/DailyReward");
        Assert.Equal(5, manager.buttons.Select(Shown).Distinct().Count());
        Button(1).setReward(new Reward("Coin", 3));
        Assert.Equal("3 Coin", Shown(manager.buttons[1]));

        Button(1).OnClick();
        Button(2).OnClick();
        Assert.True(Button(1).isChosen);
        Assert.False(Button(2).isChosen);
        Assert.Equal(3, manager.chosenReward.value);
        Assert.All(manager.buttons, b => Assert.False(b.transform.GetChild(0).gameObject.activeSelf));
        Assert.True(Shown("Canvas/DailyReward/Reward2/Reward/Chosen"));
        DateTime picked = DateTime.ParseExact(PlayerPrefs.GetString("LastRewardTime"), "O", CultureInfo.InvariantCulture);
        Assert.Equal(DateTime.Now.Date, picked.Date);

        Host.Run(1.1f);
        Assert.True(Button(0).rewardImage.activeSelf);
        Assert.Equal(new Color(1f, 1f, 1f, 0.5f), Label(manager.buttons[0]).color);
        Assert.True(Button(0).lockImage.GetComponent<Animation>().isPlaying);
        Assert.False(Button(1).lockImage.GetComponent<Animation>().isPlaying);
        Assert.False(manager.claimButton.activeSelf);
        Host.Run(0.4f);
        Assert.True(manager.claimButton.activeSelf);
        Assert.False(manager.rewardedVideo.activeSelf);

        manager.claimReward();
        Assert.False(manager.claimButton.activeSelf);
        Assert.True(Shown("Canvas/DailyReward/ComeAgain") && Shown("Canvas/DailyReward/Continue"));
        Host.Run(1.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("Gems"));
        Host.Run(0.2f);
        Assert.Equal(3, PlayerPrefs.GetInt("Gems"));
        Assert.Equal(new[] { play }, speaker.played);
        Assert.All(manager.buttons, b => Assert.True(b.transform.GetChild(4).gameObject.activeSelf));
    }

    [Fact]
    public void ReadyVideoOffersDoubleWhichDoublesTheLabelAndThePayout()
    {
        AMRSDK.loadRewardedVideo();
        Pick("Coin", 3);
        Host.Run(1.5f);
        Assert.True(manager.rewardedVideo.activeSelf);

        manager.WatchDoubleVideo();
        Assert.Equal(8, PlayerPrefs.GetInt("RewardedVideoAwards"));
        Assert.False(AMRSDK.isRewardedVideoReady());
        manager.DoubleReward();
        Assert.Equal("6", Label(manager.buttons[0]).text);
        Assert.False(manager.rewardedVideo.activeSelf);
        Host.Run(1.3f);
        Assert.Equal(6, PlayerPrefs.GetInt("Gems"));
    }

    [Theory]
    [InlineData("Fireball", 2, false, BoostType.FireBallBoost, 2)]
    [InlineData("Colorball", 3, true, BoostType.ColorBallBoost, 6)]
    public void BoostRewardAddsToTheStoredBoostCount(string type, int value, bool doubled, BoostType boost, int count)
    {
        PlayerPrefs.SetInt(boost.ToString(), 1);
        Pick(type, value);
        if (doubled) manager.DoubleReward(); else manager.claimReward();
        Host.Run(1.3f);
        Assert.Equal(1 + count, PlayerPrefs.GetInt(boost.ToString()));
    }

    [Theory]
    [InlineData(10, false, 6010)]
    [InlineData(15, true, 6030)]
    [InlineData(20, false, 6020)]
    [InlineData(25, true, 6050)]
    [InlineData(30, false, 6030)]
    public void LifeRewardStartsUnlimitedLives(int minutes, bool doubled, int lifeTime)
    {
        Pick("Life", minutes);
        if (doubled) manager.DoubleReward(); else manager.claimReward();
        Host.Run(1.3f);
        Assert.Equal(1, PlayerPrefs.GetInt("LifesUnlimited"));
        Assert.Equal(lifeTime, PlayerPrefs.GetInt("UnlimitedLifeTime"));
        Assert.NotNull(InitScript.DateOfExit3);
        Assert.True(Shown("Canvas/LifesUnlimited"));
        Assert.False(Shown("Canvas/Lifes"));
    }

    [Theory]
    [InlineData(10, true)]
    [InlineData(15, false)]
    [InlineData(20, true)]
    [InlineData(25, false)]
    [InlineData(30, true)]
    public void LifeRewardWhileUnlimitedExtendsTheTimer(int minutes, bool doubled)
    {
        PlayerPrefs.SetInt("LifesUnlimited", 1);
        InitScript.RestLifeTimer3 = 100;
        NotificationManager.ShowNotification(4, new Notification("", "", ""), 1000, -1);
        Pick("Life", minutes);
        if (doubled) manager.DoubleReward(); else manager.claimReward();
        Host.Run(1.3f);
        Assert.Equal(100 + minutes * 60 * (doubled ? 2 : 1), InitScript.RestLifeTimer3);
        Assert.False(NotificationManager.Pending.ContainsKey(4));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlimitedLifeTime"));
    }

    [Theory]
    [InlineData(null, true)]
    [InlineData(-1, true)]
    [InlineData(0, false)]
    public void RewardIsAvailableOncePerCalendarDay(int? pickedDaysAgo, bool available)
    {
        if (pickedDaysAgo.HasValue)
            PlayerPrefs.SetString("LastRewardTime", DateTime.Now.AddDays(pickedDaysAgo.Value).ToString("O"));
        Assert.Equal(available, manager.isDailyRewardAvailable());
    }

    [Fact]
    public void EachOpeningDealsDifferentRewards()
    {
        UnityEngine.Random.InitState(7);
        for (int i = 0; i < 10; i++)
        {
            Make("Canvas/DailyReward", false);
            Make("Canvas/DailyReward");
            Assert.Equal(5, manager.buttons.Select(Shown).Distinct().Count());
        }
    }

    [Fact]
    public void OpenMenuPlayClosesTheScreenAndOpensMenuPlayHalfASecondLater()
    {
        Make("Canvas/DailyReward");
        manager.openMenuPlay();
        Assert.False(Shown("Canvas/DailyReward"));
        Assert.Equal(new[] { play }, speaker.played);
        Host.Run(0.45f);
        Assert.False(Shown("Canvas/MenuPlay"));
        Host.Run(0.1f);
        Assert.True(Shown("Canvas/MenuPlay"));
    }
}
