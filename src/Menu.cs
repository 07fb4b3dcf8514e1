/*
 * Draws one 130 by 30 button, centred horizontally with its middle 73 pixels from the top.
 * menuMode picks its label and action: Play starts the scene's SequencePlayer, and Restart reloads
 * build scene 0.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public MenuMode menuMode;

    void OnGUI()
    {
        Vector2 buttonSize = new Vector2(130, 30);
        switch(menuMode)
        {
        case MenuMode.Play:
            if(GUI.Button(new Rect( (Screen.width - buttonSize.x)/2, 73 - buttonSize.y/2, buttonSize.x, buttonSize.y), "Play"))
            {
                SequencePlayer sequencePlayer = FindObjectOfType(typeof(SequencePlayer)) as SequencePlayer;
                // With no SequencePlayer in the scene, the click does nothing.
                if (sequencePlayer != null)
                    sequencePlayer.Play();
            }
            break;
        case MenuMode.Restart:
            if(GUI.Button(new Rect( (Screen.width - buttonSize.x)/2, 73 - buttonSize.y/2, buttonSize.x, buttonSize.y), "Restart"))
            {
                Application.LoadLevel(0);
            }
            break;
        }
    }
}
