/*
 * Shows the saved score of the currently opened level while enabled, and clears the text on
 * disable.
 */
using UnityEngine;

using UnityEngine.UI;

public   class Offlineleadboard: MonoBehaviour {

    private Text label;

    void OnEnable()
    {
        label = transform.Find("Slot").Find("Score").GetComponent<Text>();
        // A missing key reads as 0.
        label.text = string.Empty + PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("OpenLevel"));
    }

    void OnDisable()
    {
        label.text = string.Empty;
    }
}
