/*
 * On each enable, toggles the boosters by the saved last opened level, then starts a coroutine.
 * After 0.2 seconds the coroutine writes the "302_special" price string and a larger derived
 * figure with its currency code. Each enable starts a fresh coroutine, and deactivating the object
 * stops a pending one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class SpecialPrice : MonoBehaviour
{
    public Text[] PriceText;
    public GameObject[] Boosters;

    public static IStoreController m_StoreController;
    private string discount;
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
        // WaitForSeconds runs on scaled time, so with timeScale at 0 the prices are never filled.
        yield return new WaitForSeconds(0.2f);
        if (Purchaser.m_StoreController != null)
        {
            // Dividing by 70 gives price / 0.7: 7.00 becomes "10.00".
            discount = ((Purchaser.m_StoreController.products.WithID("302_special").metadata.localizedPrice * 100) / System.Convert.ToDecimal(70)).ToString("##.00");
            PriceText[0].text = Purchaser.m_StoreController.products.WithID("302_special").metadata.localizedPriceString;
            PriceText[1].text = discount + Purchaser.m_StoreController.products.WithID("302_special").metadata.isoCurrencyCode;

        }
    }
}
