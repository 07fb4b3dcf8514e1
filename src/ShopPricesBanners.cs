/*
 * For five banner products, toggles the boosters by the saved level and then, when Purchaser's
 * controller exists, fills two text arrays. PriceText gets each store price string.
 * DiscountPriceText gets a figure computed from each price, with its currency code appended. Both
 * text arrays need at least five entries, matched by index to the products 201 to 205.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;



public class ShopPricesBanners : MonoBehaviour
{
    public Text[] PriceText;
    public Text[] DiscountPriceText;
    public GameObject[] Boosters;

    public static IStoreController m_StoreController;
    private string[] discount = new string[5];
    void OnEnable()
    {
        // The threshold here is 13, so boosters show only from level 14 up; a missing key reads as
        // 0 and hides them.
        if (PlayerPrefs.GetInt("lastOpenedLevel") <= 13)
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

        if (Purchaser.m_StoreController != null)
        {
            // Each figure is price * 100 / divisor, so the price is that percent of it. For
            // "201_tiny", a 3.00 price over 50 gives "6.00"; for "205_mega", 3.00 over 40 gives
            // "7.50".
            discount[0]= ((Purchaser.m_StoreController.products.WithID("201_tiny").metadata.localizedPrice*100)/System.Convert.ToDecimal(50)).ToString("##.00");
            discount[1] = ((Purchaser.m_StoreController.products.WithID("202_standard").metadata.localizedPrice * 100) / System.Convert.ToDecimal(60)).ToString("##.00");
            discount[2] = ((Purchaser.m_StoreController.products.WithID("203_big").metadata.localizedPrice * 100) / System.Convert.ToDecimal(70)).ToString("##.00");
            discount[3] = ((Purchaser.m_StoreController.products.WithID("204_huge").metadata.localizedPrice * 100) / System.Convert.ToDecimal(75)).ToString("##.00");
            discount[4] = ((Purchaser.m_StoreController.products.WithID("205_mega").metadata.localizedPrice * 100) / System.Convert.ToDecimal(40)).ToString("##.00");
            PriceText[0].text = Purchaser.m_StoreController.products.WithID("201_tiny").metadata.localizedPriceString;
            PriceText[1].text = Purchaser.m_StoreController.products.WithID("202_standard").metadata.localizedPriceString;
            PriceText[2].text = Purchaser.m_StoreController.products.WithID("203_big").metadata.localizedPriceString;
            PriceText[3].text = Purchaser.m_StoreController.products.WithID("204_huge").metadata.localizedPriceString;
            PriceText[4].text = Purchaser.m_StoreController.products.WithID("205_mega").metadata.localizedPriceString;

            // The currency code is appended with no separator, so the text reads like "6.00USD".
            DiscountPriceText[0].text = discount[0] + Purchaser.m_StoreController.products.WithID("201_tiny").metadata.isoCurrencyCode;
            DiscountPriceText[1].text = discount[1] + Purchaser.m_StoreController.products.WithID("202_standard").metadata.isoCurrencyCode;
            DiscountPriceText[2].text = discount[2] + Purchaser.m_StoreController.products.WithID("203_big").metadata.isoCurrencyCode;
            DiscountPriceText[3].text = discount[3] + Purchaser.m_StoreController.products.WithID("204_huge").metadata.isoCurrencyCode;
            DiscountPriceText[4].text = discount[4] + Purchaser.m_StoreController.products.WithID("205_mega").metadata.isoCurrencyCode;

        }
    }
}
