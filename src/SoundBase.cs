using UnityEngine;

/// <summary>
/// The game's sound clips, played through the AudioSource on the same object.
/// </summary>
public class SoundBase : MonoBehaviour
{
    public static SoundBase Instance;
    public AudioClip starWin;
    public AudioClip play;
    public AudioClip button;
    public AudioClip dynamiteAlight;

    void Awake()
    {
        Instance = this;
    }
}
