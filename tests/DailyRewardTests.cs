/*
 * Drives the daily reward screen end to end. The constructor builds the tree that
 * DailyRewardManager and its five DailyRewardButton children expect. Each test then activates
 * Canvas/DailyReward to deal rewards, calls the button and manager methods, and runs Host time to
 * check labels, icons, PlayerPrefs payouts and played clips. A payout arrives between 1.1 and 1.3
 * seconds after a claim, so tests run 1.3 seconds before they read prefs. Shown(GameObject) reads
 * a button as "label icon", for example "3 Coin".
 */
using System;
using System.Globalization;
using System.Linq;
using AMR;
using InitScriptName;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;

public class DailyRewardTests : GameTest
{
    readonly DailyRewardManager manager;
    readonly AudioSource speaker;

    public DailyRewardTests()
    {
        // InitScript's life timer and exit date are static and keep their values from earlier
        // tests, so they are cleared before InitScript is added.
        InitScript.RestLifeTimer3 = 0;
        InitScript.DateOfExit3 = null;
        Add<InitScript>("Init");
        speaker = Speaker();
        Make("Canvas/MenuPlay", false);
        Make("Canvas/Lifes");
        Make("Canvas/LifesUnlimited", false);
        // Added inactive, because the screen deals rewards only when a test activates
        // Canvas/DailyReward, and by then every field below is wired.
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
        Image image = Add<Image>("Icons/" + name);
        image.sprite = new Sprite { name = name };
        return image.gameObject;
    }

    GameObject RewardButton(int n)
    {
        string name = "Canvas/DailyReward/Reward" + n, path = name + "/";
        // Children are made in the order Cover, Lock, Reward, Frame, Claimed, so GetChild(0) in
        // the tests is Cover and GetChild(4) is Claimed.
        Make(path + "Cover");
        Add<Animation>(path + "Lock");
        Make(path + "Reward/Chosen", false);
        Add<Animation>(path + "Reward/Face");
        Add<Image>(path + "Reward/Face/Icon");
        Add<Image>(path + "Reward/Face/Label");
        Add<Text>(path + "Reward/Face/Label/Text");
        Make(path + "Frame");
        Make(path + "Claimed", false);
        DailyRewardButton button = Add<DailyRewardButton>(name, null);
        button.rewardImage = Add<Image>(path + "Reward", false).gameObject;
        button.lockImage = Make(path + "Lock", null);
        return button.gameObject;
    }

    static Text Label(GameObject button) => button.transform.Find("Reward/Face/Label/Text").GetComponent<Text>();
    static string Shown(GameObject button) => Label(button).text + " " + button.transform.Find("Reward/Face/Icon").GetComponent<Image>().sprite.name;
    DailyRewardButton Button(int i) => manager.buttons[i].GetComponent<DailyRewardButton>();

    void Pick(string type, int value)
    {
        // Activating the screen deals rewards first, so the setReward below overrides whatever
        // button 0 was dealt.
        Make("Canvas/DailyReward");
        Button(0).setReward(new Reward(type, value));
        Button(0).OnClick();
    }

    [Fact]
    public void PickedRewardIsRevealedThenClaimedAndPaidAfterADelay()
    {
        Make("Canvas/DailyReward");
        Button(1).setReward(new Reward("Coin", 3));
        Equal("3 Coin", Shown(manager.buttons[1]));

        // The second click must be ignored: once buttons[1] is chosen, buttons[2] stays unchosen.
        Button(1).OnClick();
        Button(2).OnClick();
        True(Button(1).rewardImage.activeSelf && Button(1).lockImage.GetComponent<Animation>().isPlaying);
        True(Button(1).isChosen);
        False(Button(2).isChosen);
        All(manager.buttons, b => False(b.transform.GetChild(0).gameObject.activeSelf));
        // The pick time is stored as a round-trip "O" string, and only its date is compared
        // against today.
        Equal(DateTime.Now.Date, DateTime.ParseExact(PlayerPrefs.GetString("LastRewardTime"), "O", CultureInfo.InvariantCulture).Date);

        // By 1.5 seconds the unpicked buttons are dimmed to half alpha and their locks animate.
        // Claim shows, but Double stays hidden in this test, which adds no AdsManager.
        Host.Run(1.5f);
        Equal(new Color(1f, 1f, 1f, 0.5f), Label(manager.buttons[0]).color);
        True(Button(0).lockImage.GetComponent<Animation>().isPlaying);
        True(manager.claimButton.activeSelf);
        False(manager.rewardedVideo.activeSelf);

        manager.claimReward();
        False(manager.claimButton.activeSelf);
        True(Shown("Canvas/DailyReward/ComeAgain") && Shown("Canvas/DailyReward/Continue"));
        // 1.1 seconds after the claim the Coin reward has not yet been paid; 0.2 seconds later
        // Gems holds 3.
        Host.Run(1.1f);
        Equal(0, PlayerPrefs.GetInt("Gems"));
        Host.Run(0.2f);
        Equal(3, PlayerPrefs.GetInt("Gems"));
        Equal(new[] { SoundBase.Instance.play }, speaker.played);
        All(manager.buttons, b => True(b.transform.GetChild(4).gameObject.activeSelf));
    }

    [Fact]
    public void FinishedDoubleVideoDoublesTheLabelAndThePayout()
    {
        // With an AdsManager present and one frame run first, the Double button is expected to
        // appear after the reveal.
        Add<AdsManager>("Ads");
        Host.Frame();
        Pick("Colorball", 3);
        Host.Run(1.5f);
        True(manager.rewardedVideo.activeSelf);

        manager.WatchDoubleVideo();
        // Starting the double video consumes the loaded video, and the doubling only happens once
        // AMRSDK.FinishVideo reports it watched.
        Equal(8, PlayerPrefs.GetInt("RewardedVideoAwards"));
        False(AMRSDK.isRewardedVideoReady());
        AMRSDK.FinishVideo();
        // Finishing doubles both the label, from 3 to 6, and the Colorball boost that is paid out.
        Equal("6", Label(manager.buttons[0]).text);
        False(manager.rewardedVideo.activeSelf);
        Host.Run(1.3f);
        Equal(6, PlayerPrefs.GetInt("" + BoostType.ColorBallBoost));
    }

    [Fact]
    public void FireballRewardAddsToTheStoredCount()
    {
        PlayerPrefs.SetInt("" + BoostType.FireBallBoost, 1);
        Pick("Fireball", 2);
        manager.claimReward();
        Host.Run(1.3f);
        Equal(3, PlayerPrefs.GetInt("" + BoostType.FireBallBoost));
    }

    [Theory]
    [InlineData(10, false, false)]
    [InlineData(15, true, false)]
    [InlineData(20, false, false)]
    [InlineData(25, true, false)]
    [InlineData(30, false, false)]
    [InlineData(10, true, true)]
    [InlineData(15, false, true)]
    [InlineData(20, true, true)]
    [InlineData(25, false, true)]
    [InlineData(30, true, true)]
    public void LifeRewardGivesOrExtendsUnlimitedLives(int minutes, bool doubled, bool unlimited)
    {
        // Trace of two rows. Not unlimited, 15 minutes doubled: UnlimitedLifeTime is 6000 + 30 =
        // 6030, RestLifeTimer3 is 0, and LifesUnlimited shows. Already unlimited, 20 minutes
        // doubled: the pref stays 0 and RestLifeTimer3 is 20 * 60 * 2 = 2400.
        PlayerPrefs.SetInt("LifesUnlimited", unlimited ? 1 : 0);
        // Notification 4 is scheduled first so the test can see it cancelled only when lives were
        // already unlimited.
        NotificationManager.ShowNotification(4, new Notification("", "", ""), 1000, -1);
        Pick("Life", minutes);
        if (doubled) manager.DoubleReward(); else manager.claimReward();
        Host.Run(1.3f);
        Equal(unlimited ? 0 : 6000 + minutes * (doubled ? 2 : 1), PlayerPrefs.GetInt("UnlimitedLifeTime"));
        Equal(unlimited ? minutes * 60 * (doubled ? 2 : 1) : 0, InitScript.RestLifeTimer3);
        Equal(unlimited, !NotificationManager.Pending.ContainsKey(4));
        Equal(!unlimited, InitScript.DateOfExit3 != null && Shown("Canvas/LifesUnlimited") && !Shown("Canvas/Lifes"));
    }

    [Theory]
    [InlineData(null, true)]
    [InlineData(-1, true)]
    [InlineData(0, false)]
    public void RewardIsAvailableOncePerCalendarDay(int? pickedDaysAgo, bool available)
    {
        // -1 stores yesterday's time, which allows a new reward; 0 stores today's, which does not;
        // null stores nothing, which also allows one.
        if (pickedDaysAgo.HasValue)
            PlayerPrefs.SetString("LastRewardTime", DateTime.Now.AddDays(pickedDaysAgo.Value).ToString("O"));
        Equal(available, manager.isDailyRewardAvailable());
    }

    [Fact]
    public void EachOpeningDealsDifferentRewards()
    {
        UnityEngine.Random.InitState(7);
        for (int i = 0; i < 10; i++)
        {
            // Deactivating and then activating the screen deals a fresh set, and all five buttons
            // must differ in label plus icon.
            Make("Canvas/DailyReward", false);
            Make("Canvas/DailyReward");
            Equal(5, manager.buttons.Select(Shown).Distinct().Count());
        }
    }

    [Fact]
    public void OpenMenuPlayClosesTheScreenAndOpensMenuPlayHalfASecondLater()
    {
        Make("Canvas/DailyReward");
        // openMenuPlay hides the screen and plays the play clip at once, but MenuPlay is checked
        // only after Host time runs 0.5 seconds.
        manager.openMenuPlay();
        False(Shown("Canvas/DailyReward"));
        Equal(new[] { SoundBase.Instance.play }, speaker.played);
        Host.Run(0.5f);
        True(Shown("Canvas/MenuPlay"));
    }
}
