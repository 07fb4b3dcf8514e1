/*
 * Tests for the shop's price texts, the gem shop's buyer variants and lives widgets, the
 * rewarded-ads button and the purchase status panel. The constructor fixes the culture and fills a
 * fake price list before each test. StartStore then adds a Purchaser and runs a frame; panels that
 * are enabled before that keep their text. Panels are mostly built inactive so their fields can be
 * set before they are enabled.
 */
using System;
using System.Globalization;
using System.Linq;
using AMR;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;

public class ShopTests : GameTest
{
    static readonly string[] offerIds = { "201_tiny", "202_standard", "203_big", "204_huge", "205_mega", "301_starter", "302_special", "304_exclusive" };
    static readonly decimal[] offerPrices = { 0.99m, 2.99m, 6.99m, 14.99m, 0.39m, 1.99m, 6.99m, 4.99m };

    public ShopTests()
    {
        // Invariant culture makes decimal formatting such as "9.99" independent of the machine
        // running the tests.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Purchaser.m_StoreController = null;
        // Each gem pack and ad removal gets the price string "$" plus its own id, so an assertion
        // can tell which product a text was filled from.
        foreach (string id in "101_small 102_medium 103_large 104_xl 105_xxl 106_extra 107_super 501_removeads".Split(' '))
            UnityPurchasing.PriceList[id] = new ProductMetadata("$" + id, "USD", 1m);
        // Offers get their real values both as the "$" string and as the decimal, since their
        // discount texts are checked as numbers.
        for (int i = 0; i < offerIds.Length; i++)
            UnityPurchasing.PriceList[offerIds[i]] = new ProductMetadata("$" + offerPrices[i], "USD", offerPrices[i]);
    }

    void StartStore()
    {
        Add<Purchaser>("Purchaser");
        Host.Frame();
    }

    /// <summary>
    /// Creates count Text objects named Price0 to Price(count-1) under path.
    /// </summary>
    Text[] Texts(string path, int count) => Enumerable.Range(0, count).Select(i => Add<Text>(path + "/Price" + i)).ToArray();

    static string[] Read(Text[] texts) => texts.Select(t => t.text).ToArray();

    [Theory]
    [InlineData(typeof(ShopPrices1), "101_small 102_medium 103_large 104_xl 105_xxl 501_removeads")]
    [InlineData(typeof(ShopPrices2), "101_small 102_medium 103_large 104_xl 105_xxl 501_removeads")]
    [InlineData(typeof(ShopPrices3), "101_small 103_large 104_xl 105_xxl 106_extra 501_removeads")]
    [InlineData(typeof(ShopPrices4), "101_small 103_large 105_xxl 106_extra 107_super 501_removeads")]
    [InlineData(typeof(ShopPrices5), "101_small 102_medium 103_large 105_xxl 107_super 501_removeads")]
    public void GemShopShowsItsPacksPricesAndHidesBoughtAdRemoval(Type shop, string ids)
    {
        StartStore();
        // remove_ads is set before the panel is enabled, and both remove-ads objects are expected
        // hidden once it is.
        PlayerPrefs.SetInt("remove_ads", 5);
        GameObject panel = Make("Shop", false);
        // AddComponent<T> is generic, so it is invoked through reflection with the theory's type;
        // the panel is still inactive, so the fields below are set before the component is
        // enabled.
        Component prices = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(shop).Invoke(panel, null);
        Text[] texts = Texts("Shop", 6);
        shop.GetField("PriceText").SetValue(prices, texts);
        shop.GetField("removeAds").SetValue(prices, new[] { Make("Shop/RemoveAds") });
        shop.GetField("removeAdsButton").SetValue(prices, Make("Shop/RemoveAdsButton"));
        panel.SetActive(true);

        // Each variant fills its six texts with its own products in order, and in every data row
        // the last one is 501_removeads.
        Equal(ids.Split(' ').Select(id => "$" + id), Read(texts));
        False(Make("Shop/RemoveAds", null).activeSelf || Make("Shop/RemoveAdsButton", null).activeSelf);
    }

    [Fact]
    public void PanelsKeepTheirTextsUntilTheStoreIsReady()
    {
        RemovePrice remove = Add<RemovePrice>("Remove", false);
        remove.PriceText = Add<Text>("Remove/Price");
        remove.PriceText.text = "editor";
        Make("Remove");
        // The first enable comes before any Purchaser exists, so the text set in the editor is
        // left alone.
        Equal("editor", remove.PriceText.text);

        StartStore();
        Make("Remove", false);
        // After the store has started, disabling and enabling the panel again fills in the real
        // price.
        Make("Remove");
        Equal("$501_removeads", remove.PriceText.text);
    }

    [Theory]
    [InlineData(12, false, false)]
    [InlineData(13, false, true)]
    [InlineData(14, true, true)]
    public void OffersShowPriceAndPreDiscountPriceAndBoostersPastALevel(int level, bool bannerBoosters, bool offerBoosters)
    {
        // In the data, level 12 shows no boosters, 13 shows only the offer boosters and 14 shows
        // both.
        StartStore();
        PlayerPrefs.SetInt("lastOpenedLevel", level);
        ShopPricesBanners banners = Add<ShopPricesBanners>("Banners", false);
        banners.PriceText = Texts("Banners", 5);
        banners.DiscountPriceText = Texts("Banners/Discount", 5);
        banners.Boosters = new[] { Make("Banners/Booster") };
        StarterPrice starter = Add<StarterPrice>("Starter", false);
        SpecialPrice special = Add<SpecialPrice>("Special", false);
        ExclusivePrice exclusive = Add<ExclusivePrice>("Exclusive", false);
        starter.PriceText = Texts("Starter", 2);
        special.PriceText = Texts("Special", 2);
        exclusive.PriceText = Texts("Exclusive", 2);
        starter.Boosters = new[] { Make("Starter/Booster") };
        special.Boosters = new[] { Make("Special/Booster") };
        exclusive.Boosters = new[] { Make("Exclusive/Booster") };
        foreach (string panel in new[] { "Banners", "Starter", "Special", "Exclusive" }) Make(panel);

        Equal(new[] { "$0.99", "$2.99", "$6.99", "$14.99", "$0.39" }, Read(banners.PriceText));
        // Discount texts are a number followed by the currency code with no symbol, and a value
        // below one has no leading zero: ".98USD".
        Equal(new[] { "1.98USD", "4.98USD", "9.99USD", "19.99USD", ".98USD" }, Read(banners.DiscountPriceText));
        Equal(bannerBoosters, banners.Boosters[0].activeSelf);
        All(new[] { starter.Boosters[0], special.Boosters[0], exclusive.Boosters[0] }, b => Equal(offerBoosters, b.activeSelf));
        // Offer texts are still empty right after enable and hold their prices once 0.2 simulated
        // seconds have passed.
        Equal("", starter.PriceText[0].text);
        Host.Run(0.2f);
        Equal(new[] { "$1.99", "3.98USD" }, Read(starter.PriceText));
        Equal(new[] { "$6.99", "9.99USD" }, Read(special.PriceText));
        Equal(new[] { "$4.99", "9.98USD" }, Read(exclusive.PriceText));
    }

    /// <summary>
    /// Builds an inactive ShopConditions with five shop and five banner variants, the lives widgets
    /// and a restore button, plus an inactive RewardedAds button that tests reach by its path.
    /// </summary>
    ShopConditions Shop()
    {
        ShopConditions shop = Add<ShopConditions>("Canvas/GemsShop", false);
        shop.Shops = Enumerable.Range(0, 5).Select(i => Make("Canvas/GemsShop/Shop" + i, false)).ToArray();
        shop.Banners = Enumerable.Range(0, 5).Select(i => Make("Canvas/GemsShop/Banner" + i, false)).ToArray();
        shop.LifesUnlimited = Make("Canvas/LifesUnlimited");
        shop.LifesGemsShop = Make("Canvas/GemsShop/Lifes", false);
        shop.LifesGemsShopUnlimited = Make("Canvas/GemsShop/LifesUnlimited", false);
        shop.LifesTimer = Make("Canvas/LifesTimer");
        shop.RestoreButton = Make("Canvas/GemsShop/Restore");
        Make("Canvas/GemsShop/Image/RewardedAds", false);
        return shop;
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    public void ShopShowsTheBuyersVariantOnlyAndHidesEveryVariantOnClose(int buyer)
    {
        // Buyer values 0 to 4 pick one variant, while 5 matches no index, so every shop and banner
        // stays hidden.
        PlayerPrefs.SetInt("buyer", buyer);
        ShopConditions shop = Shop();
        Make("Canvas/GemsShop");
        False(shop.RestoreButton.activeSelf);
        Equal(Enumerable.Range(0, 5).Select(i => i == buyer), shop.Shops.Select(s => s.activeSelf));
        Equal(Enumerable.Range(0, 5).Select(i => i == buyer), shop.Banners.Select(b => b.activeSelf));
        Make("Canvas/GemsShop", false);
        // Closing hides every variant, including the one that was shown.
        All(shop.Shops.Concat(shop.Banners), s => False(s.activeSelf));
    }

    [Theory]
    [InlineData(0, 0)]
    [InlineData(0, 5)]
    [InlineData(1, 0)]
    [InlineData(1, 5)]
    public void ShopSwapsTheLivesWidgetsAndRestoresThemOnClose(int unlimited, int rewardLevels)
    {
        PlayerPrefs.SetInt("LifesUnlimited", unlimited);
        PlayerPrefs.SetInt("RewadLevels", rewardLevels);
        ShopConditions shop = Shop();
        Make("Canvas/GemsShop");
        Equal(unlimited == 0, shop.LifesGemsShop.activeSelf);
        Equal(unlimited == 1, shop.LifesGemsShopUnlimited.activeSelf);
        Equal(unlimited == 0, shop.LifesUnlimited.activeSelf);
        Equal(unlimited == 1, shop.LifesTimer.activeSelf);
        Make("Canvas/GemsShop", false);
        // On close, with reward levels at 0, both widgets end up on; otherwise each keeps the
        // state it had while the shop was open.
        Equal(unlimited == 0 || rewardLevels == 0, shop.LifesUnlimited.activeSelf);
        Equal(unlimited == 1 || rewardLevels == 0, shop.LifesTimer.activeSelf);
    }

    [Fact]
    public void RewardedAdsButtonShowsOnlyWithAVideoAndStartsIt()
    {
        Shop();
        Make("Canvas/GemsShop");
        GameObject button = Make("Canvas/GemsShop/Image/RewardedAds", null);
        False(button.activeSelf);
        Make("Canvas/GemsShop", false);
        // The button stays hidden until a rewarded video is loaded and the shop is reopened;
        // showing it uses the video, hides the button and sets RewardedVideoAwards to 2.
        AMRSDK.loadRewardedVideo();
        Make("Canvas/GemsShop");
        True(button.activeSelf);
        ShopConditions.Instance.ShowRewarded();
        False(button.activeSelf || AMRSDK.isRewardedVideoReady());
        Equal(2, PlayerPrefs.GetInt("RewardedVideoAwards"));
    }

    [Theory]
    [InlineData(0, "100", false)]
    [InlineData(1, "010", true)]
    [InlineData(2, "001", true)]
    [InlineData(3, "000", false)]
    public void PurchaseStatusShowsItsTextAndContinueForOneAndTwo(int status, string shown, bool continues)
    {
        PurchaseStatus purchase = Add<PurchaseStatus>("Status");
        purchase.StatusTextObject = Enumerable.Range(0, 3).Select(i => Make("Status/Text" + i)).ToArray();
        purchase.ContinueButton = Make("Status/Continue");
        // Statuses 0 to 2 show only the text at that index, 3 shows none, and the continue button
        // shows only for 1 and 2.
        purchase.OpenPurchaseStatus(status);
        Equal(shown, string.Concat(purchase.StatusTextObject.Select(t => t.activeSelf ? 1 : 0)));
        Equal(continues, purchase.ContinueButton.activeSelf);
    }
}
