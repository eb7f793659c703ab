/*
 * Checks the quest list, the score screen, in-app purchases, rewarded videos, banner timing and
 * the menu's exit actions against seeded PlayerPrefs values. The checks read labels, sliders and
 * shown objects, and the log lines found by Called, Count and Logged. PhoneSDK switches decide
 * whether a purchase is paid or a video is watched. Tick moves time forward for the timers that
 * the banner and reward checks depend on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>Quests, the score screen, the store, the videos, the banners and the menu's exits.</summary>
public class StoreTests
{
    static Quest Quests => Get<Quest>("Canvas/QuestList");

    /// <summary>
    /// Builds the path of one quest row: Row(3, "Task") gives "Canvas/QuestList/quest1 (3)/Task".
    /// </summary>
    static string Row(int panel, string part) => "Canvas/QuestList/quest1 (" + panel + ")/" + part;

    [Fact]
    public void QuestPanelsShowClaimProgressAndCompletedAndClaimingPaysMedals()
    {
        // With 3 kills and 3 headshots, two quests can be claimed, shown as "02". Row 3 asks for 6
        // kills, so 3 of 6 reads 50%.
        Start(("Total Enemies Kills In All Missions", 3), ("Total HeadShot", 3), ("TotalMedal", 5));
        Assert.Equal("02", Text("Canvas/MainMenu/TextTotalQuest"));
        Assert.True(Shown(Row(1, "Claim")));
        Assert.False(Shown(Row(1, "slider_percentage")));
        Assert.Equal(0, Get<Slider>(Row(1, "Claim/No")).value);
        Assert.Equal("+10", Text(Row(1, "Text_medal")));
        Assert.Equal(3, Get<Slider>(Row(2, "Claim/No")).value);
        Assert.True(Shown(Row(3, "slider_percentage")));
        Assert.Equal("50%", Text(Row(3, "Txt_percent")));
        Assert.Equal("击败 6 敌人", Text(Row(3, "Task")));

        // Claiming row 1 pays 10 medals (5 to 15), marks TaskCompleted0 and lowers the count to
        // "01". The quest's medal label shows 15 after 0.6 s.
        Menu.QuestTaskComplete(Go(Row(1, "Claim")));
        Assert.Equal(1, PlayerPrefs.GetInt("TaskCompleted0"));
        Assert.Equal(15, PlayerPrefs.GetInt("TotalMedal"));
        Assert.Equal("01", Text("Canvas/MainMenu/TextTotalQuest"));
        Tick(0.6f);
        Assert.Equal("15", Text("Canvas/Quest/TxtMedal"));
        Quests.resetQuest();
        Assert.Equal(3, Get<Slider>(Row(1, "Claim/No")).value);
        Assert.True(Shown(Row(100, "Completed")));
        Assert.True(Shown(Row(100, "GOOD")));
        Assert.False(Shown(Row(100, "Text_medal")));
    }

    [Fact]
    public void QuestProgressIsKeptOnceCompletedAndMissionProgressIsCapped()
    {
        // A completed quest keeps its stored percentage, -10 here, instead of having it
        // recomputed. Of the others, one is stored as 500, others are held at 100 or 50, and one
        // is never written.
        Start(("TaskCompleted0", 1), ("Temp_percentage =0", -10), ("Total Enemies Kills In All Missions", 30),
            ("Total Enemies Kill In Mission3", 9), ("Total Enemy In Mission 3", 4), ("Total Distance Shot", 25));
        Assert.Equal(-10, PlayerPrefs.GetInt("Temp_percentage =0"));
        Assert.Equal(500, PlayerPrefs.GetInt("Temp_percentage =10"));
        Assert.Equal(100, PlayerPrefs.GetInt("Temp_percentage =22"));
        Assert.Equal(50, PlayerPrefs.GetInt("Temp_percentage =9"));
        Assert.False(PlayerPrefs.HasKey("Temp_percentage =32"));
    }

    [Fact]
    public void ScoreScreenShowsTheTotalsAndTimeAsMinutesAndSeconds()
    {
        Start(("Total Enemies Kills In All Missions", 12), ("Total HeadShot", 4), ("TotalMedal", 7), ("TotalDoller", 900));
        // 3719.64 s is 61 whole minutes (3660 s) plus 59.64 s. The fraction is dropped, giving
        // "61:59".
        PlayerPrefs.SetFloat("Total Time Played", 3719.64f);
        Menu.MenuToScore();
        Assert.Equal("12", Text("Canvas/Score/TxtKill"));
        Assert.Equal("4", Text("Canvas/Score/TxtHeadshot"));
        Assert.Equal("7", Text("Canvas/Score/TxtMedal"));
        Assert.Equal("900", Text("Canvas/Score/TxtCash"));
        Assert.Equal("61:59", Text("Canvas/Score/TxtTotalTime"));
    }

    [Fact]
    public void PurchasesAreUnpaidAndCreditNothingUntilTheStorePays()
    {
        // Unless the next purchase is marked paid, each buy only logs an unpaid call for the
        // product picked by its amount, and credits nothing.
        Start();
        BuyProdectIAP iap = Get<BuyProdectIAP>("iaphandle");
        iap.BuyItemMedal(40);
        iap.BuyItemCash(1200);
        Assert.True(Called("pay medal_300 -> unpaid"));
        Assert.True(Called("pay cash_5000 -> unpaid"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalMedal"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalDoller"));

        // Paying is set for one purchase at a time: after it is used, BuyItemMedal(45) credits
        // nothing. An amount such as 520 credits cash even though BuyItemMedal is called.
        PhoneSDK.PayNextPurchaseForTest();
        iap.BuyItemMedal(97);
        Assert.Equal(1250, PlayerPrefs.GetInt("TotalMedal"));
        Assert.Equal("1250", Text("Canvas/Store/TxtMedal"));
        PhoneSDK.PayNextPurchaseForTest();
        iap.BuyItemMedal(520);
        Assert.Equal(2000, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal("2000", Text("Canvas/Store/TxtCash"));
        iap.BuyItemMedal(45);
        Assert.Equal(1250, PlayerPrefs.GetInt("TotalMedal"));
        iap.purchaseSucceededEvent("removeads");
        Assert.Equal(1, PlayerPrefs.GetInt("IsRemoveAds"));
    }

    [Fact]
    public void MenuVideosRewardAndCashAndMedalsWaitAMinute()
    {
        // The cash video pays 400. Asking again right away only shows the cooldown toast and adds
        // nothing.
        Start(("TotalGarnade", 1), ("TotalArmor", 5));
        UnityAdsExample ads = Get<UnityAdsExample>("MM_Manager");
        ads.ShowRewardedAd("Cash");
        Assert.Equal(400, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal("金币 + 400", Text("Canvas/RewardAdsPanel/RewardAds/RewardText"));
        Assert.True(Shown("Canvas/RewardAdsPanel/RewardAds/cash"));
        Assert.Equal("400", Text("Canvas/MainMenu/TxtCash"));
        ads.ShowRewardedAd("Cash");
        Assert.Equal(400, PlayerPrefs.GetInt("TotalDoller"));
        Assert.True(Called("toast 免费金币冷却时间1分钟,请稍后再来"));

        // Setting lastMedal 61 s in the past lets the medal video pay 100.
        PlayerPrefs.SetString("lastMedal", DateTime.Now.AddSeconds(-61).ToString());
        ads.ShowRewardedAd("Medal");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalMedal"));
        // The grenade and armour videos add 5 each (1 to 6 and 5 to 10), and the reward panel
        // shows only the icon of the latest item.
        ads.ShowRewardedAd("Grenade");
        ads.ShowRewardedAd("Armor");
        Assert.Equal(6, PlayerPrefs.GetInt("TotalGarnade"));
        Assert.Equal(10, PlayerPrefs.GetInt("TotalArmor"));
        Assert.True(Shown("Canvas/RewardAdsPanel/RewardAds/armor"));
        Assert.False(Shown("Canvas/RewardAdsPanel/RewardAds/grenade"));

        // When the video is not watched, nothing is paid, even though the medal wait is long over.
        // An unknown reward name changes nothing.
        PhoneSDK.VideoWatched = false;
        PlayerPrefs.SetString("lastMedal", DateTime.Now.AddMinutes(-5).ToString());
        ads.ShowRewardedAd("Medal");
        Assert.Equal(100, PlayerPrefs.GetInt("TotalMedal"));
        ads.ShowRewardedAd("Nothing");
        Assert.Equal(400, PlayerPrefs.GetInt("TotalDoller"));
    }

    [Fact]
    public void BannersOpenTheSlotsTheSdkAllowsAndComeBackAfterBeingClosed()
    {
        Start();
        // With these SDK answers, slot 02 opens after 1 s and again 5 s later, while slot 03 is
        // never called.
        PhoneSDK.SetAnswer(ADsID.OpenBanner_02, "3,5");
        PhoneSDK.SetAnswer(ADsID.OpenBanner_03, "2,5");
        Tick(1f);
        Assert.Equal(1, Count("call OpenBanner_02"));
        Assert.Equal(0, Count("call OpenBanner_03"));
        Assert.Equal(1, Count("query OpenBanner -> 0"));
        Tick(5f);
        Assert.Equal(2, Count("call OpenBanner_02"));

        // No banner opens while the shop is showing. Returning to the menu opens one again.
        Panels.MenuToShop();
        Tick(5f);
        Assert.Equal(2, Count("call OpenBanner_02"));
        Panels.ShopToMenu();
        Tick(5f);
        Assert.Equal(3, Count("call OpenBanner_02"));

        // After a closed banner, no new one opens for 50 s, and one opens by 61 s. Once it is also
        // reported kept closed, none opens within 61 s.
        Sdk.OnBannerClosed();
        Tick(50f);
        Assert.Equal(3, Count("call OpenBanner_02"));
        Tick(11f);
        Assert.Equal(4, Count("call OpenBanner_02"));

        Sdk.OnBannerClosed();
        Sdk.OnBannerKeptClosed();
        Tick(61f);
        Assert.Equal(4, Count("call OpenBanner_02"));
    }

    [Fact]
    public void ExitLinkAndShare()
    {
        Start();
        // Opening a link and sharing leave log lines, and exitGame sets the host's quit request.
        Menu.openurl("http://localhost/rate");
        Menu.ShareLink("come and play");
        Assert.True(Logged("Application.OpenURL: http://localhost/rate"));
        Assert.True(Logged("进入了分享"));
        Menu.exitGame();
        Assert.True(EngineHost.QuitRequested);
    }
}
