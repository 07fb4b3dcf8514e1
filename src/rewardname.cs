/*
 * Shows "Game N" for the current RG_number. Integer division maps 1 to Game 1, 3 to Game 2 and 31
 * to Game 16.
 */
using UnityEngine;
using UnityEngine.UI;

public class rewardname : MonoBehaviour
{
    Text text;

    private void Start()
    {
        text = GetComponent<Text>();
        text.enabled = true;
        text.text = "Game " + (PlayerPrefs.GetInt("RG_number") + 1)/2;
    }
    private void Update()
    {
        
    }
}
