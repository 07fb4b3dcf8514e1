/*
 * Each time it is enabled, copies the store's localized price string for "501_removeads" into one
 * text, leaving it unchanged while Purchaser's controller is null.
 */
using UnityEngine.Purchasing;
using UnityEngine;
using UnityEngine.UI;

public class RemovePrice : MonoBehaviour
{
    public Text PriceText;


    private void OnEnable()
    {
        if (Purchaser.m_StoreController != null)
        {
            PriceText.text = Purchaser.m_StoreController.products.WithID("501_removeads").metadata.localizedPriceString;
        }
    }


    void Update()
    {

    }
}
