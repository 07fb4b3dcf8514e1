using UnityEngine;
using UnityEngine.UI;

public class ToastMessage : MonoBehaviour
{
    /// <summary>
    /// Shows the message in this object's Text.
    /// </summary>
    public void showToastOnUiThread(string toastString)
    {
        GetComponent<Text>().text = toastString;
    }
}
