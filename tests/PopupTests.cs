/*
 * Exercises the popups met on losing a level or running out of lives, plus a few small UI scripts,
 * each driven by PlayerPrefs and static state. The constructor adds GamePlay with MenuGameOver
 * raised, InOutManager and SubscriptionInfoHolder on one object, and a LifesUnlimited timer text
 * of "29:59" that the menus are expected to copy. PreGameOver and LiveShop build their popups
 * inactive, wire the fields, then activate them, so each popup's setup sees the finished tree.
 * AMRSDK.loadRewardedVideo makes a video ready, each watch consumes it, and speaker.played records
 * the clips.
 */
using AMR;
using InitScriptName;
using Lean;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;

public class PopupTests : GameTest
{
    readonly AudioSource speaker;

    public PopupTests()
    {
        speaker = Speaker();
        Add<GamePlay>("Game").MenuGameOver = true;
        Add<InOutManager>("Game");
        Add<SubscriptionInfoHolder>("Game");
        Add<Text>("Canvas/LifesUnlimited/Image/LifesTimerUnlimited").text = "29:59";
    }

    bool PreGameOver(string child) => Shown("Canvas/MenuPreGameOver/" + child);

    menupregameover PreGameOver()
    {
        foreach (string child in new[] { "Image/Buy5Balls", "Image/FreePlayOn", "Image/Reward", "Lifes", "LifesUnlimited" })
            Make("Canvas/MenuPreGameOver/" + child);
        Make("Canvas/LifeStarAnim", false);
        Make("Canvas/LiveReward", false);
        menupregameover menu = Add<menupregameover>("Canvas/MenuPreGameOver", false);
        menu.gameObject.AddComponent<AnimationManager>();
        menu.UnlimitedTimer = Add<Text>("Timer");
        menu.CrownQuit = Make("Crown");
        // Targets1 and Targets2 share one object, so the test reads both through Targets1.
        menu.Targets1 = menu.Targets2 = Make("Targets");
        menu.gameObject.SetActive(true);
        return menu;
    }

    [Theory]
    [InlineData(0, 0, false, 5, 2)]
    [InlineData(1, 1, true, 5, 1)]
    [InlineData(1, 0, false, 4, 2)]
    public void PreGameOverShowsContinueLivesVideoAndCrownByThePrefs(int playOnFirst, int unlimited, bool video, int openLevel, int crown)
    {
        // Traces: (1, 0, false, 4, 2) shows the crown and the targets because OpenLevel equals
        // lastOpenedLevel 4. (1, 1, true, 5, 1) shows the targets but no crown, since the crown
        // number is 1. (0, 0, false, 5, 2) shows the crown only.
        PlayerPrefs.SetInt("PlayOnFirst", playOnFirst);
        PlayerPrefs.SetInt("LifesUnlimited", unlimited);
        PlayerPrefs.SetInt("OpenLevel", openLevel);
        PlayerPrefs.SetInt("lastOpenedLevel", 4);
        PlayerPrefs.SetInt("crownNumber", crown);
        if (video) AMRSDK.loadRewardedVideo();
        menupregameover menu = PreGameOver();
        Equal(playOnFirst == 0, PreGameOver("Image/FreePlayOn") && !PreGameOver("Image/Buy5Balls"));
        Equal(unlimited == 1, PreGameOver("LifesUnlimited") && !PreGameOver("Lifes"));
        Equal(video, PreGameOver("Image/Reward"));
        Equal(openLevel == 4 || crown > 1, menu.CrownQuit.activeSelf);
        Equal(openLevel == 4 || crown == 1, menu.Targets1.activeSelf);

        // Flipping the pref checks that the menu follows it each frame, copying the "29:59" timer
        // only while lives are unlimited.
        PlayerPrefs.SetInt("LifesUnlimited", 1 - unlimited);
        Host.Frame();
        Equal(unlimited == 0, PreGameOver("LifesUnlimited") && !PreGameOver("Lifes"));
        Equal(unlimited == 0 ? "29:59" : "", menu.UnlimitedTimer.text);
    }

    [Fact]
    public void PreGameOverButtonsContinueWatchOrSwapToTheLivePopup()
    {
        PlayerPrefs.SetInt("FreePlayOnCount", 2);
        SubscriptionInfoHolder.instance.isSub = true;
        AMRSDK.loadRewardedVideo();
        menupregameover menu = PreGameOver();
        // Two free continues use up FreePlayOnCount 2 and set PlayOnFirst to 1. After them
        // ballsLeft is 5, MenuGameOver is lowered and LifeStarAnim shows.
        menu.FreePlayOn();
        menu.FreePlayOn();
        Equal(5, InOutManager.instance.ballsLeft);
        False(GamePlay.Instance.MenuGameOver);
        True(Shown("Canvas/LifeStarAnim"));
        Equal((1, 0), (PlayerPrefs.GetInt("PlayOnFirst"), PlayerPrefs.GetInt("FreePlayOnCount")));

        // Watching hides the Reward button, consumes the video and raises the static WatchRewarded
        // flag.
        menu.ShowRewarded();
        False(PreGameOver("Image/Reward") || AMRSDK.isRewardedVideoReady());
        True(menupregameover.WatchRewarded);
        Equal(5, PlayerPrefs.GetInt("RewardedVideoAwards"));
        menu.Popup();
        True(!Shown("Canvas/MenuPreGameOver") && Shown("Canvas/LiveReward"));
        Equal(3, speaker.played.Count);
    }

    [Fact]
    public void GameOverFollowsUnlimitedLivesEachFrame()
    {
        GameObject lifes = Make("Canvas/MenuGameOver/Lifes", false), unlimited = Make("Canvas/MenuGameOver/LifesUnlimited");
        menugameover menu = Add<menugameover>("Canvas/MenuGameOver");
        menu.UnlimitedTimer = Add<Text>("Timer");
        // With LifesUnlimited unset the menu starts with Lifes shown. On the frame after the pref
        // turns 1, the two swap and the timer is copied.
        True(lifes.activeSelf && !unlimited.activeSelf);
        PlayerPrefs.SetInt("LifesUnlimited", 1);
        Host.Frame();
        True(!lifes.activeSelf && unlimited.activeSelf);
        Equal("29:59", menu.UnlimitedTimer.text);
    }

    LiveRewarded LiveShop()
    {
        Make("Canvas/LiveShop/Lifes/Image/Image", false);
        // The game and map timers hold different text so the test can tell which one NextLife
        // copies.
        Add<Text>("Canvas/LiveShop/Lifes/Image/LifesTimer").text = "game";
        Add<Text>("Canvas/Lifes/Image/LifesTimer").text = "map";
        Add<Text>("ToastMessage").gameObject.AddComponent<ToastMessage>();
        LiveRewarded live = Add<LiveRewarded>("Live", false);
        live.buyLife1 = live.BuyLife_back = Make("Live/Buy");
        live.videoObject = Make("Live/Video");
        live.Next = Make("Live/Next");
        live.NextLife = Add<Text>("Live/NextLife");
        return live;
    }

    [Theory]
    [InlineData("map", 5, false, -153, false, 110)]
    [InlineData("game", 3, false, -153, true, 79)]
    [InlineData("map", 0, true, -323, true, 79)]
    [InlineData("menu", 0, true, 0, true, 0)]
    public void LivePopupLaysOutByLivesOutsideTheMenu(string scene, int lives, bool buy, int videoY, bool next, int timerY)
    {
        // Rows trace the layout. In map with 5 lives, the buy button and Next hide, the video sits
        // at y -153 and the timer at 110. With 0 lives, buy shows and the video drops to -323. In
        // the menu scene both y values stay 0. NextLife copies the game timer only in the game
        // scene.
        SceneManager.LoadScene(scene);
        Host.Frame();
        InitScript.Lifes = lives;
        AMRSDK.loadRewardedVideo();
        LiveRewarded live = LiveShop();
        Make("Live");
        Host.Frame();
        Equal(buy, live.buyLife1.activeSelf);
        Equal(videoY, live.videoObject.transform.localPosition.y);
        Equal(next, live.Next.activeSelf);
        Equal(timerY, live.NextLife.rectTransform.localPosition.y);
        True(Shown("Canvas/LiveShop/Lifes/Image/Image"));
        Equal(scene == "game" ? "game" : "map", live.NextLife.text);
        live.ShowRewarded();
        // Watching closes the popup and consumes the video.
        False(live.gameObject.activeSelf || AMRSDK.isRewardedVideoReady());
        Equal(6, PlayerPrefs.GetInt("RewardedVideoAwards"));
    }

    [Fact]
    public void LivePopupWithoutVideoHidesItAndToastsWhyOnAndroid()
    {
        LiveRewarded live = LiveShop();
        Make("Live");
        False(live.videoObject.activeSelf);
        Text toast = GameObject.Find("ToastMessage").GetComponent<Text>();
        live.ShowRewarded();
        // Off Android a failed watch shows no toast. On Android the toast says the video is not
        // ready, or, with no connection, that there is no internet; the popup stays open either
        // way.
        Equal("", toast.text);
        Application.platform = RuntimePlatform.Android;
        live.ShowRewarded();
        Equal("Video is not ready.", toast.text);
        Application.internetReachability = NetworkReachability.NotReachable;
        live.ShowRewarded();
        Equal("There is no internet connection.", toast.text);
        True(live.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(0.5f, 1f)]
    [InlineData(0f, 0f)]
    public void CompleteMenuRestoresFullVolumeASecondAfterItIsDeactivated(float volume, float restored)
    {
        // A half volume is restored to 1 between 0.95 and 1.05 seconds after deactivation, but a
        // muted 0 stays 0.
        speaker.volume = volume;
        Add<menucomplete>("Complete");
        Make("Complete", false);
        Host.Run(0.95f);
        Equal(volume, speaker.volume);
        Host.Run(0.1f);
        Equal(restored, speaker.volume);
    }

    [Fact]
    public void LeaderboardShowsTheOpenLevelsScoreUntilDisabled()
    {
        PlayerPrefs.SetInt("OpenLevel", 3);
        // Score3 is read because OpenLevel is 3. Disabling clears the text, and a level with no
        // stored score shows 0.
        PlayerPrefs.SetInt("Score3", 1200);
        Text score = Add<Text>("Board/Slot/Score");
        Add<Offlineleadboard>("Board");
        Equal("1200", score.text);
        Make("Board", false);
        Equal("", score.text);
        PlayerPrefs.SetInt("OpenLevel", 4);
        Make("Board");
        Equal("0", score.text);
    }

    [Fact]
    public void PerfectShowsOneLabelForAMomentThenHidesAll()
    {
        Perfect perfect = Add<Perfect>("Perfect", false);
        GameObject[] labels = perfect.label = new[] { Make("Great", false), Make("Super", false) };
        Make("Perfect");
        // On activation exactly one of the two labels shows; between 0.75 and 0.85 seconds the
        // object and both labels hide.
        True(labels[0].activeSelf ^ labels[1].activeSelf);
        Host.Run(0.75f);
        True(perfect.gameObject.activeSelf);
        Host.Run(0.1f);
        False(perfect.gameObject.activeSelf || labels[0].activeSelf || labels[1].activeSelf);
    }

    [Theory]
    [InlineData(0, "Star")]
    [InlineData(1, "StarActive")]
    public void MuteSoundShowsSoundBySettingAndStarsPlayTheirSound(int sound, string name)
    {
        // With Sound set to 1 the Mute object is shown. A MuteSound on an object named StarActive
        // plays one clip; on Star it plays none.
        PlayerPrefs.SetInt("Sound", sound);
        Add<MuteSound>(name).Sound = Make("Mute");
        Host.Frame();
        Equal(sound == 1, Shown("Mute"));
        Equal(name == "StarActive" ? 1 : 0, speaker.played.Count);
    }

    [Fact]
    public void NewLifeNotificationIsScheduledInAMinute()
    {
        LeanLocalization.AddTranslation("English", "Here is a new life", "New life!");
        Add<AutoNotification>("Notifier").PushAdd();
        // Notification 1 is due after 60000, a minute in milliseconds, with repeat -1. Its title
        // is translated, while the body starts with the key text itself.
        var (notification, delay, repeat) = NotificationManager.Pending[1];
        Equal((60000L, -1L, "New life!"), (delay, repeat, notification.title));
        StartsWith("Here is a new life. ", notification.body);
        True(notification.sound && !notification.sticky);
    }
}
