// The start: does the engine's part for the menu scene (the objects a scene file would hold, the
// components on them), runs frames (the menu opens the daily reward screen), picks one daily reward,
// claims it and prints what was stored.
using System;
using System.Collections.Generic;
using InitScriptName;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every object made so far, keyed by its full slash-separated path, so a path asked for again
/// returns the same object.
/// </summary>
static class Program
{
    static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    /// <summary>
    /// Returns the object at path, creating it and any missing ancestors. True or false sets its
    /// active state, while null leaves an existing object as it is. Example: Make("Canvas/Login")
    /// reuses Canvas and parents a new Login under it, keeping local coordinates.
    /// </summary>
    static GameObject Make(string path, bool? active = true)
    {
        if (!objects.TryGetValue(path, out GameObject go))
        {
            int slash = path.LastIndexOf('/');
            go = new GameObject(path.Substring(slash + 1));
            // Ancestors are made with null so that creating a child never reactivates a parent
            // made inactive earlier, such as Canvas/DailyReward.
            if (slash > 0) go.transform.SetParent(Make(path.Substring(0, slash), null).transform, false);
            objects[path] = go;
        }
        if (active.HasValue) go.SetActive(active.Value);
        return go;
    }

    /// <summary>
    /// An inactive holder used only for its Image sprite, which the reward buttons copy; the
    /// sprite's name is what the run prints.
    /// </summary>
    static GameObject Icon(string path, string sprite)
    {
        GameObject go = Make(path, false);
        go.AddComponent<Image>().sprite = new Sprite { name = sprite };
        return go;
    }

    // A reward button as the screen lays it out: cover, lock, the reward face, a frame, and the
    // mark shown once the reward is claimed.
    static GameObject RewardButton(string path)
    {
        GameObject button = Make(path);
        Make(path + "/Cover");
        Make(path + "/Lock").AddComponent<Animation>();
        Make(path + "/Reward", false).AddComponent<Image>();
        // Chosen must be created before Face, because DailyRewardButton.setReward reads Reward's
        // child 1 as the face, whose child 0 is the icon and child 1 the label holding Text.
        Make(path + "/Reward/Chosen", false);
        Make(path + "/Reward/Face").AddComponent<Animation>();
        Make(path + "/Reward/Face/Icon").AddComponent<Image>();
        Make(path + "/Reward/Face/Label").AddComponent<Image>();
        Make(path + "/Reward/Face/Label/Text").AddComponent<Text>();
        Make(path + "/Frame");
        Make(path + "/Claimed", false);
        DailyRewardButton rewardButton = button.AddComponent<DailyRewardButton>();
        // Make returns the objects already built above, so the button points at its own Reward and
        // Lock.
        rewardButton.rewardImage = Make(path + "/Reward", false);
        rewardButton.lockImage = Make(path + "/Lock");
        return button;
    }

    static void Main()
    {
        Host.Reset();
        Host.AddPrefab("Prefabs/AvatarManager", new GameObject("AvatarManager"));

        GameObject init = Make("InitScript");
        init.AddComponent<InitScript>();
        init.AddComponent<AudioSource>();
        init.AddComponent<SoundBase>().play = new AudioClip { name = "play" };
        init.AddComponent<AdsManager>();
        Make("Canvas").AddComponent<MenuLogScreen>();
        Make("Canvas/Login");
        Make("Canvas/MenuPlay", false);
        Make("Canvas/Lifes");
        Make("Canvas/LifesUnlimited", false);

        // The screen is made inactive before its manager is added, so the manager's Awake waits
        // until the screen is first shown; the fields set below are in place by then.
        DailyRewardManager manager = Make("Canvas/DailyReward", false).AddComponent<DailyRewardManager>();
        manager.buttons = new[] {
            RewardButton("Canvas/DailyReward/Reward1"),
            RewardButton("Canvas/DailyReward/Reward2"),
            RewardButton("Canvas/DailyReward/Reward3")
        };
        manager.coinImage = Icon("Canvas/DailyReward/Coin", "coin");
        manager.fireballImage = Icon("Canvas/DailyReward/Fireball", "fireball");
        manager.colorballImage = Icon("Canvas/DailyReward/Colorball", "colorball");
        manager.lifeImage = Icon("Canvas/DailyReward/Life", "life");
        manager.claimButton = Make("Canvas/DailyReward/ClaimGroup/Claim", false);
        manager.rewardedVideo = Make("Canvas/DailyReward/ClaimGroup/Double", false);
        Make("Canvas/DailyReward/ComeAgain", false);
        Make("Canvas/DailyReward/Continue", false);

        Host.Run(1.1f);
        // The printed activeSelf tells whether the menu opened the reward screen during the frames
        // just run.
        Console.WriteLine("Daily reward screen open: " + manager.gameObject.activeSelf);
        foreach (GameObject button in manager.buttons)
        {
            // Transform.Find also reaches inactive children, so labels can be read while the
            // rewards are still face down.
            Console.WriteLine(button.name + " holds " + button.transform.Find("Reward/Face/Label/Text").GetComponent<Text>().text
                + " (" + button.transform.Find("Reward/Face/Icon").GetComponent<Image>().sprite.name + ")");
        }

        // Picks the second reward as a tap would; isClicked then blocks every other button.
        manager.buttons[1].GetComponent<DailyRewardButton>().OnClick();
        Host.Run(2f);
        Console.WriteLine("Claim shown: " + manager.claimButton.activeSelf + ", Double shown: " + manager.rewardedVideo.activeSelf);
        // Called directly, as the Claim button's click would.
        manager.claimReward();
        Host.Run(1.5f);

        Console.WriteLine("Claimed: " + manager.chosenReward.type + " " + manager.chosenReward.value);
        // PlayerPrefs.GetInt gives 0 for a key never set, so rewards of other kinds print 0.
        Console.WriteLine("Gems: " + PlayerPrefs.GetInt("Gems"));
        // An enum value concatenated to a string gives its name, which is the key the boost count
        // is stored under.
        Console.WriteLine(BoostType.FireBallBoost + ": " + PlayerPrefs.GetInt("" + BoostType.FireBallBoost));
        Console.WriteLine(BoostType.ColorBallBoost + ": " + PlayerPrefs.GetInt("" + BoostType.ColorBallBoost));
        Console.WriteLine("LifesUnlimited: " + PlayerPrefs.GetInt("LifesUnlimited") + ", UnlimitedLifeTime: " + PlayerPrefs.GetInt("UnlimitedLifeTime"));
        Console.WriteLine("LastRewardTime: " + PlayerPrefs.GetString("LastRewardTime"));
        Console.WriteLine("Daily reward available: " + manager.isDailyRewardAvailable());
        // Any exception a script threw during the frames makes the run fail with exit code 1.
        if (Host.Exceptions.Count > 0)
        {
            Console.WriteLine(Host.Exceptions.Count + " script errors");
            Environment.Exit(1);
        }
    }
}
