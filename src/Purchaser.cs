/*
 * Builds the store configuration from a fixed list of sixteen product ids and starts Unity IAP
 * with this component as listener, but only while no controller is kept in the static field. Once
 * OnInitialized stores one, later Purchasers skip initializing. A failed start is only logged and
 * leaves the field null.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Connects to the store when the game starts and keeps its controller, from which the shop panels
/// read the localized prices.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    public static IStoreController m_StoreController;

    private static readonly string[] productIds = {
        "101_small", "102_medium", "103_large", "104_xl", "105_xxl", "106_extra", "107_super",
        "201_tiny", "202_standard", "203_big", "204_huge", "205_mega",
        "301_starter", "302_special", "304_exclusive", "501_removeads"
    };

    void Start()
    {
        if (m_StoreController == null)
        {
            ConfigurationBuilder builder = new ConfigurationBuilder();
            foreach (string id in productIds)
            {
                // Only the remove-ads id is registered as non-consumable.
                builder.AddProduct(id, id == "501_removeads" ? ProductType.NonConsumable : ProductType.Consumable);
            }
            UnityPurchasing.Initialize(this, builder);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Purchasing failed to initialize: " + error);
    }
}
