/*
 * Checks the booster features against the host engine. It covers RewardedBoost picking a board
 * ball and turning it into a bomb, the crown and subscriber boosts that follow it, the
 * rewarded-video booster, BoostTutorial granting its booster, and the BoostVariables resets that
 * refund gems. The constructor sets the static game state each test depends on, and Balls builds
 * the board with the prefabs the boost loads. Each test then calls the game's methods directly and
 * lets Host.Frame or Host.Run supply the time that Start, Update, invokes and coroutines need.
 */
using System.Collections.Generic;
using System.Linq;
using AMR;
using InitScriptName;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;

public class BoosterTests : GameTest
{
    /// <summary>
    /// Sound source from Speaker(); its played list records the clips the game plays, in order, and
    /// tests compare it with SoundBase clips.
    /// </summary>
    readonly AudioSource speaker;

    public BoosterTests()
    {
        // These statics are reset for every test because xUnit builds a new instance per test
        // while static fields keep the previous test's values; both boosters start off so that
        // only what a test grants shows in its asserts.
        PreTutorial.rewardButton = true;
        LevelData.mode = ModeGame.Vertical;
        BoostVariables.AimBoost = BoostVariables.ExtraSwitchBallsBoost = false;
        speaker = Speaker();
        // The boost code and the asserts reach these components through GamePlay.Instance,
        // InOutManager.instance and SubscriptionInfoHolder.instance; the status starts at
        // GameTutorial.
        Add<GamePlay>("Game").GameStatus = GameState.GameTutorial;
        Add<InOutManager>("Game");
        Add<SubscriptionInfoHolder>("Game");
        Add<InitScript>("Game");
    }

    /// <summary>
    /// Each (y, tag) pair becomes SpriteRenderer child i of "-Meshes/Balls" at x = i, with a sprite
    /// so that a ball turned into a bomb shows as a null sprite. Prefab paths drop the number for
    /// the first size: i = 2 gives "Prefabs/BombBoostTutorial2" and "Prefabs/Bomb2", while i = 1
    /// gives "Prefabs/BombBoostTutorial" and "Prefabs/Bomb".
    /// </summary>
    RewardedBoost Balls(params (float y, string tag)[] balls)
    {
        Make("Canvas/PreTutorial/Dynamite/RewardVideo");
        for (int i = 1; i <= 3; i++)
        {
            Add<Animator>(i + "/Image").gameObject.AddComponent<Text>();
            Host.AddPrefab("Prefabs/BombBoostTutorial" + (i == 1 ? "" : "" + i), Make("" + i, null));
            Host.AddPrefab("Prefabs/Bomb" + (i == 1 ? "" : "" + i), new GameObject("Bomb" + i));
        }
        RewardedBoost boost = Add<RewardedBoost>("-Meshes/Balls");
        boost.giantBall = new List<GameObject>();
        for (int i = 0; i < balls.Length; i++)
        {
            SpriteRenderer ball = Add<SpriteRenderer>("-Meshes/Balls/" + i);
            ball.sprite = new Sprite();
            ball.tag = balls[i].tag;
            ball.transform.position = new Vector3(i, balls[i].y, 0);
        }
        return boost;
    }

    /// <summary>
    /// Tags in child order, so index i is the ball made from the i-th pair passed to Balls.
    /// </summary>
    static string[] Tags(RewardedBoost boost) =>
        Enumerable.Range(0, boost.transform.childCount).Select(i => boost.transform.GetChild(i).tag).ToArray();

    // Above y 4, special, bomb and giant-ball neighbour balls are passed over.
    [Fact]
    public void BoostTurnsTheOnlyAllowedBallIntoABombAfterTheTutorialFlight()
    {
        Add<mainscript>("Game").TotalTargets = 1;
        int layer = Host.AddLayer("Ball");
        Random.InitState(1);
        string[] tags = { "Ball", "GiantBall", "Ball", "Ball", "Ball", "ice", "Bomb2", "Ball" };
        RewardedBoost boost = Balls(tags.Select((tag, i) => (i == 0 ? 5f : 3f, tag)).ToArray());
        // Balls 2 to 4 get the "Ball" layer and a collider 0.2 to 0.4 right of the giant ball at
        // (1, 3), making them its neighbours; with ball 0 above y 4, ball 5 ice and ball 6 a bomb,
        // ball 7 is the only candidate.
        for (int i = 2; i <= 4; i++)
        {
            boost.transform.GetChild(i).gameObject.layer = layer;
            boost.transform.GetChild(i).gameObject.AddComponent<Collider2D>().transform.position = new Vector3(1 + 0.1f * i, 3, 0);
        }
        boost.randomInterval();
        Transform ball = boost.transform.GetChild(7);
        // The text after "Bomb" in the new tag is the size the seed picked; it names both the
        // tutorial clone and the bomb child checked below, so the asserts follow whichever size
        // came up.
        string size = ball.tag.Substring(4);
        False(Shown("Canvas/PreTutorial"));
        Equal(tags.Take(7), Tags(boost).Take(7));
        // The tutorial prefab's clone is Canvas's second child, after PreTutorial.
        GameObject tutorial = Make("Canvas", null).transform.GetChild(1).gameObject;
        Equal(size + "(Clone)", tutorial.name);

        // 3.5 seconds at the default 0.02 s step is 175 frames, enough for the tutorial flight to
        // land and place the bomb.
        Host.Run(3.5f);
        Equal("Bomb" + size + "(Clone)", ball.GetChild(0).name);
        Null(ball.GetComponent<SpriteRenderer>().sprite);
        Equal(new[] { SoundBase.Instance.dynamiteAlight }, speaker.played);
        False(PreTutorial.rewardButton);
        Equal(GameState.GameTutorial, GamePlay.Instance.GameStatus);
    }

    // With no ball below y 4 the whole board is the range; with no ball allowed, none is tried twice.
    [Theory]
    [InlineData(5f, "Ball", 1)]
    [InlineData(3f, "ice", 0)]
    public void BoostSearchEndsOnAnyBoard(float y, string tag, int bombs)
    {
        // At y 5 all three balls are above the limit, yet one still becomes a bomb because the
        // range widens to the whole board; as ice at y 3 none can be chosen, and randomInterval
        // must still return.
        RewardedBoost boost = Balls(Enumerable.Repeat((y, tag), 3).ToArray());
        boost.randomInterval();
        Equal(bombs, Tags(boost).Count(t => t.StartsWith("Bomb")));
    }

    [Theory]
    [InlineData(ModeGame.Vertical, true)]
    [InlineData(ModeGame.Animals, false)]
    public void OnlyThePlainModeRollsTheBigBomb(ModeGame mode, bool bigBombs)
    {
        LevelData.mode = mode;
        Random.InitState(3);
        // Sixty balls and sixty calls: the last assert needs each call to convert a ball that is
        // still plain, and across that many rolls under seed 3, Vertical mode rolls the size-3
        // bomb while Animals mode never does.
        RewardedBoost boost = Balls(Enumerable.Repeat((1f, "Ball"), 60).ToArray());
        for (int i = 0; i < 60; i++) boost.randomInterval();
        Equal(bigBombs, Tags(boost).Contains("Bomb3"));
        DoesNotContain("Ball", Tags(boost));
    }

    [Theory]
    [InlineData(2, "DynamiteActive", "DynamiteBall")]
    [InlineData(3, "ExtraBallActive", "ExtraBall")]
    [InlineData(4, "EagleActive", "AimBall")]
    public void SubscriberAndCrownBoostsFollowTheBomb(int crown, string twice, string crownBall)
    {
        // The case's crown number, its Active pref set to 1 and a subscriber select one of the
        // three crown boosts added below.
        PlayerPrefs.SetInt("RewadLevels", 5);
        PlayerPrefs.SetInt("crownNumber", crown);
        PlayerPrefs.SetInt(twice, 1);
        SubscriptionInfoHolder.instance.isSub = true;
        RewardedBoost boost = Balls((3, "Ball"), (3, "Ball"), (3, "Ball"), (3, "Ball"));
        boost.gameObject.AddComponent<CrownBoostDynamite>();
        boost.gameObject.AddComponent<CrownBoostExtraBall>();
        boost.gameObject.AddComponent<CrownBoostAim>();
        boost.randomInterval();
        // After 3.5 seconds the bomb has landed and the crown boost has run; for every crown
        // exactly two of the four balls carry that crown's tag.
        Host.Run(3.5f);
        Equal(2, Tags(boost).Count(t => t == crownBall));
        Equal(1, InOutManager.instance.ballsLeft);
        Equal(GameState.Playing, GamePlay.Instance.GameStatus);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void FinishedBoosterVideoPlacesABomb(bool ready)
    {
        RewardedBoost boost = Balls((3, "Ball"));
        if (ready) Add<AdsManager>("Ads");
        // One frame runs Start on the added scripts before the button is pressed.
        Host.Frame();
        // Cleared first, so the assert can tell whether RewardedShow set it again.
        PreTutorial.rewardButton = false;
        boost.RewardedShow();
        Equal(new[] { SoundBase.Instance.button }, speaker.played);
        // Only with an AdsManager does the show go through: the RewardVideo panel hides,
        // RewardedVideoAwards becomes 3 and rewardButton is set; without it all three stay as they
        // were.
        Equal(!ready, Shown("Canvas/PreTutorial/Dynamite/RewardVideo"));
        Equal(ready ? 3 : 0, PlayerPrefs.GetInt("RewardedVideoAwards"));
        Equal(ready, PreTutorial.rewardButton);
        // The video reports not ready after the show in both cases; the reward, a bomb in place of
        // ball 0, comes only when FinishVideo ends it, and only in the ready case.
        False(AMRSDK.isRewardedVideoReady());
        AMRSDK.FinishVideo();
        Equal(ready ? "Bomb" : "Ball", Tags(boost)[0].Substring(0, 4));
    }

    [Theory]
    [InlineData(0, "AimBoost", false)]
    [InlineData(2, "ExtraSwitchBallsBoost", true)]
    public void TutorialGrantsItsBoosterWhenClosedOrAfterSixSeconds(int step, string booster, bool timedOut)
    {
        string path = "Canvas/MenuPlay/Image/Boosters/" + booster;
        PlayerPrefs.SetInt("BoostTutorial", step);
        BoostIcon icon = Add<BoostIcon>(path, false);
        icon.checkaim = icon.checkswitch = Make(path + "/Check", false);
        icon.selectedAim = icon.selectedSwap = Make(path + "/Selected", false);
        Animator animator = Add<Animator>(path, null);
        animator.enabled = false;
        // For step 0, own and aim are the same Button, so both parts of the button assert read one
        // flag.
        Button own = Add<Button>(path, null), aim = step == 0 ? own : Add<Button>("Canvas/MenuPlay/Image/Boosters/AimBoost");
        own.enabled = aim.enabled = step == 0;
        Button next = Add<Button>("Canvas/MenuPlay/Image/Next");
        next.enabled = false;
        BoostTutorial tutorial = Add<BoostTutorial>("Tutorial", false);
        tutorial.AimTuto = Make("Tutorial/AimBoost", false);
        tutorial.ExtraSwitchTuto = Make("Tutorial/ExtraSwitchBoost", false);
        Make("Tutorial");
        True((step == 0 ? tutorial.AimTuto : tutorial.ExtraSwitchTuto).activeSelf);
        Equal(step + 1, PlayerPrefs.GetInt("BoostTutorial"));
        // 5.9 s is just short of the 6 s timeout, so the tutorial must still be up; the timed-out
        // case then runs 0.2 s more, while the other closes it by hand, and both must end the same
        // way.
        Host.Run(5.9f);
        True(tutorial.gameObject.activeSelf);
        if (timedOut) Host.Run(0.2f); else tutorial.TutorialClose();

        True(icon.gameObject.activeSelf && animator.enabled && icon.checkaim.activeSelf && icon.selectedAim.activeSelf);
        Equal((step == 2, step == 2), (aim.enabled, own.enabled));
        True(next.enabled && !tutorial.gameObject.activeSelf);
        Equal((step == 0, step == 2), (BoostVariables.AimBoost, BoostVariables.ExtraSwitchBallsBoost));
    }

    [Fact]
    public void NoBoosterIsGrantedWhenNoTutorialWasShown()
    {
        // With the pref at 3 neither tutorial panel is shown, so even 6.1 s, past the timeout,
        // grants nothing and the tutorial object stays active.
        PlayerPrefs.SetInt("BoostTutorial", 3);
        BoostIcon icon = Add<BoostIcon>("Canvas/MenuPlay/Image/Boosters/ExtraSwitchBallsBoost");
        icon.checkswitch = icon.selectedSwap = Make("Check");
        icon.gameObject.AddComponent<Animator>();
        icon.gameObject.AddComponent<Button>();
        Add<Button>("Canvas/MenuPlay/Image/Boosters/AimBoost");
        Add<Button>("Canvas/MenuPlay/Image/Next");
        BoostTutorial tutorial = Add<BoostTutorial>("Tutorial");
        tutorial.AimTuto = Make("Tutorial/AimBoost", false);
        tutorial.ExtraSwitchTuto = Make("Tutorial/ExtraSwitchBoost", false);
        Host.Run(6.1f);
        False(BoostVariables.ExtraSwitchBallsBoost);
        True(tutorial.gameObject.activeSelf);
    }

    [Theory]
    [InlineData("resetBoostsMap", 0, 40)]
    [InlineData("resetBoostsMap", 1, 20)]
    [InlineData("resetBoostsMap", 3, 20)]
    [InlineData("resetAim", 0, 20)]
    [InlineData("resetAim", 1, 0)]
    [InlineData("resetChange", 0, 20)]
    [InlineData("resetChange", 3, 0)]
    [InlineData("resetBoostsGame", 0, 0)]
    public void ResetsRefundSelectedBoostersButNotTheTutorialsOwn(string reset, int tutorial, int gems)
    {
        // Each selected booster refunds 20 gems, so resetBoostsMap at step 0 gives 40; a booster
        // the tutorial granted is not refunded (aim at step 1, extra switch at step 3), so
        // resetBoostsMap at step 1 gives 20, and resetBoostsGame refunds nothing.
        PlayerPrefs.SetInt("BoostTutorial", tutorial);
        BoostVariables.AimBoost = BoostVariables.ExtraSwitchBallsBoost = true;
        // Calls the public static reset by name; Invoke with a null target and no arguments runs a
        // parameterless static method.
        typeof(BoostVariables).GetMethod(reset).Invoke(null, null);
        Equal(gems, PlayerPrefs.GetInt("Gems"));
        // resetAim and resetChange each clear only their own booster, leaving the other selected;
        // the two other resets clear both.
        Equal((reset == "resetChange", reset == "resetAim"), (BoostVariables.AimBoost, BoostVariables.ExtraSwitchBallsBoost));
    }
}
