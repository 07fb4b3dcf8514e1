/*
 * Sets the public title and body to localized texts, overwriting any inspector values, then shows
 * them as one notification with sound and without stickiness through NotificationManager.
 */
using UnityEngine;
public class AutoNotification : MonoBehaviour
{
    public static AutoNotification autoNotification;
    public string title;
    public string body;
    
    public void PushAdd()
    {
        title= Lean.LeanLocalization.GetTranslationText("Here is a new life");
        body= Lean.LeanLocalization.GetTranslationText("Here is a new life. Continue popping bubbles at Farm Bubbles!");
        Notification notification = new Notification("Can Bitti Mesaj", title, body);
        notification.EnableSound(true);
        notification.SetSticky(false);
        NotificationManager.ShowNotification(1, notification, 60000, -1);
    }
}
