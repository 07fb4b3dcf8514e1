/*
 * Shows one purchase status message at a time: every entry in StatusTextObject and the continue
 * button are hidden first, then the switch turns on the message picked by StatusNumber, with
 * statuses 1 and 2 also showing the continue button.
 */
using UnityEngine;

public class PurchaseStatus : MonoBehaviour
{
    public static PurchaseStatus Instance;
    public GameObject[] StatusTextObject;
    public GameObject ContinueButton;

    /// <summary>
    /// StatusTextObject needs at least three entries for the switch to work; a StatusNumber outside
    /// 0 to 2 leaves every message and the button hidden.
    /// </summary>
    public void OpenPurchaseStatus(int StatusNumber)
    {
        for (var i = 0; i < StatusTextObject.Length; i++)
        {
            if(StatusTextObject[i].activeSelf)
            {
                StatusTextObject[i].SetActive(false);
            }
        }

        if(ContinueButton.activeSelf)
        {
            ContinueButton.SetActive(false);
        }

        switch(StatusNumber)
        {
            case 0:
                StatusTextObject[0].SetActive(true);
                StatusTextObject[1].SetActive(false);
                StatusTextObject[2].SetActive(false);
                break;
            case 1:
                StatusTextObject[0].SetActive(false);
                StatusTextObject[1].SetActive(true);
                StatusTextObject[2].SetActive(false);
                ContinueButton.SetActive(true);
                break;
            case 2:
                StatusTextObject[0].SetActive(false);
                StatusTextObject[1].SetActive(false);
                StatusTextObject[2].SetActive(true);
                ContinueButton.SetActive(true);
                break;
        } 
    }   
}
