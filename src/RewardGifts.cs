/*
 * Shows the gift pair for the current reward stage each time the object is enabled. OnEnable reads
 * the PlayerPrefs key RG_number and calls OpenChestGift, which leaves one entry of each array
 * active among the first five. It then places the chosen entries and, on the object named
 * RewardMenuGift, fills their labels. OnDisable moves the first four rewardgift1 entries back to
 * (0, -100, 0), so the next enable starts from a known position. Both arrays are set in the
 * Inspector and share their indices with the case table below, and RG_number values not listed
 * there leave the gifts as they were.
 */
using UnityEngine.UI;
using Lean;
using UnityEngine;

public class RewardGifts : MonoBehaviour
{
    /// <summary>
    /// Gift objects whose label sits under a child path etiket/Text. Indices 0 to 4 are touched by
    /// OpenChestGift, and the cases place index 1 or 2.
    /// </summary>
    public GameObject[] rewardgift1;
    /// <summary>
    /// Second set of gift objects, labelled through a direct Text child. Each case activates index
    /// 2, 3 or 4, but only 2 and 3 are ever moved or labelled.
    /// </summary>
    public GameObject[] rewardgift2;

    /// <summary>
    /// Runs on every enable, so the layout follows whatever RG_number holds at that moment.
    /// PlayerPrefs.GetInt returns 0 for a missing key, which falls to the default case and changes
    /// nothing.
    /// </summary>
    private void OnEnable()
    {
        // Only odd values 1 to 31 are handled. Cases differ in which pair OpenChestGift activates,
        // whether one or two gifts are placed, and the label text. Y is -104 on the object named
        // RewardMenuGift and -22 on any other host, so the same component serves two screens.
        switch (PlayerPrefs.GetInt("RG_number"))
        {
            // Single-gift layout: rewardgift1[1] is centred at x 0. rewardgift2[4] is activated
            // but neither moved nor labelled here, and the same holds for cases 15, 17, 21, 23 and
            // 27.
            case 1:
                OpenChestGift(1, 4);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0, -104, 0);
                    // The label text goes through LeanLocalization with the English phrase as key.
                    // Transform.Find returns null if the etiket or Text child is missing, and the
                    // chained call then throws.
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("24 hrs");
                }
                else
                {
                    // On the other host only the position changes, and labels keep whatever text
                    // they already had.
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0, -22, 0);
                }
                break;
            // Two-gift layout: rewardgift1[1] sits on the left at x -127 and rewardgift2[3] on the
            // right at x 115. Cases 5, 11, 13 and 19 use the same pair and positions and differ
            // only in the two label texts.
            case 3:
                OpenChestGift(1, 3);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -104, 0);
                    rewardgift2[3].GetComponent<RectTransform>().localPosition = new Vector3(115, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("12 hrs");
                    // Count labels such as x1 are written as plain strings, not looked up through
                    // LeanLocalization.
                    rewardgift2[3].transform.Find("Text").GetComponent<Text>().text = "x1";

                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -22, 0);
                    rewardgift2[3].GetComponent<RectTransform>().localPosition = new Vector3(115, -22, 0);
                }
                break;
            case 5:
                OpenChestGift(1, 3);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -104, 0);
                    rewardgift2[3].GetComponent<RectTransform>().localPosition = new Vector3(115, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("10 hrs");
                    rewardgift2[3].transform.Find("Text").GetComponent<Text>().text = "x2";

                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -22, 0);
                    rewardgift2[3].GetComponent<RectTransform>().localPosition = new Vector3(115, -22, 0);
                }
                break;
            // Same two-gift layout, but with rewardgift2[2] on the right. Cases 9, 25 and 29 share
            // it, with different duration and count texts.
            case 7:
                OpenChestGift(1, 2);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -104, 0);
                    rewardgift2[2].GetComponent<RectTransform>().localPosition = new Vector3(115, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("10 hrs");
                    rewardgift2[2].transform.Find("Text").GetComponent<Text>().text = "x1";

                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -22, 0);
                    rewardgift2[2].GetComponent<RectTransform>().localPosition = new Vector3(115, -22, 0);
                }
                break;
            case 9:
                OpenChestGift(1, 2);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -104, 0);
                    rewardgift2[2].GetComponent<RectTransform>().localPosition = new Vector3(115, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("4 hrs");
                    rewardgift2[2].transform.Find("Text").GetComponent<Text>().text = "x2";

                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -22, 0);
                    rewardgift2[2].GetComponent<RectTransform>().localPosition = new Vector3(115, -22, 0);
                }
                break;
            case 11:
                OpenChestGift(1, 3);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -104, 0);
                    rewardgift2[3].GetComponent<RectTransform>().localPosition = new Vector3(115, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("10 hrs");
                    rewardgift2[3].transform.Find("Text").GetComponent<Text>().text = "x1";

                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -22, 0);
                    rewardgift2[3].GetComponent<RectTransform>().localPosition = new Vector3(115, -22, 0);
                }
                break;
            case 13:
                OpenChestGift(1, 3);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -104, 0);
                    rewardgift2[3].GetComponent<RectTransform>().localPosition = new Vector3(115, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("6 hrs");
                    rewardgift2[3].transform.Find("Text").GetComponent<Text>().text = "x2";

                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -22, 0);
                    rewardgift2[3].GetComponent<RectTransform>().localPosition = new Vector3(115, -22, 0);
                }
                break;
            case 15:
                OpenChestGift(1, 4);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("12 hrs");
                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0, -22, 0);
                }
                break;
            case 17:
                OpenChestGift(1, 4);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("10 hrs");
                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0, -22, 0);
                }
                break;
            case 19:
                OpenChestGift(1, 3);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -104, 0);
                    rewardgift2[3].GetComponent<RectTransform>().localPosition = new Vector3(115, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("8 hrs");
                    rewardgift2[3].transform.Find("Text").GetComponent<Text>().text = "x2";

                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -22, 0);
                    rewardgift2[3].GetComponent<RectTransform>().localPosition = new Vector3(115, -22, 0);
                }
                break;
            case 21:
                OpenChestGift(1, 4);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("10 hrs");
                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0, -22, 0);
                }
                break;
            case 23:
                OpenChestGift(1, 4);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("8 hrs");
                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0, -22, 0);
                }
                break;
            case 25:
                OpenChestGift(1, 2);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -104, 0);
                    rewardgift2[2].GetComponent<RectTransform>().localPosition = new Vector3(115, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("6 hrs");
                    rewardgift2[2].transform.Find("Text").GetComponent<Text>().text = "x3";

                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -22, 0);
                    rewardgift2[2].GetComponent<RectTransform>().localPosition = new Vector3(115, -22, 0);
                }
                break;
            case 27:
                OpenChestGift(1, 4);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("10 hrs");
                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0, -22, 0);
                }
                break;
            case 29:
                OpenChestGift(1, 2);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -104, 0);
                    rewardgift2[2].GetComponent<RectTransform>().localPosition = new Vector3(115, -104, 0);
                    rewardgift1[1].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = LeanLocalization.GetTranslationText("8 hrs");
                    rewardgift2[2].transform.Find("Text").GetComponent<Text>().text = "x3";

                }
                else
                {
                    rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(-127, -22, 0);
                    rewardgift2[2].GetComponent<RectTransform>().localPosition = new Vector3(115, -22, 0);
                }
                break;
            // The only case that shows rewardgift1[2] instead of rewardgift1[1]. Its etiket label
            // gets a plain count rather than a translated duration.
            case 31:
                OpenChestGift(2, 3);
                if (gameObject.name == "RewardMenuGift")
                {
                    rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(-127, -104, 0);
                    rewardgift2[3].GetComponent<RectTransform>().localPosition = new Vector3(115, -104, 0);
                    rewardgift1[2].gameObject.transform.Find("etiket").transform.Find("Text").GetComponent<Text>().text = "x2";
                    rewardgift2[3].transform.Find("Text").GetComponent<Text>().text = "x3";

                }
                else
                {
                    rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(-127, -22, 0);
                    rewardgift2[3].GetComponent<RectTransform>().localPosition = new Vector3(115, -22, 0);
                }
                break;
            // Even, zero, negative or larger values do nothing, so the gifts keep the active state
            // and positions from the last enable or from the OnDisable reset.
            default:
                break;
        }
    }
    /// <summary>
    /// Hides the first five entries of both arrays, then shows one from each. Example:
    /// OpenChestGift(1, 3) leaves rewardgift1[1] and rewardgift2[3] active. Both arrays need at
    /// least five elements or the loop throws IndexOutOfRangeException, and both indices must be
    /// within their array.
    /// </summary>
    public void OpenChestGift(int openreward1, int openreward2) 
    {
        for (int i = 0; i < 5; i++)
        {
            rewardgift1[i].gameObject.SetActive(false);
            rewardgift2[i].gameObject.SetActive(false);
        }
        // Activation has to come after the loop, otherwise the loop would hide the chosen entries
        // again.
        rewardgift1[openreward1].gameObject.SetActive(true);
        rewardgift2[openreward2].gameObject.SetActive(true);
    }
    /// <summary>
    /// Resets rewardgift1 entries 0 to 3 to (0, -100, 0). rewardgift1[4] and all of rewardgift2
    /// keep the positions OnEnable gave them, and active states are left unchanged.
    /// </summary>
    private void OnDisable()
    {
        rewardgift1[0].GetComponent<RectTransform>().localPosition = new Vector3(0, -100, 0);
        rewardgift1[1].GetComponent<RectTransform>().localPosition = new Vector3(0, -100, 0);
        rewardgift1[2].GetComponent<RectTransform>().localPosition = new Vector3(0, -100, 0);
        rewardgift1[3].GetComponent<RectTransform>().localPosition = new Vector3(0, -100, 0);
    }
    private void Update()
    {
        
    }

}
