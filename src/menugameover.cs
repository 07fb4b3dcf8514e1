/*
 * Switches the game-over popup between its Lifes and LifesUnlimited panels by whether PlayerPrefs
 * "LifesUnlimited" is 1. OnEnable sets both panels at once. Update repeats the check every frame,
 * so the panels switch while the popup is open when unlimited lives start or end. Update also
 * copies the unlimited timer text from Canvas/LifesUnlimited into UnlimitedTimer.
 */
using System.Xml.Serialization;
using UnityEngine.UI;
using UnityEngine;

public class menugameover : MonoBehaviour
{
    public Text UnlimitedTimer;

    void OnEnable()
    {
        // Any value other than 1, including an unset key read as 0, shows the normal Lifes panel.
        if (PlayerPrefs.GetInt("LifesUnlimited") == 1)
        {
            GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("Lifes").gameObject.SetActive(false);
            GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("LifesUnlimited").gameObject.SetActive(true);
        }
        else
        {
            GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("Lifes").gameObject.SetActive(true);
            GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("LifesUnlimited").gameObject.SetActive(false);
        }
       

    }

    void Update()
    {
        // The timer text is copied only in this branch; otherwise UnlimitedTimer keeps its last
        // text.
        if (PlayerPrefs.GetInt("LifesUnlimited") == 1)
        {
            UnlimitedTimer.text = GameObject.Find("Canvas").transform.Find("LifesUnlimited").transform.Find("Image").transform.Find("LifesTimerUnlimited").GetComponent<Text>().text;

            // Each panel is toggled only when its state differs from the wanted one, so SetActive
            // is not called every frame.
            if (GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("Lifes").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("Lifes").gameObject.SetActive(false);

            }
            if (!GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("LifesUnlimited").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("LifesUnlimited").gameObject.SetActive(true);

            }
        }
        else
        {
            if (!GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("Lifes").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("Lifes").gameObject.SetActive(true);

            }
            if (GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("LifesUnlimited").gameObject.activeSelf)
            {
                GameObject.Find("Canvas").transform.Find("MenuGameOver").transform.Find("LifesUnlimited").gameObject.SetActive(false);

            }

        }
       
    }
}
