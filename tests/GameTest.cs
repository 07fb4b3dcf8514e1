using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is one static host, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests that run the game's scripts: a fresh host for each test, objects made by path,
/// and a check at the end that no message, invoke or coroutine threw.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

    protected GameTest()
    {
        Host.Reset();
    }

    /// <summary>The object at a path such as "Canvas/DailyReward/ClaimGroup/Claim", parents made as needed.</summary>
    protected GameObject Make(string path, bool? active = true)
    {
        if (!made.TryGetValue(path, out GameObject go) || go == null)
        {
            int slash = path.LastIndexOf('/');
            go = new GameObject(path.Substring(slash + 1));
            if (slash > 0) go.transform.SetParent(Make(path.Substring(0, slash), null).transform, false);
            made[path] = go;
        }
        if (active.HasValue) go.SetActive(active.Value);
        return go;
    }

    protected T Add<T>(string path, bool? active = true) where T : Component => Make(path, active).AddComponent<T>();

    protected bool Shown(string path) => Make(path, null).activeSelf;

    /// <summary>The game's SoundBase with its clips, and the AudioSource it plays through.</summary>
    protected AudioSource Speaker()
    {
        SoundBase sound = Add<SoundBase>("Sound");
        sound.play = new AudioClip();
        sound.button = new AudioClip();
        sound.starWin = new AudioClip();
        sound.dynamiteAlight = new AudioClip();
        return sound.gameObject.AddComponent<AudioSource>();
    }

    public virtual void Dispose()
    {
        Assert.Empty(Host.Exceptions);
    }
}
