/*
 * Drives the weapon shop through the Menu and Panels calls a player would trigger, advancing time
 * with Tick, then checks the PlayerPrefs entries, the shown or hidden UI objects, their texts and
 * sprites, and the progress lines counted by Called and Count. Each test begins from the key-value
 * pairs passed to Start, so every price is read from a balance that changes. Examples are a drop
 * from 2000 to 500, or a medal total that cannot cover a price. OpenShop runs the same
 * menu-to-shop steps in every test, and later checks depend on it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>The weapon shop, its panels, the add-coins prompt and the wheel.</summary>
public class ShopTests
{
    /// <summary>
    /// Opens the weapon panel, switches from the main menu to the shop and waits a tenth of a
    /// second, so the shop's refresh has run before a test reads its state.
    /// </summary>
    static void OpenShop()
    {
        Menu.Open_Waapon();
        Panels.MenuToShop();
        // Without this short wait, the tests that read prices, badges or sprites right after
        // opening would see the state from before the refresh.
        Tick(0.1f);
    }

    [Fact]
    public void WeaponShopBuysEquipsAndUpgradesAGunForCash()
    {
        // 2000 cash is enough for the gun in slot 3, so the purchase goes through. The balance
        // drops to 500, which gives a price of 1500.
        Start(("TotalDoller", 2000));
        OpenShop();
        Menu.SelectGun(3);
        Assert.True(Shown("Gun_modal/AK47"));
        Assert.False(Shown("Gun_modal/M9"));
        Menu.Buy_Gun();
        Assert.True(Shown("Canvas/Shop/SWantoBuyGun"));
        Menu.YesBuyGun();
        Assert.Equal(500, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsGunBuyed3"));
        Assert.False(Go("Canvas/Shop/GunPanels/AK47/lock").activeSelf);
        // The cash label catches up over time, so 0.6 s must pass before it reads 500 and the
        // counting sound has stopped.
        Tick(0.6f);
        Assert.Equal("500", Text("Canvas/Shop/TxtTotalDaller"));
        Assert.False(Get<AudioSource>("MM_Manager/Counting").isPlaying);

        // Primary and Secandary hold the same gun only one at a time: choosing one slot resets the
        // other to 0.
        Menu.Primary();
        Assert.Equal(3, PlayerPrefs.GetInt("Primary"));
        Assert.Equal(0, PlayerPrefs.GetInt("Secandary"));
        Menu.Secondary();
        Assert.Equal(3, PlayerPrefs.GetInt("Secandary"));
        Assert.Equal(0, PlayerPrefs.GetInt("Primary"));

        // The upgrade costs 200 (500 to 300), and the next price shown is 400.
        Menu.WeaponUpgrade(1);
        Assert.True(Shown("Canvas/Shop/SWantoUpgradeGun"));
        Menu.YesUpdrage(1);
        Assert.Equal(1, PlayerPrefs.GetInt("upgrade3"));
        Assert.Equal(300, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal("400", Text("Canvas/Shop/CTxtupgradePrice"));
        // With no medals in this test, asking for the level-2 upgrade opens the medal-shortfall
        // panel.
        Menu.WeaponUpgrade(2);
        Assert.True(Shown("Canvas/Shop/LOfMondy/Panel/Medal"));
        Menu.BWeapon();
        Assert.Equal(50, Get<Slider>("Canvas/Shop/slRange").value);
    }

    [Fact]
    public void GrenadeAndArmourArePromptedBoughtAndUpgraded()
    {
        // Armour costs 150 cash (400 to 250), and its upgrade costs 20 medals (100 to 80), after
        // which the next upgrade is priced 40.
        Start(("TotalDoller", 400), ("TotalMedal", 100));
        OpenShop();
        Menu.openOtherItem("armor");
        Menu.Buy_OtherItem();
        Assert.True(Shown("Canvas/Shop/SWantoBuyOtherItem/Panel/Armor"));
        Menu.YesBuyOtherItem();
        Assert.Equal(1, PlayerPrefs.GetInt("TotalArmor"));
        Assert.Equal(250, PlayerPrefs.GetInt("TotalDoller"));
        Menu.ItemUpgrade();
        Assert.True(Shown("Canvas/Shop/SWantoUpgradeItem/Panel/ADS"));
        Menu.YesUpgradeItem();
        Assert.Equal(1, PlayerPrefs.GetInt("upgradearmor"));
        Assert.Equal(80, PlayerPrefs.GetInt("TotalMedal"));
        Assert.Equal("40", Text("Canvas/Shop/ItemUpgrade/price"));

        Menu.openOtherItem("grenade");
        Assert.Equal("手榴弹", Text("Canvas/Shop/TxtGunName"));
        Menu.Buy_OtherItem();
        Assert.True(Shown("Canvas/Shop/SWantoBuyOtherItem/Panel/Grenade"));
        Assert.False(Shown("Canvas/Shop/SWantoBuyOtherItem/Panel/Armor"));
        // The grenade purchase takes another 100 cash (250 to 150), as the main menu's cash label
        // confirms once ResetDoler has refreshed the texts.
        Menu.YesBuyOtherItem();
        Menu.NewGetOneGrenade();
        Assert.Equal(2, PlayerPrefs.GetInt("TotalGarnade"));
        Menu.ResetDoler();
        Assert.Equal("2", Text("Canvas/Shop/TxtTotalGarnade"));
        Assert.Equal("150", Text("Canvas/MainMenu/TxtCash"));
        // Reopening the weapon panel keeps the same grenade and armour counts, so the counters are
        // read back from storage and not reset.
        Menu.Open_Waapon();
        Assert.Equal("2", Text("Canvas/Shop/TxtTotalGarnade"));
        Assert.Equal("1", Text("Canvas/Shop/TxtTotalArmor"));
    }

    [Fact]
    public void ShopTutorialAndLeavingForTheMenuOrTheStore()
    {
        Start(("TotalDoller", 300), ("TotalMedal", 300));
        OpenShop();
        // Running both tutorial steps costs 100 cash and 100 medals together (300 to 200 each).
        Menu.Tutorial_Gun1();
        Menu.Tutorial_Gun2();
        Assert.Equal(200, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal(200, PlayerPrefs.GetInt("TotalMedal"));
        Menu.MenutoShop();
        Assert.True(Shown("Gun_modal"));
        Menu.ShoptoMenu();
        Panels.ShopToMenu();
        Assert.False(Shown("Gun_modal"));
        Assert.Equal("200", Text("Canvas/MainMenu/TxtCash"));
        OpenShop();
        // RewardMedal is set only after the shop is opened, and entering the store adds it to the
        // medal label: 200 + 50 shows as 250.
        PlayerPrefs.SetInt("RewardMedal", 50);
        Menu.ShoptoStores();
        Assert.Equal("250", Text("Canvas/Store/TxtMedal"));
        Assert.Equal("200", Text("Canvas/Store/TxtCash"));
    }

    [Fact]
    public void ShortOfCashOrOfflineOpensTheRightPrompt()
    {
        // 100 cash and 10 medals cover none of the prices below, so each action opens the
        // shortfall panel. Only one child panel is shown at a time.
        Start(("TotalDoller", 100), ("TotalMedal", 10));
        OpenShop();
        Menu.SelectGun(1);
        Menu.Buy_Gun();
        Assert.True(Shown("Canvas/Shop/LOfMondy/Panel/Cash"));
        Menu.SelectGun(2);
        Menu.WeaponUpgrade(2);
        Assert.True(Shown("Canvas/Shop/LOfMondy/Panel/Medal"));
        Assert.False(Shown("Canvas/Shop/LOfMondy/Panel/Cash"));
        Menu.openOtherItem("armor");
        Menu.Buy_OtherItem();
        Assert.True(Shown("Canvas/Shop/LOfMondy/Panel/Armor"));

        // Once the network is unreachable, the same shortfalls open the _withoutnet variants
        // instead.
        EngineHost.SetInternetReachability(NetworkReachability.NotReachable);
        Menu.ItemUpgrade();
        Assert.True(Shown("Canvas/Shop/LOfMondy/Panel/Medal_withoutnet"));
        Menu.SelectGun(1);
        Menu.WeaponUpgrade(1);
        Assert.True(Shown("Canvas/Shop/LOfMondy/Panel/Cash_withoutnet"));
        Assert.False(Shown("Canvas/Shop/LOfMondy/Panel/Medal_withoutnet"));
        // Even with enough cash while offline, the buy prompt shows its ADS button dimmed to
        // Menu.ColorDark and with the button disabled.
        PlayerPrefs.SetInt("TotalDoller", 900);
        Menu.Buy_Gun();
        Assert.Equal(Menu.ColorDark, Get<Image>("Canvas/Shop/SWantoBuyGun/Panel/ADS").color);
        Assert.False(Get<Button>("Canvas/Shop/SWantoBuyGun/Panel/ADS").enabled);
    }

    [Fact]
    public void ShopPanelRefreshesOnTheSelectedWeapon()
    {
        // With nothing selected yet, the shop shows gun 0: level 1, a 300 money price, the select
        // sprite and the primary badge.
        Start(("TotalMedal", 200));
        OpenShop();
        Assert.Equal("强化等级             1", Text("Canvas/Shop/Lv"));
        Assert.Equal("300", Text("Canvas/Shop/Price/GunPrice"));
        Assert.Equal("money", Sprite("Canvas/Shop/Price/PriceIcon"));
        Assert.Equal("select", Sprite("Canvas/Shop/WeaponScroll/Item0"));
        Assert.True(Shown("Canvas/Shop/WeaponScroll/Item0/PrimaryBadge"));

        Menu.SelectGun(2);
        // One short tick lets the panel refresh after the selection changes. Gun 2 is then priced
        // 120 in medals, with a damage text of 60.
        Tick(0.02f);
        Assert.Equal("120", Text("Canvas/Shop/Price/GunPrice"));
        Assert.Equal("medal", Sprite("Canvas/Shop/Price/PriceIcon"));
        Assert.True(Shown("Canvas/Shop/Price/BuyBtn"));
        Assert.Equal("select", Sprite("Canvas/Shop/WeaponScroll/Item2"));
        Assert.Equal("unselect", Sprite("Canvas/Shop/WeaponScroll/Item0"));
        Assert.Equal("60", Text("Canvas/Shop/DemageText"));

        // Selecting the grenade swaps the damage slider for the bomb slider, set to 0.2, and shows
        // a price of 1000.
        Menu.openOtherItem("grenade");
        Tick(0.02f);
        Assert.True(Shown("Canvas/Shop/BombSlider"));
        Assert.False(Shown("Canvas/Shop/DemageSlider"));
        Assert.Equal(0.2f, Get<Slider>("Canvas/Shop/BombSlider").value);
        Assert.Equal("1000", Text("Canvas/Shop/Price/GunPrice"));
        Assert.True(Shown("Canvas/Shop/GarnadeImage"));
    }

    [Fact]
    public void BuyGunEventSpendsMedalsEquipsTheFirstAsSecondaryAndShowsTheMessage()
    {
        // With 300 medals, gun 2 costs 120 (300 to 180). Being the first gun bought here, it is
        // put in the Secandary slot.
        Start(("TotalMedal", 300));
        OpenShop();
        Menu.SelectGun(2);
        Tick(0.02f);
        Get<NewSliderController>("Canvas/Shop").BuyGunEvent();
        Assert.Equal(180, PlayerPrefs.GetInt("TotalMedal"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsGunBuyed2"));
        Assert.Equal(2, PlayerPrefs.GetInt("Secandary"));
        Assert.True(Shown("Canvas/Message"));
        Assert.Equal("恭喜您获得AWM", Text("Canvas/Message/Text"));
        Assert.False(Shown("Gun_modal"));
        Assert.True(Shown("Canvas/Shop/WeaponScroll/Item2/SecondaryBadge"));
        Assert.True(Called("progress Shop_2_success_buy_gun_num [4] []"));

        // Gun 5 costs 90 (180 to 90), and the Secandary slot keeps gun 2 rather than taking the
        // newer purchase.
        Menu.SelectGun(5);
        Tick(0.02f);
        Get<NewSliderController>("Canvas/Shop").BuyGunEvent();
        Assert.Equal(90, PlayerPrefs.GetInt("TotalMedal"));
        Assert.Equal(2, PlayerPrefs.GetInt("Secandary"));
        // Only 90 medals remain, so gun 4 is not bought. The add-coins panel opens with the medal
        // title.
        Menu.SelectGun(4);
        Tick(0.02f);
        Get<NewSliderController>("Canvas/Shop").BuyGunEvent();
        Assert.Equal(0, PlayerPrefs.GetInt("IsGunBuyed4"));
        Assert.True(Shown("Canvas/AddCoins"));
        Assert.Equal("medal_title", Sprite("Canvas/AddCoins/Title"));
    }

    [Fact]
    public void UpLevelPaysThePriceTableAndPlaysTheLightEffect()
    {
        // Gun 0 starts at level 1. Going to level 2 costs 300 (1000 to 700), and the next price
        // becomes 500.
        Start(("TotalDoller", 1000));
        OpenShop();
        NewSliderController shop = Get<NewSliderController>("Canvas/Shop");
        Tick(0.5f);
        shop.UpLevelBtnEvent();
        Assert.Equal(2, PlayerPrefs.GetInt("NewGunUplv0"));
        Assert.Equal(700, PlayerPrefs.GetInt("TotalDoller"));
        Assert.Equal("500", Text("Canvas/Shop/Price/GunPrice"));
        Assert.True(Called("progress Up_1_success_upgrade_num [6] []"));
        Assert.True(Called("progress Up_2_upgrade_handgun_num [2] []"));
        Assert.True(Shown("Canvas/Shop/LightEffect"));
        // A second call 0.4 s after the first changes nothing. One made 0.3 s later, 0.7 s after
        // the first, goes through.
        Tick(0.4f);
        shop.UpLevelBtnEvent();
        Assert.Equal(2, PlayerPrefs.GetInt("NewGunUplv0"));
        Tick(0.3f);
        shop.UpLevelBtnEvent();
        // Level 3 costs the 500 shown (700 to 200), and the ad upgrade button appears at this
        // level.
        Assert.Equal(3, PlayerPrefs.GetInt("NewGunUplv0"));
        Assert.Equal(200, PlayerPrefs.GetInt("TotalDoller"));
        Assert.True(Shown("Canvas/Shop/Price/UpLevelAdBtn"));
        // The light effect is hidden again 3 s later, and the damage slider has moved to about
        // 0.28.
        Tick(3f);
        Assert.False(Shown("Canvas/Shop/LightEffect"));
        Assert.Equal("强化等级             3", Text("Canvas/Shop/Lv"));
        Assert.Equal(0.28f, Get<Slider>("Canvas/Shop/DemageSlider").value, 3);

        // 200 cash cannot pay the next level, so the level stays at 3 and the add-coins panel
        // opens with the money title.
        Tick(0.7f);
        shop.UpLevelBtnEvent();
        Assert.Equal(3, PlayerPrefs.GetInt("NewGunUplv0"));
        Assert.True(Shown("Canvas/AddCoins"));
        Assert.Equal("money_title", Sprite("Canvas/AddCoins/Title"));
    }

    [Fact]
    public void UpLevelStopsAtTheCapsOfGunsAndGrenade()
    {
        // Gun 0 at level 20 is treated as maxed here: its price block is hidden and the upgrade
        // only shows a message, leaving the cash untouched.
        Start(("TotalDoller", 99999), ("NewGunUplv0", 20), ("NewGarnadeUplv30", 4));
        OpenShop();
        Assert.False(Shown("Canvas/Shop/Price"));
        Assert.Equal("强化等级       已满级", Text("Canvas/Shop/Lv"));
        NewSliderController shop = Get<NewSliderController>("Canvas/Shop");
        Tick(0.5f);
        shop.UpLevelBtnEvent();
        Assert.Equal("此武器已达到满级", Text("Canvas/Message/Text"));
        Assert.Equal(99999, PlayerPrefs.GetInt("TotalDoller"));

        // The grenade at level 4 still shows a price. Going to level 5 costs 2500, and the call
        // after that only shows the max-level message.
        Menu.openOtherItem("grenade");
        Tick(0.7f);
        Assert.True(Shown("Canvas/Shop/Price"));
        shop.UpLevelBtnEvent();
        Assert.Equal(5, PlayerPrefs.GetInt("NewGarnadeUplv30"));
        Assert.Equal(99999 - 2500, PlayerPrefs.GetInt("TotalDoller"));
        Assert.True(Called("progress Up_3_upgrade_boom_num [5] []"));
        Tick(0.7f);
        shop.UpLevelBtnEvent();
        Assert.Equal("手雷已达到满级", Text("Canvas/Message/Text"));
        Assert.Equal(5, PlayerPrefs.GetInt("NewGarnadeUplv30"));
    }

    [Fact]
    public void UpgradingAcrossALineLevelFlipsTheAdLine()
    {
        // Gun 1 at level 3 shows the ad upgrade button. Upgrading to 4 sets isFirstUpADs1 to -1
        // and hides the button, and going to 5 shows it again.
        Start(("TotalDoller", 99999), ("NewGunUplv1", 3), ("IsGunBuyed1", 1));
        OpenShop();
        Menu.SelectGun(1);
        Tick(0.5f);
        Assert.True(Shown("Canvas/Shop/Price/UpLevelAdBtn"));
        Get<NewSliderController>("Canvas/Shop").UpLevelBtnEvent();
        Assert.Equal(-1, PlayerPrefs.GetInt("isFirstUpADs1"));
        Assert.False(Shown("Canvas/Shop/Price/UpLevelAdBtn"));
        Tick(0.7f);
        Get<NewSliderController>("Canvas/Shop").UpLevelBtnEvent();
        Assert.Equal(5, PlayerPrefs.GetInt("NewGunUplv1"));
        Assert.True(Shown("Canvas/Shop/Price/UpLevelAdBtn"));
        // The grenade never shows the ad upgrade button, whatever its level.
        Menu.openOtherItem("grenade");
        Tick(0.02f);
        Assert.False(Shown("Canvas/Shop/Price/UpLevelAdBtn"));
    }

    [Fact]
    public void AdUpLevelGivesThreeLevelsForAWatchedVideoAndFlipsTheLineOtherwise()
    {
        // With a watched video, the ad upgrade raises gun 0 by three levels (3 to 6). It reports
        // levels 3 and 6 and never reports 7, and clears Sdk.isUpLevelSend.
        Start(("NewGunUplv0", 3));
        OpenShop();
        NewSliderController shop = Get<NewSliderController>("Canvas/Shop");
        shop.ADsUpLevelBtnEvent();
        Assert.Equal(6, PlayerPrefs.GetInt("NewGunUplv0"));
        Assert.False(Sdk.isUpLevelSend);
        Assert.True(Called("progress Up_2_try_upgrade_handgun_num [3] []"));
        Assert.True(Called("progress Up_2_success_upgrade_handgun_num [6] []"));
        Assert.True(Called("progress Up_2_upgrade_handgun_num [6] []"));
        Assert.False(Called("progress Up_2_upgrade_handgun_num [7] []"));
        Assert.True(Shown("Canvas/Shop/LightEffect"));

        // Once a video goes unwatched, the level stays at 6. isFirstUpADs0 becomes -1,
        // Sdk.isFirstUpADs is cleared and the ad button is hidden.
        PhoneSDK.VideoWatched = false;
        shop.ADsUpLevelBtnEvent();
        Assert.Equal(6, PlayerPrefs.GetInt("NewGunUplv0"));
        Assert.Equal(-1, PlayerPrefs.GetInt("isFirstUpADs0"));
        Assert.False(Sdk.isFirstUpADs);
        Assert.False(Shown("Canvas/Shop/Price/UpLevelAdBtn"));
        // Across the last two calls only one unwatched video request is counted. The call made
        // with isUpLevelSend set adds none.
        Sdk.isUpLevelSend = true;
        shop.ADsUpLevelBtnEvent();
        Assert.Equal(1, Count("video Up3Level -> not watched"));
    }

    [Fact]
    public void ReplacePanelShowsTheSlotsAndMessagesShowTheirTitle()
    {
        // The replace panel names the primary slot (gun 0 by default) and the Secandary slot (gun
        // 4). Gun_modal stays hidden while the panel is open.
        Start(("IsGunBuyed4", 1), ("Secandary", 4));
        OpenShop();
        NewReplaceController replace = Get<NewReplaceController>("Canvas/Replace");
        replace.OpenReplace();
        Assert.Equal("M9", Text("Canvas/Replace/Name1"));
        Assert.Equal("M4", Text("Canvas/Replace/Name2"));
        Assert.False(Shown("Gun_modal"));
        // A Secandary value of -1 shows the Error name and the gun_empty sprite once the panel has
        // refreshed.
        PlayerPrefs.SetInt("Secandary", -1);
        replace.ReplaceFinishBtnEvent();
        Tick(0.1f);
        Assert.Equal("Error", Text("Canvas/Replace/Name2"));
        Assert.Equal("gun_empty", Sprite("Canvas/Replace/Image2"));
        Menu.SelectGun(4);
        Tick(0.02f);
        Assert.True(Shown("Canvas/Shop/Price/ReplaceBtn"));
        replace.CloseReplaceBtn();
        Assert.False(Shown("Canvas/Shop/Price/ReplaceBtn"));
        PlayerPrefs.SetInt("Primary", 4);
        replace.CloseUIRefreshUI();
        Assert.True(Shown("Canvas/Shop/WeaponScroll/Item4/PrimaryBadge"));
        // Deactivating the replace panel shows Gun_modal again.
        replace.gameObject.SetActive(false);
        Assert.True(Shown("Gun_modal"));

        Get<NewMessage>("Canvas/Message").ShowMessage("升级成功", ShowMessageType.LevelUp);
        Assert.Equal("level_up", Sprite("Canvas/Message/Title"));
        Assert.Equal("升级成功", Text("Canvas/Message/Text"));
        // The message grows back to full scale within 0.4 s.
        Tick(0.4f);
        Assert.Equal(Vector3.one, Go("Canvas/Message").transform.localScale);
    }

    [Fact]
    public void AddCoinsLeadsToTheWheelAndTheWheelAndShopEntriesReportOnce()
    {
        // Opening add-coins with false uses the medal title and sends the wheel the LackMedal
        // type, reported with 4. Opening it with true reports 3 instead.
        Start();
        Menu.AddMoneyBtnEvent(false);
        Assert.True(Shown("Canvas/AddCoins"));
        Assert.Equal("medal_title", Sprite("Canvas/AddCoins/Title"));
        Get<AddCoinsController>("Canvas/AddCoins").Go2GetBtnEvent();
        Assert.True(Shown("Canvas/Whell"));
        Assert.False(Shown("Canvas/AddCoins"));
        Assert.Equal(Go2WhellType.LackMedal, Sdk._go2WhellType);
        Assert.True(Called("progress Whell_1_InputWhell [4] []"));
        Menu.AddMoneyBtnEvent(true);
        Get<AddCoinsController>("Canvas/AddCoins").Go2GetBtnEvent();
        Assert.True(Called("progress Whell_1_InputWhell [3] []"));
        Get<AddCoinsController>("Canvas/AddCoins").AddBtnGo2Whell();
        Assert.True(Shown("Canvas/MainMenu"));

        // Across these four wheel entries, InputWhell with 0 and TotalInput are each counted once,
        // while InputTime with 0 is counted for each main-button press. The type left set is the
        // last one, MedalAdd.
        Menu.WhellMainBtnEvent();
        Menu.WhellMainBtnEvent();
        Menu.DataMoneyAddBtnEvent();
        Menu.DataMedalAddBtnEvent();
        Assert.Equal(Go2WhellType.MedalAdd, Sdk._go2WhellType);
        Assert.Equal(1, Count("progress Whell_1_InputWhell [0] []"));
        Assert.Equal(1, Count("progress Whell_1_TotalInput [] []"));
        Assert.Equal(2, Count("progress Whell_1_InputTime [0] []"));
        // Across the six try-turn sends, TryWatchAD with 4 and TryWatchADTotal are counted once,
        // while TryWatchTime with 4 is counted for both lack-medal sends.
        Menu.SendTryTurnTableMain();
        Menu.SendTryTurnTableAddMoney();
        Menu.SendTryTurnTableAddMedal();
        Menu.SendTryTurnTableLackMoney();
        Menu.SendTryTurnTableLackMedal();
        Menu.SendTryTurnTableLackMedal();
        Assert.Equal(1, Count("progress Whell_1_TryWatchAD [4] []"));
        Assert.Equal(1, Count("progress Whell_1_TryWatchADTotal [] []"));
        Assert.Equal(2, Count("progress Whell_1_TryWatchTime [4] []"));
        // The first-store report is sent only the first time the shop is opened.
        Menu.SendDataOpenShop();
        Menu.SendDataOpenShop();
        Assert.Equal(1, Count("progress Shop_1_First_store_num [1] []"));
    }
}
