/*
 * Plays the default clip of the Animation on the same object.
 */
using UnityEngine;

public class SequencePlayer : MonoBehaviour
{
    public void Play()
    {
        GetComponent<Animation>().Play();
    }
}
