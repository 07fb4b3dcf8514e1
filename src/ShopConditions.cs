/*
 * Sets up the shop panel each time it opens and tears it down when it closes. The saved "buyer"
 * value picks one of the shop and banner pairs. The "LifesUnlimited" flag picks which lives panel
 * shows inside the shop. The rewarded-ad button follows the ad SDK's readiness. OnDisable hides
 * every shop and banner, so the next OnEnable starts with only the chosen pair active, and it
 * restores the lives widgets that OnEnable hid.
 */
using UnityEngine;
using UnityEngine.UI;
using AMR;




public class ShopConditions : MonoBehaviour
{
    public static ShopConditions Instance;
    public GameObject[] Shops;
    public GameObject[] Banners;
    public bool oneTimePlay;
    public GameObject LifesUnlimited;
    public GameObject LifesGemsShop;
    public GameObject LifesGemsShopUnlimited;
    public GameObject LifesTimer;
    public GameObject RestoreButton;


    void Awake()
    {
        // The first instance to run claims the static reference; later instances never replace it.
        if (Instance == null)
        {
            Instance = this;
        }
        RestoreButton.gameObject.SetActive(false);
    }
    void Start()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    void OnEnable()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        // Values 0 to 4 activate the shop and banner at that index, so both arrays need at least
        // five entries. A missing key reads as 0, and any other value activates neither.
        switch (PlayerPrefs.GetInt("buyer"))
        {
            case 0:
                Shops[0].gameObject.SetActive(true);
                Banners[0].gameObject.SetActive(true);
                break;
            case 1:
                Shops[1].gameObject.SetActive(true);
                Banners[1].gameObject.SetActive(true);
                break;
            case 2:
                Shops[2].gameObject.SetActive(true);
                Banners[2].gameObject.SetActive(true);
                break;
            case 3:
                Shops[3].gameObject.SetActive(true);
                Banners[3].gameObject.SetActive(true);
                break;
            case 4:
                Shops[4].gameObject.SetActive(true);
                Banners[4].gameObject.SetActive(true);
                break;
        }
        oneTimePlay = true;

        // With unlimited lives, the gems shop shows the unlimited panel and hides LifesUnlimited
        // while open; otherwise it hides LifesTimer, which OnDisable brings back.
        if (PlayerPrefs.GetInt("LifesUnlimited") == 1)
        {
            LifesUnlimited.gameObject.SetActive(false);
            LifesGemsShop.gameObject.SetActive(false);
            LifesGemsShopUnlimited.gameObject.SetActive(true);
        }
        else
        {
            LifesGemsShop.gameObject.SetActive(true);
            LifesGemsShopUnlimited.gameObject.SetActive(false);
            LifesTimer.gameObject.SetActive(false);
        }

        if (AMRSDK.isRewardedVideoReady())
        {
            // GameObject.Find sees only active objects, so if Canvas or any child in this path is
            // missing, the chain throws a NullReferenceException.
            GameObject.Find("Canvas").transform.Find("GemsShop").transform.Find("Image").transform.Find("RewardedAds").gameObject.SetActive(true);
        }
        else
        {
            GameObject.Find("Canvas").transform.Find("GemsShop").transform.Find("Image").transform.Find("RewardedAds").gameObject.SetActive(false);
        }
        
    }
    void OnDisable()
    {
        // The lives widgets come back only while "RewadLevels" reads 0; otherwise they stay hidden
        // after the shop closes.
        if (PlayerPrefs.GetInt("RewadLevels") == 0)
        {
            if (PlayerPrefs.GetInt("LifesUnlimited") == 1)
            {
                LifesUnlimited.gameObject.SetActive(true);
            }
            else
            {
                LifesTimer.gameObject.SetActive(true);
            }
        }
        foreach (GameObject shop in Shops)
        {
            shop.SetActive(false);
        }
        foreach (GameObject banner in Banners)
        {
            banner.SetActive(false);
        }
    }
    public void ShowRewarded()
    {
        if (AMRSDK.isRewardedVideoReady())
        {
            AMRSDK.showRewardedVideo();
            GameObject.Find("Canvas").transform.Find("GemsShop").transform.Find("Image").transform.Find("RewardedAds").gameObject.SetActive(false);
            // Hides the button and stores 2 under "RewardedVideoAwards" right after the show call;
            // nothing happens if no video is ready.
            PlayerPrefs.SetInt("RewardedVideoAwards", 2);
        }
    }
}
