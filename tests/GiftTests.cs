/*
 * Checks the gift screens and their helpers against the PlayerPrefs progress keys they read.
 * RewardGifts lays out five chests and five gifts by the stage in RG_number, BigGiftBar lights
 * segments by countDaily, rewardname names the stage's game, and RewardPool hands out a row of its
 * reward table. Gifts builds the ten items at a marker position of (5, 5, 0) so a test can tell
 * which ones RewardGifts moved. The tests then activate the component to trigger the layout.
 */
using System.Linq;
using Lean;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Xunit.Assert;

public class GiftTests : GameTest
{
    GameObject[] chests, gifts;

    RewardGifts Gifts(string name)
    {
        var component = Add<RewardGifts>(name, false);
        // The Text sits at ChestN/etiket/Text, so parent.parent climbs back to the chest itself.
        chests = Enumerable.Range(0, 5).Select(i => Add<Text>(name + "/Chest" + i + "/etiket/Text").transform.parent.parent.gameObject).ToArray();
        gifts = Enumerable.Range(0, 5).Select(i => Add<Text>(name + "/Gift" + i + "/Text").transform.parent.gameObject).ToArray();
        foreach (GameObject item in chests.Concat(gifts)) item.AddComponent<RectTransform>().localPosition = new Vector3(5, 5, 0);
        component.rewardgift1 = chests;
        component.rewardgift2 = gifts;
        return component;
    }

    static string Label(GameObject item, string path) => item.transform.Find(path).GetComponent<Text>().text;

    [Theory]
    [InlineData(1, 1, 4, "24 saat", null)]
    [InlineData(3, 1, 3, "12 saat", "x1")]
    [InlineData(5, 1, 3, "10 saat", "x2")]
    [InlineData(7, 1, 2, "10 saat", "x1")]
    [InlineData(9, 1, 2, "4 saat", "x2")]
    [InlineData(11, 1, 3, "10 saat", "x1")]
    [InlineData(13, 1, 3, "6 saat", "x2")]
    [InlineData(15, 1, 4, "12 saat", null)]
    [InlineData(17, 1, 4, "10 saat", null)]
    [InlineData(19, 1, 3, "8 saat", "x2")]
    [InlineData(21, 1, 4, "10 saat", null)]
    [InlineData(23, 1, 4, "8 saat", null)]
    [InlineData(25, 1, 2, "6 saat", "x3")]
    [InlineData(27, 1, 4, "10 saat", null)]
    [InlineData(29, 1, 2, "8 saat", "x3")]
    [InlineData(31, 2, 3, "x2", "x3")]
    public void GiftMenuShowsTheStagesChestAndGiftWithTheirLabels(int stage, int chest, int gift, string timer, string count)
    {
        // Timer labels are localized: with these translations the stage 1 chest reads "24 saat"
        // rather than "24 hrs".
        LeanLocalization.CurrentLanguage = "Turkish";
        foreach (int hours in new[] { 4, 6, 8, 10, 12, 24 })
            LeanLocalization.AddTranslation("Turkish", hours + " hrs", hours + " saat");
        PlayerPrefs.SetInt("RG_number", stage);
        Gifts("RewardMenuGift").gameObject.SetActive(true);

        // Exactly one chest and one gift are shown: chest 1 on every odd stage except 31, which
        // shows chest 2.
        Equal(Enumerable.Range(0, 5).Select(i => i == chest), chests.Select(c => c.activeSelf));
        Equal(Enumerable.Range(0, 5).Select(i => i == gift), gifts.Select(g => g.activeSelf));
        Equal(timer, Label(chests[chest], "etiket/Text"));
        // With gift 4 the chest is centred at x 0, and gift 4's place and label go unchecked.
        // Otherwise the chest sits left at -127 and the gift right at 115.
        Equal(new Vector3(gift == 4 ? 0 : -127, -104, 0), chests[chest].transform.localPosition);
        if (gift == 4) return;
        Equal(new Vector3(115, -104, 0), gifts[gift].transform.localPosition);
        Equal(count, Label(gifts[gift], "Text"));
    }

    [Fact]
    public void OtherGiftViewsSitHigherAndAreResetOnDisable()
    {
        PlayerPrefs.SetInt("RG_number", 3);
        Gifts("RewardGift").gameObject.SetActive(true);
        // RewardGift, unlike RewardMenuGift, places the pair at y -22 instead of -104.
        // Deactivating it puts the first four chests back at (0, -100, 0).
        Equal(new Vector3(-127, -22, 0), chests[1].transform.localPosition);
        Equal(new Vector3(115, -22, 0), gifts[3].transform.localPosition);

        Make("RewardGift", false);
        All(chests.Take(4), c => Equal(new Vector3(0, -100, 0), c.transform.localPosition));
    }

    [Fact]
    public void EvenStageChangesNothing()
    {
        PlayerPrefs.SetInt("RG_number", 4);
        Gifts("RewardMenuGift").gameObject.SetActive(true);
        // An even stage leaves every item active at its marker position.
        All(chests.Concat(gifts), item => True(item.activeSelf && item.transform.localPosition == new Vector3(5, 5, 0)));
    }

    [Fact]
    public void BigGiftBarLightsOneSegmentPerDailyCountAndResetsPastFive()
    {
        var bar = Add<BigGiftBar>("Bar");
        bar.barCount = Enumerable.Range(0, 5).Select(i => Make("Bar/Segment" + i, false)).ToArray();
        PlayerPrefs.SetInt("countDaily", 3);
        Host.Frame();
        Equal(new[] { true, true, true, false, false }, bar.barCount.Select(s => s.activeSelf));
        // Six is past the five segments, so the bar resets countDaily to 0.
        PlayerPrefs.SetInt("countDaily", 6);
        Host.Frame();
        Equal(0, PlayerPrefs.GetInt("countDaily"));
    }

    [Fact]
    public void RewardNameShowsTheGameNumberOfTheStage()
    {
        PlayerPrefs.SetInt("RG_number", 5);
        Text text = Add<Text>("Name");
        text.gameObject.AddComponent<rewardname>();
        Host.Frame();
        Equal("Game 3", text.text);
    }

    [Fact]
    public void RewardPoolGivesACopyOfOneRow()
    {
        // The result must equal one of the 15 four-column rows, and writing into it must leave
        // that row unchanged, so the pool is expected to return a copy.
        int[] reward = RewardPool.generateReward();
        int row = Enumerable.Range(0, 15).First(r => Enumerable.Range(0, 4).All(c => RewardPool.Rewards[r, c] == reward[c]));
        reward[0] = -1;
        NotEqual(-1, RewardPool.Rewards[row, 0]);
    }
}
