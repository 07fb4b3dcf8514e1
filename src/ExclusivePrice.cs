/*
 * On each enable, shows or hides the booster objects by the saved last opened level, then after a
 * short delay fills two texts for the "304_exclusive" product from Purchaser's store controller:
 * the store's price string and a doubled figure with the currency code appended.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;



public class ExclusivePrice : MonoBehaviour
{
    public Text[] PriceText;
    public GameObject[] Boosters;

    public static IStoreController m_StoreController;

    private string discount;
    void OnEnable()
    {
        StartCoroutine(TakePrice());

        // GetInt returns 0 for a missing key, so a fresh save hides the boosters; they show only
        // from level 13 up.
        if (PlayerPrefs.GetInt("lastOpenedLevel") <= 12)
        {
            foreach (GameObject Booster in Boosters)
            {
                Booster.SetActive(false);
            }
        }
        else
        {
            foreach (GameObject Booster in Boosters)
            {
                Booster.SetActive(true);
            }
        }
    }

    IEnumerator TakePrice()
    {
        yield return new WaitForSeconds(0.2f);
        if (Purchaser.m_StoreController != null)
        {

            // Price * 100 / 50 doubles it, so 4.99 gives "9.98". The "##.00" format drops a
            // leading zero, so 0.20 gives ".40".
            discount = ((Purchaser.m_StoreController.products.WithID("304_exclusive").metadata.localizedPrice * 100) / System.Convert.ToDecimal(50)).ToString("##.00");
            PriceText[0].text = Purchaser.m_StoreController.products.WithID("304_exclusive").metadata.localizedPriceString;
            PriceText[1].text = discount + Purchaser.m_StoreController.products.WithID("304_exclusive").metadata.isoCurrencyCode;
        }
    }
}
