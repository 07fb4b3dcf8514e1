/*
 * On each enable, shows the boosters only above level 12 and starts a delayed coroutine for
 * "301_starter". The coroutine fills PriceText[0] with the store price string and PriceText[1]
 * with the doubled price plus its currency code. It returns without changes if Purchaser's
 * controller is still null when the delay ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class StarterPrice : MonoBehaviour
{
    public Text[] PriceText;
    private string discount;
     public GameObject[] Boosters;
    public static IStoreController m_StoreController;
    void OnEnable()
    {
        StartCoroutine(TakePrice());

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
        // The store is read only after this delay, so the texts show their earlier content for the
        // first 0.2 seconds.
        yield return new WaitForSeconds(0.2f);
        if (Purchaser.m_StoreController != null)
        { 
            // Price * 100 / 50: 2.50 becomes "5.00".
            discount = ((Purchaser.m_StoreController.products.WithID("301_starter").metadata.localizedPrice * 100) / System.Convert.ToDecimal(50)).ToString("##.00");
            PriceText[0].text = Purchaser.m_StoreController.products.WithID("301_starter").metadata.localizedPriceString;
            PriceText[1].text = discount+Purchaser.m_StoreController.products.WithID("301_starter").metadata.isoCurrencyCode ;
        }
    }
}
