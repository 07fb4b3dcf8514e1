/*
 * On start, shows or hides the Sound object from the saved "Sound" preference, then plays the
 * star-win clip once if this object is named "StarActive".
 */
using UnityEngine;

public class MuteSound : MonoBehaviour
{
    public GameObject Sound;
    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 for a missing key, so Sound stays hidden until a nonzero value is
        // saved.
        if (PlayerPrefs.GetInt("Sound") == 0) {
            Sound.gameObject.SetActive(false);
        } else {
            
            Sound.gameObject.SetActive(true);
        }
        switch (gameObject.name) {
            case "StarActive":
              SoundBase.Instance.GetComponent<AudioSource>().PlayOneShot(SoundBase.Instance.starWin);
              break;
        }
    }
}
