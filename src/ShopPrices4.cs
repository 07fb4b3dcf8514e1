/*
 * On enable, hides the remove-ads objects and button when "remove_ads" is 5, then fills six price
 * texts from Purchaser's store controller. Its product set is small, large, xxl, extra, super, and
 * remove-ads. Slot 2 therefore shows "105_xxl" here, not "103_large" as in the first variant.
 */
using UnityEngine.Purchasing;
using UnityEngine;
using UnityEngine.UI;

public class ShopPrices4 : MonoBehaviour
{
    public Text[] PriceText;
    public static IStoreController m_StoreController;
    public GameObject[] removeAds;
    public GameObject removeAdsButton;


    private void OnEnable()
    {
        // A missing key reads as 0, so everything stays visible until 5 is saved.
        if (PlayerPrefs.GetInt("remove_ads") == 5)
        {
            foreach (GameObject removeAd in removeAds)
            {
                removeAd.SetActive(false);
            }
            removeAdsButton.gameObject.SetActive(false);
        }
        if (Purchaser.m_StoreController != null)
        {
            // These writes are skipped entirely while the controller is null and are not retried
            // later.
            PriceText[0].text = Purchaser.m_StoreController.products.WithID("101_small").metadata.localizedPriceString;
            PriceText[1].text = Purchaser.m_StoreController.products.WithID("103_large").metadata.localizedPriceString;
            PriceText[2].text = Purchaser.m_StoreController.products.WithID("105_xxl").metadata.localizedPriceString;
            PriceText[3].text = Purchaser.m_StoreController.products.WithID("106_extra").metadata.localizedPriceString;
            PriceText[4].text = Purchaser.m_StoreController.products.WithID("107_super").metadata.localizedPriceString;
            PriceText[5].text = Purchaser.m_StoreController.products.WithID("501_removeads").metadata.localizedPriceString;
        }
    }
}
