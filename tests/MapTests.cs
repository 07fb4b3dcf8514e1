/*
 * Runs the map scripts on a tree of levels in which each LevelsMap/Levels/LevelNN has a PathPivot
 * marking where characters stand and where the camera aims. Pivot puts a pivot at (x, 1, 0), so
 * icons are expected back at (x, 1, 0) and the camera at (x, 1, -10), keeping its own z. Timed
 * steps are bracketed by runs just short of and just past the delay, such as 0.95 then 0.1 seconds
 * around one second.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;
using static Xunit.Assert;

public class MapTests : GameTest
{
    public MapTests()
    {
        // lastEarnedStars is static, so any value set by an earlier test is cleared here.
        StarBoxManager.lastEarnedStars = 0;
    }

    Transform Pivot(string level, float x)
    {
        Transform pivot = Make("LevelsMap/Levels/" + level + "/PathPivot").transform;
        pivot.position = new Vector3(x, 1, 0);
        return pivot;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void LoginScreenResetsTheMenuPrefsOpensTheDailyRewardOnANewDayAndHidesLoginForASignedInUser(bool signedIn)
    {
        FB.IsLoggedIn = signedIn;
        // A signed-in player has already picked a reward today, so the daily reward stays hidden.
        // The other case stores no pick time, which counts as available.
        if (signedIn) PlayerPrefs.SetString("LastRewardTime", System.DateTime.Now.ToString("O"));
        // An empty button array gives the reward screen nothing to deal.
        Add<DailyRewardManager>("Canvas/DailyReward", false).buttons = new GameObject[0];
        PlayerPrefs.SetInt("MenuPlayOpen", 1);
        PlayerPrefs.SetInt("RewadLevels", 5);
        PlayerPrefs.SetInt("FirstDailyReward", 1);
        Host.AddPrefab("Prefabs/AvatarManager", new GameObject("AvatarManager"));
        Add<MenuLogScreen>("Menu");
        Make("Canvas/Login");
        Host.Frame();
        // On its first frame the login screen zeroes MenuPlayOpen, RewadLevels and
        // FirstDailyReward and sets openMenuPlay to 1.
        Equal(new[] { 0, 0, 1, 0 }, new[] { "MenuPlayOpen", "RewadLevels", "openMenuPlay", "FirstDailyReward" }.Select(PlayerPrefs.GetInt));
        NotNull(GameObject.Find("AvatarManager(Clone)"));
        Equal(!signedIn, Shown("Canvas/DailyReward"));
        Host.Run(0.95f);
        True(Make("Canvas/Login", null).activeSelf);
        // A signed-in player's login panel hides between 0.95 and 1.05 seconds; otherwise it stays
        // open.
        Host.Run(0.1f);
        Equal(!signedIn, Make("Canvas/Login", null).activeSelf);
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(1, 1)]
    public void MapScreenStartsMusicMutedByItsPrefShowsNewBoostAfterTheMenuAndGoesToMyLevel(int music, int openMenuPlay)
    {
        PlayerPrefs.SetInt("RewadLevels", 5);
        PlayerPrefs.SetInt("Music", music);
        PlayerPrefs.SetInt("openMenuPlay", openMenuPlay);
        GameObject prefab = new GameObject("Music");
        prefab.AddComponent<AudioSource>();
        Host.AddPrefab("Prefabs/Music", prefab);
        Make("Canvas/NewBoost", false);
        // With lastOpenedLevel 9, GoToMyLevel is expected to aim the camera at Level10's pivot at
        // x 5.
        PlayerPrefs.SetInt("lastOpenedLevel", 9);
        Pivot("Level10", 5);
        Transform camera = Add<MapCamera>("Camera").transform;
        camera.position = new Vector3(0, 0, -10);
        MapScreen screen = Add<MapScreen>("Map");
        Host.Frame();
        Equal(0, PlayerPrefs.GetInt("RewadLevels"));
        // The Music prefab is instantiated, and its volume follows the pref: 0 mutes it and 1
        // plays it.
        Equal(music, GameObject.Find("Music(Clone)").GetComponent<AudioSource>().volume);
        Equal(openMenuPlay == 1, Make("Canvas/NewBoost", null).activeSelf);
        screen.GoToMyLevel();
        Host.Frame();
        Equal(new Vector3(5, 1, -10), camera.position);
    }

    [Theory]
    [InlineData(0, 1f, 2)]
    [InlineData(3, 2.5f, 5)]
    public void CharacterWalksToTheNextLevelAtOneUnitASecond(int stars, float wait, int crown)
    {
        // Trace for 3 stars: after the first frame the character stands on Level09 at x 2. 2.7
        // seconds later (1.2 for 0 stars) the camera is on Level10 and Target is hidden. Two more
        // seconds of walking at one unit a second give x about 4, and two further seconds reach x
        // 5.
        StarBoxManager.lastEarnedStars = stars;
        PlayerPrefs.SetInt("lastOpenedLevel", 9);
        PlayerPrefs.SetInt("openMenuPlay", 1);
        PlayerPrefs.SetInt("crownNumber", crown);
        Pivot("Level09", 2);
        Pivot("Level10", 5);
        Make("Canvas/Target");
        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<MapCamera>().transform.position = new Vector3(0, 0, -10);
        MainIconMove icon = Add<MainIconMove>("Character1", false);
        // Crowns start active unless crownNumber is 2. On arrival only Crown2 is shown when
        // crownNumber is 2, and none is shown when it is 5.
        icon.Crowns = new[] { Make("Crown2", crown != 2), Make("Crown3", crown != 2), Make("Crown4", crown != 2) };
        Make("Character1");

        Host.Frame();
        Equal(new Vector3(2, 1, 0), icon.transform.position);
        Host.Run(0.2f + wait);
        False(Make("Canvas/Target", null).activeSelf);
        Equal(new Vector3(5, 1, -10), camera.transform.position);
        Equal(new Vector3(2, 1, 0), icon.transform.position);
        Host.Run(2f);
        Equal(4, icon.transform.position.x, 1);
        Host.Run(2f);
        Equal(new Vector3(5, 1, 0), icon.transform.position);
        Equal(new[] { crown == 2, false, false }, icon.Crowns.Select(c => c.activeSelf));
    }

    [Fact]
    public void NewPlayersCharacterStandsOnTheFirstLevel()
    {
        // With no lastOpenedLevel stored, the character stands on Level01 and does not move.
        Pivot("Level01", 2);
        Make("Canvas/Target");
        Add<Camera>("Main Camera").tag = "MainCamera";
        MainIconMove icon = Add<MainIconMove>("Character1", false);
        icon.Crowns = new[] { Make("Crown2"), Make("Crown3"), Make("Crown4") };
        Make("Character1");
        Host.Run(2f);
        Equal(new Vector3(2, 1, 0), icon.transform.position);
    }

    [Fact]
    public void RewardIconSlidesToTheNextLevelThenOpensMenuPlay()
    {
        // The rewarded icon starts on Level09 at x 0 and slides to Level10 at x 2, reaching
        // halfway after one second. MenuPlay opens between 2.95 and 3.05 seconds past the first
        // frame, and OpenLevel_reward becomes 10.
        PlayerPrefs.SetInt("lastOpenedLevel_rewarded", 9);
        Pivot("Level09", 0);
        Pivot("Level10", 2);
        Make("Canvas/MenuPlay", false);
        RewardIconMove icon = Add<RewardIconMove>("Icon");
        Host.Frame();
        Host.Run(1f);
        Equal(1, icon.transform.position.x, 1);
        Host.Run(1.95f);
        False(Make("Canvas/MenuPlay", null).activeSelf);
        Host.Run(0.1f);
        True(Make("Canvas/MenuPlay", null).activeSelf);
        Equal(10, PlayerPrefs.GetInt("OpenLevel_reward"));
    }

    [Fact]
    public void RewardIconWithNoRewardedLevelOpensMenuPlayWithoutMoving()
    {
        Make("Canvas/MenuPlay", false);
        // Without lastOpenedLevel_rewarded the icon keeps its position, and MenuPlay opens after
        // about a second with OpenLevel_reward 1.
        RewardIconMove icon = Add<RewardIconMove>("Icon");
        icon.transform.position = new Vector3(7, 7, 0);
        Host.Run(1.05f);
        True(Make("Canvas/MenuPlay", null).activeSelf);
        Equal(1, PlayerPrefs.GetInt("OpenLevel_reward"));
        Equal(new Vector3(7, 7, 0), icon.transform.position);
    }

    [Fact]
    public void RewardIconAtLevelElevenJumpsToTheEndAndOpensTheGiftMenuOnce()
    {
        // From level 10 the icon jumps to Level11 on the first frame and opens the gift menu. Once
        // closed, the gift menu must not reopen, and MenuPlay must not open, in the next two
        // seconds.
        PlayerPrefs.SetInt("lastOpenedLevel_rewarded", 10);
        Pivot("Level10", 0);
        Pivot("Level11", 4);
        Make("Canvas/MenuPlay", false);
        Make("Canvas/RewardMenuGift", false);
        RewardIconMove icon = Add<RewardIconMove>("Icon");
        Host.Frame();
        Equal(new Vector3(4, 1, 0), icon.transform.position);
        True(Make("Canvas/RewardMenuGift", null).activeSelf);
        Make("Canvas/RewardMenuGift", false);
        Host.Run(2f);
        False(Make("Canvas/RewardMenuGift", null).activeSelf || Make("Canvas/MenuPlay", null).activeSelf);
    }

    [Fact]
    public void LevelNumbersShowTheirLevelAndTheCrossOnesTheTotal()
    {
        // Level01 and Level12 are the only levels, so the Cross labels show the count 2 while the
        // others show 12.
        Make("LevelsMap/Levels/Level01");
        Add<LevelUnlockManager>("LevelsMap");
        foreach (string name in new[] { "Number", "NumberShadow", "NumberCross", "NumberShadowCross" })
        {
            Add<Renderer>("LevelsMap/Levels/Level12/" + name).sortingLayerName = "Map";
            Add<TextMesh>("LevelsMap/Levels/Level12/" + name).gameObject.AddComponent<MapLevelNumber>();
        }
        Host.Frame();
        foreach (string name in new[] { "Number", "NumberShadow", "NumberCross", "NumberShadowCross" })
        {
            GameObject number = Make("LevelsMap/Levels/Level12/" + name, null);
            Equal(name.EndsWith("Cross") ? "2" : "12", number.GetComponent<TextMesh>().text);
            // The numbers are moved from the Map sorting layer to Default with order 2.
            Equal("Default", number.GetComponent<Renderer>().sortingLayerName);
            Equal(2, number.GetComponent<Renderer>().sortingOrder);
        }
    }
}
