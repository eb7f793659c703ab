/*
 * Builds the main menu scene in code: it creates named objects, adds the menu scripts and fills
 * their inspector fields with objects, sprites and numbers. Build makes the SDK node, the manager
 * object carrying MM_manager, MM_Animation and Loading, and the canvas. It then passes these
 * shared references to four builders for level selection, the shop, the quests and the remaining
 * panels. The builders only wire fields, and a later builder can look up what an earlier one made,
 * so the order of calls in Build matters.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using SSAA;
using static SceneKit;

/// <summary>
/// Build index 0, the main menu: the objects, components and inspector values that its scripts
/// look up.
/// </summary>
public static class MenuScene
{
    /// <summary>
    /// Sets the length of the quest target and medal arrays, the number of quest rows and the top
    /// of each row's "No" slider.
    /// </summary>
    public const int QuestSlots = 100;

    public static void Build()
    {
        GameObject sdk = Node("UnityCallSDK");
        sdk.AddComponent<UnityCallSDK>();
        sdk.AddComponent<NewBannerStyle>();
        // Missions.Info adds its own AllMissionInfo node to this scene; the same instance feeds
        // Loading and the level selection.
        AllMissionInfo info = Missions.Info();

        GameObject manager = Node("MM_Manager");
        MM_manager mm = manager.AddComponent<MM_manager>();
        MM_Animation anim = manager.AddComponent<MM_Animation>();
        Loading loading = manager.AddComponent<Loading>();
        loading.info = info;

        GameObject canvasGo = UI("Canvas");
        Canvas canvas = canvasGo.AddComponent<Canvas>();
        anim.m_Canvas = canvas;
        // An inactive root that holds one model per gun. The shop's Weapon.Gun entries are created
        // under it, and AddCoins, the message and the replace dialog keep a reference to it.
        GameObject gunModal = Node("Gun_modal", null, false);

        // Main menu
        GameObject main = UI("MainMenu", canvasGo);
        // Each menu panel gets a GAui, which is assigned to the matching MM_Animation field; the
        // shop, quest, score, store and setting panels follow the same pattern.
        anim.MainMenu = main.AddComponent<GAui>();
        mm.OBMenu = new MM_manager.Menu { TxtCash = Text("TxtCash", main), TxtMedal = Text("TxtMedal", main), Gun_modal = gunModal };
        mm.TextTotalQuest = Text("TextTotalQuest", main);
        anim.Fire = UI("Fire", main);
        // One Exit_window object is shared by the manager and the animation script.
        mm.Exit_window = anim.Exit_window = UI("Exit_window", canvasGo, false);
        mm._loading = UI("Loading", canvasGo, false);
        mm.counting = Audio("Counting", manager);
        mm.sprt = Image("sprt", main);
        mm.ColorDark = new Color(0.3f, 0.3f, 0.3f);
        mm.ColorLowAlpha = new Color(1, 1, 1, 0.4f);

        // BuildShop must run before BuildOtherPanels, which finds the shop's NewSliderController
        // through the canvas.
        BuildLevelSelection(canvasGo, mm, anim, info);
        BuildShop(canvasGo, mm, anim, gunModal);
        BuildQuest(canvasGo, mm, anim);
        BuildOtherPanels(canvasGo, manager, mm, anim, gunModal);
    }

    static void BuildLevelSelection(GameObject canvasGo, MM_manager mm, MM_Animation anim, AllMissionInfo info)
    {
        GameObject panel = UI("LevelSelection", canvasGo, false);
        anim.LevelSelection = panel.AddComponent<GAui>();
        mm.changwanUI = UI("ChangwanGift", panel, false);
        mm.OBLevelselection = new MM_manager.LevelSelection
        {
            info = info,
            Star = Sprites("star0", "star1", "star2", "star3"),
            LevelSelectionO = Enumerable.Range(1, Missions.Count).Select(i =>
            {
                // One row per mission, Level1 to Level5. Only the row is stored; its LevelName,
                // TargetTask, Slider, Lock and Stars children are reached through it.
                GameObject level = UI("Level" + i, panel);
                Text("LevelName", level);
                Text("TargetTask", level);
                Slider("Slider", level);
                UI("Lock", level);
                Image("Stars", level);
                return level;
            }).ToArray(),
        };

        // The level pages and the car shop
        LevelSelection pages = canvasGo.AddComponent<LevelSelection>();
        GameObject pageBox = UI("LevelPages", panel);
        // Six page slots, LevelNo1 to LevelNo6, each with a matching LevelLock.
        pages.Text_levelno = Enumerable.Range(1, 6).Select(i => Text("LevelNo" + i, pageBox)).ToArray();
        pages.lock_ = Enumerable.Range(1, 6).Select(i => UI("LevelLock" + i, pageBox)).ToArray();
        pages.level_slider = Slider("PageSlider", pageBox);
        GameObject garage = UI("Garage", panel);
        // Six cars, Car0 to Car5. The name sprites and the price, power, speed and defence arrays
        // line up by the same index; car 3, for example, costs 1500 with power 60, speed 65 and
        // defence 60.
        pages.Cars = Children(garage, "Car0", "Car1", "Car2", "Car3", "Car4", "Car5");
        pages.car_name_img = Image("CarName", garage);
        pages.car_name_sprite = Sprites("carname0", "carname1", "carname2", "carname3", "carname4", "carname5");
        pages.car_price_img = Image("CarPrice", garage);
        // Seven price sprites: one per car plus "owned".
        pages.car_price_sprite = Sprites("carprice0", "carprice1", "carprice2", "carprice3", "carprice4", "carprice5", "owned");
        pages.car_price = new[] { 0, 500, 1000, 1500, 2000, 3000 };
        pages.btn_play_car = Image("BtnPlayCar", garage);
        pages.btn_play_car_img = Sprites("play", "play_locked");
        pages.btn_buy_car = Image("BtnBuyCar", garage);
        pages.btn_buy_car_img = Sprites("buy", "bought");
        pages.power = new[] { 20, 35, 50, 60, 75, 90 };
        pages.speed = new[] { 30, 40, 55, 65, 80, 95 };
        pages.defence = new[] { 25, 30, 45, 60, 70, 85 };
        // The stat sliders run from 0 to 100, which covers every value in the power, speed and
        // defence arrays.
        pages.sliderPower = Slider("Power", garage, 0, 100);
        pages.sliderspeed = Slider("Speed", garage, 0, 100);
        pages.sliderdefence = Slider("Defence", garage, 0, 100);
        pages.locks = UI("CarLock", garage, false);
        pages.Total_coins = Text("TotalCoins", garage);
        pages.toggle_sound = Toggle("SoundToggle", garage);
        // This lookup works because Build added the Canvas to canvasGo before calling this method.
        pages.m_Canvas = canvasGo.GetComponent<Canvas>();
    }

    static void BuildShop(GameObject canvasGo, MM_manager mm, MM_Animation anim, GameObject gunModal)
    {
        GameObject shop = UI("Shop", canvasGo, false);
        anim.Shop = shop.AddComponent<GAui>();
        anim.ShopCash = UI("ShopCash", shop).AddComponent<GAui>();
        anim.ShopMedal = UI("ShopMedal", shop).AddComponent<GAui>();
        // This order fixes the gun index used by every Weapon array, GunPanel and
        // MyGunPanel.gunID. Index 2, AWM, for example, has price 120, IsBuyedByDoller false, range
        // 90 and damage 95.
        string[] guns = { "M9", "MP5", "AWM", "AK47", "M4", "Shotgun" };

        var w = new MM_manager.Weapon
        {
            Gun = guns.Select(g => Node(g, gunModal, false)).ToArray(),
            GunName = guns,
            IsBuyedByDoller = new[] { true, true, false, true, false, false },
            GunPrice = new[] { 0, 800, 120, 1500, 150, 90 },
            range = new[] { 20, 35, 90, 50, 55, 15 },
            damage = new[] { 25, 30, 95, 55, 50, 70 },
            accuracy = new[] { 40, 45, 90, 50, 60, 20 },
            upgRange = new[] { 50, 65, 99, 80, 85, 45 },
            upgDamage = new[] { 55, 60, 99, 85, 80, 99 },
            upgAccuracy = new[] { 70, 75, 99, 80, 90, 50 },
            upgradePrice = new[] { 200, 400, 600, 800, 0 },
            OtherItemPrice = new[] { 20, 40, 60, 80, 0 },
            grenadePrice = 100,
            ArmorPrice = 150,
            Select_Pr_Sec = Sprite("selected"),
            UnSelect_Pr_Sec = Sprite("unselected"),
            BtnCheck = Sprite("check"),
            BtnUncheck = Sprite("uncheck"),
        };
        mm.OBWeapon = w;
        foreach (string field in new[] { "slRange", "slDamage", "slAccuracy", "slUpgRange", "slUpgDamage", "slUpgAccuracy", "slBRange", "slBDamage", "slBAccuracy", "slBUpgRange", "slBUpgDamage", "slBUpgAccuracy", "slBPlusRange", "slBPlusDamage", "slBPlusAccuracy" })
        {
            // GetField with no binding flags finds only public instance fields, so each of these
            // fifteen names must be a public field of MM_manager.Weapon. Each slider object is
            // named after its field.
            typeof(MM_manager.Weapon).GetField(field).SetValue(w, Slider(field, shop, 0, 100));
        }
        w.TxtTotalDaller = Text("TxtTotalDaller", shop);
        w.TxtTotalMedal = Text("TxtTotalMedal", shop);
        w.TxtTotalGarnade = Text("TxtTotalGarnade", shop);
        w.TxtTotalArmor = Text("TxtTotalArmor", shop);
        w.TxtGunName = Text("TxtGunName", shop);
        w.Buy = UI("Buy", shop);
        w.upgrade = UI("upgrade", shop);
        w.ItemUpgrade = UI("ItemUpgrade", shop, false);
        Text("price", w.ItemUpgrade);
        w.primary = Image("primary", shop).gameObject;
        w.secondary = Image("secondary", shop).gameObject;
        // Btnprimary and BtnSecodary are the same Image components created for primary and
        // secondary, fetched back from those objects.
        w.Btnprimary = w.primary.GetComponent<Image>();
        w.BtnSecodary = w.secondary.GetComponent<Image>();

        w.LOfMondy = UI("LOfMondy", shop, false);
        // The cash, medal, grenade and armor children are created under the dialog's Panel, each
        // with a _withoutnet counterpart.
        Hidden(UI("Panel", w.LOfMondy), "Cash", "Medal", "Grenade", "Armor", "Cash_withoutnet", "Medal_withoutnet", "Grenade_withoutnet", "Armor_withoutnet");
        w.SWantoBuyGun = UI("SWantoBuyGun", shop, false);
        Image ads = Image("ADS", UI("Panel", w.SWantoBuyGun));
        ads.gameObject.AddComponent<Button>();
        Image("icon", ads.gameObject);
        w.SWantoBuyOtherItem = UI("SWantoBuyOtherItem", shop, false);
        Hidden(UI("Panel", w.SWantoBuyOtherItem), "Grenade", "Armor", "Grenade_withoutnet", "Armor_withoutnet");
        w.SWantoUpgradeGun = UI("SWantoUpgradeGun", shop, false);
        w.SWantoUpgradeItem = UI("SWantoUpgradeItem", shop, false);
        Hidden(UI("Panel", w.SWantoUpgradeItem), "ADS", "ADS_withoutnet");
        w.SWantoUpgradeOtherItem = UI("SWantoUpgradeOtherItem", shop, false);
        w.txtCDollerBuy = Text("txtCDollerBuy", shop);
        w.TxtCMedalUpgrade = Text("TxtCMedalUpgrade", shop);
        w.CDoller = UI("CDoller", shop);
        w.CMedal = UI("CMedal", shop);
        // CUpdrage is the object that Hidden returns, with five children, Level0 to Level4.
        w.CUpdrage = Hidden(UI("CUpdrage", shop), "Level0", "Level1", "Level2", "Level3", "Level4");
        w.CTxtupgradePrice = Text("CTxtupgradePrice", shop);
        w.CSliders = UI("CSliders", shop);
        w.CGarnade = UI("CGarnade", shop);
        w.CArmor = UI("CArmor", shop);
        w.BtnOtherItem = UI("BtnOtherItem", shop);
        w.BtnGuns = UI("BtnGuns", shop);
        GameObject panels = UI("GunPanels", shop);
        // One panel per gun, named after it and in guns order, each with lock, primary and
        // secondary children and an inactive price label.
        w.GunPanel = guns.Select(g =>
        {
            GameObject p = UI(g, panels);
            Hidden(p, "lock", "primary", "secondary");
            Text("Text", UI("price", p, false));
            return p;
        }).ToArray();

        // Stats takes three groups of three values: damage, range and correct, each given as
        // start, step and max. For _M9 that means damage 20/4/100, range 25/5/100 and correct
        // 30/3/100.
        mm._M9 = Stats(20, 4, 100, 25, 5, 100, 30, 3, 100);
        mm._MP5 = Stats(30, 4, 100, 30, 4, 100, 35, 3, 100);
        mm._狙 = Stats(60, 3, 100, 70, 2, 100, 60, 2, 100);
        mm._AK47 = Stats(40, 4, 100, 45, 4, 100, 40, 3, 100);
        mm._M4 = Stats(38, 4, 100, 50, 3, 100, 50, 3, 100);
        mm._散弹 = Stats(70, 2, 100, 15, 2, 100, 20, 2, 100);
        mm._手雷 = Stats(80, 5, 100, 20, 2, 100, 10, 1, 100);

        // The new shop panel
        NewSliderController slider = shop.AddComponent<NewSliderController>();
        slider.mm_manager = mm;
        // The old title shares the Text instance already stored as Weapon.TxtGunName.
        slider.oldTitleText = w.TxtGunName;
        slider.newTitleText = Text("NewTitle", shop);
        slider._lv = Text("Lv", shop);
        slider.demageText = Text("DemageText", shop);
        slider.rangeText = Text("RangeText", shop);
        slider.correctText = Text("CorrectText", shop);
        slider.demageSlider = StatSlider("DemageSlider", shop);
        slider.rangeSlider = StatSlider("RangeSlider", shop);
        slider.correctSlider = StatSlider("CorrectSlider", shop);
        slider._bombSlider = StatSlider("BombSlider", shop);
        slider._bombText = Text("BombText", shop);
        slider.priceObj = UI("Price", shop);
        slider.GunPriceText = Text("GunPrice", slider.priceObj);
        slider.showPriceIcon = Image("PriceIcon", slider.priceObj);
        slider._medal = Sprite("medal");
        slider._money = Sprite("money");
        slider._garnadeImage = UI("GarnadeImage", shop, false);
        slider._select = Sprite("select");
        slider._unSelect = Sprite("unselect");
        slider._buyBtn = UI("BuyBtn", slider.priceObj);
        slider._upBtn = UI("UpBtn", slider.priceObj);
        slider._replaceBtn = UI("ReplaceBtn", slider.priceObj, false);
        slider._upLevelAdBtn = UI("UpLevelAdBtn", slider.priceObj, false);
        GameObject scroll = UI("WeaponScroll", shop);
        slider._weaponScroll = scroll.transform;
        // Scroll items are created in the order M9, MP5, AK47, Shotgun, M4, AWM. Each item is
        // named Item plus its id, and its MyGunPanel keeps the gun's index in guns, so hierarchy
        // order and gun index differ.
        int[] listOrder = { 0, 1, 3, 5, 4, 2 };
        foreach (int id in listOrder)
        {
            Image item = Image("Item" + id, scroll);
            MyGunPanel badge = item.gameObject.AddComponent<MyGunPanel>();
            badge.gunID = id;
            badge.primaryAngle = UI("PrimaryBadge", item.gameObject, false);
            badge.secondaryAngle = UI("SecondaryBadge", item.gameObject, false);
        }
        // The grenade entry comes last in the scroll and has no MyGunPanel.
        Image("ItemGrenade", scroll);

        GameObject light = UI("LightEffect", shop, false);
        NewLightEffect effect = light.AddComponent<NewLightEffect>();
        effect._newSliderCtr = slider;
        // The light image starts inactive and carries both a rotation tween and an alpha tween.
        effect._light = Image("Light", light, false).gameObject;
        Tween<XTweenRotation>(effect._light);
        Tween<XTweenAlpha>(effect._light);
        effect._font = Font("LevelUpFont", light);
        effect._font1 = Font("LevelUpFont1", light);
        effect._font2 = Font("LevelUpFont2", light);
        // The LEVEL UP texts are given a start position of (0, -50, 0) and an end position of (0,
        // 100, 0).
        effect._fontStartPos = new Vector3(0, -50, 0);
        effect._fontEndPos = new Vector3(0, 100, 0);
        slider._newLightEffect = effect;
    }

    static GameObject Font(string name, GameObject parent)
    {
        // Each font is an inactive Text reading "LEVEL UP", with a position tween and an alpha
        // tween.
        GameObject font = Text(name, parent, "LEVEL UP", false).gameObject;
        Tween<XTweenPosition>(font);
        Tween<XTweenAlpha>(font);
        return font;
    }

    static MM_manager.NewWeaponValue Stats(float d0, float d1, float d2, float r0, float r1, float r2, float c0, float c1, float c2)
    {
        return new MM_manager.NewWeaponValue
        {
            DemageStartNum = d0, DemageUpOneNum = d1, DemagePerMaxNum = d2,
            RangeStartNum = r0, RangeUpOneNum = r1, RangePerMaxNum = r2,
            CorrectStartNum = c0, CorrectUpOneNum = c1, CorrectPerMaxNum = c2,
        };
    }

    static void BuildQuest(GameObject canvasGo, MM_manager mm, MM_Animation anim)
    {
        GameObject panel = UI("Quest", canvasGo, false);
        anim.Quest = panel.AddComponent<GAui>();
        anim.QuestMedal = UI("QuestMedal", panel).AddComponent<GAui>();
        mm.OBQuest = new MM_manager.Quest
        {
            TxtCash = Text("TxtCash", panel),
            TxtMedal = Text("TxtMedal", panel),
            TxtGarnade = Text("TxtGarnade", panel),
            TxtArmor = Text("TxtArmor", panel),
        };

        // The quest list works while the menu is open, so its counts are ready at the start.
        GameObject list = UI("QuestList", canvasGo);
        Quest quest = list.AddComponent<Quest>();
        quest.TextTotalQuest = mm.TextTotalQuest;
        // Targets come from QuestTarget, so slot i's target depends on its tier and on i % 10.
        quest.Target = Enumerable.Range(0, QuestSlots).Select(i => QuestTarget(i)).ToArray();
        // The medal reward rises by 5 every ten slots: slots 0 to 9 give 10, slots 10 to 19 give
        // 15, and slots 90 to 99 give 55.
        quest.medal = Enumerable.Range(0, QuestSlots).Select(i => 10 + 5 * (i / 10)).ToArray();
        for (int i = 1; i <= QuestSlots; i++)
        {
            // Rows are named "quest1 (1)" to "quest1 (100)"; their numbering starts at 1, while
            // the Target and medal arrays start at 0.
            GameObject row = UI("quest1 (" + i + ")", list);
            Slider("slider_percentage", row, 0, 100);
            Text("Txt_percent", row);
            UI("Completed", row, false);
            UI("GOOD", row, false);
            Text("Text_medal", row);
            GameObject claim = UI("Claim", row, false);
            Slider("No", claim, 0, QuestSlots);
            // Each row's Claim object holds two sliders: No runs from 0 to QuestSlots and Price
            // from 0 to 1000.
            Slider("Price", claim, 0, 1000);
            Text("Task", row);
        }
    }

    /// <summary>Each tier asks more: kills, minutes, headshots, weapon kills, metres.</summary>
    static int QuestTarget(int slot)
    {
        // Tier is 1 for slots 0 to 9, 2 for slots 10 to 19, and so on. Slot 21 gives tier 3 and a
        // target of 5 × 3 = 15, slot 39 gives 50 × 4 = 200, and slot 0 gives 3.
        int tier = slot / 10 + 1;
        switch (slot % 10)
        {
            case 1: return 5 * tier;
            case 9: return 50 * tier;
            default: return 3 * tier;
        }
    }

    static void BuildOtherPanels(GameObject canvasGo, GameObject manager, MM_manager mm, MM_Animation anim, GameObject gunModal)
    {
        GameObject score = UI("Score", canvasGo, false);
        anim.Score = score.AddComponent<GAui>();
        mm.OBScore = new MM_manager.Score
        {
            TxtKill = Text("TxtKill", score),
            TxtHeadshot = Text("TxtHeadshot", score),
            TxtTotalTime = Text("TxtTotalTime", score),
            TxtMedal = Text("TxtMedal", score),
            TxtCash = Text("TxtCash", score),
        };

        GameObject store = UI("Store", canvasGo, false);
        anim.Store = store.AddComponent<GAui>();
        mm.OBStore = new MM_manager.Store { TxtCash = Text("TxtCash", store), TxtMedal = Text("TxtMedal", store) };
        // The IAP handler sits on its own root node and writes to the same two Text instances as
        // the store panel.
        BuyProdectIAP iap = Node("iaphandle").AddComponent<BuyProdectIAP>();
        iap.TxtDoller = mm.OBStore.TxtCash;
        iap.TxtMedal = mm.OBStore.TxtMedal;

        GameObject setting = UI("Setting", canvasGo, false);
        anim.Setting = setting.AddComponent<GAui>();
        MM_Setting settings = manager.AddComponent<MM_Setting>();
        settings.sound = Toggle("Sound", setting);
        settings.music = Toggle("Music", setting);
        settings.quality = Toggle("Quality", setting);
        settings.auto_shoot = Toggle("AutoShoot", setting);
        // Sensitivity runs from 0.1 to 2.
        settings.sensitivity = Slider("Sensitivity", setting, 0.1f, 2f);
        GameObject sounds = Node("Sounds");
        settings.OBSound = sounds.transform;
        // Only the background music source is stored; Click and Fire are plain AudioSource
        // children of Sounds.
        settings.bbmusic = Audio("BackgroundMusic", sounds);
        Audio("Click", sounds);
        Audio("Fire", sounds);

        mm.OBTutorial = new MM_manager.Tutorial { Menu = UI("TutorialMenu", canvasGo, false), shop = UI("TutorialShop", canvasGo, false) };

        UnityAdsExample ads = manager.AddComponent<UnityAdsExample>();
        ads.RewardAds_panal = UI("RewardAdsPanel", canvasGo, false);
        ads.RewardAds = UI("RewardAds", ads.RewardAds_panal, false);
        Text("RewardText", ads.RewardAds);
        // One child per reward kind under the reward panel.
        Children(ads.RewardAds, "grenade", "armor", "medal", "cash");

        GameObject wheel = UI("Whell", canvasGo, false);
        NewWhellCtr whell = wheel.AddComponent<NewWhellCtr>();

        GameObject addCoins = UI("AddCoins", canvasGo, false);
        AddCoinsController coins = addCoins.AddComponent<AddCoinsController>();
        coins.money = Sprite("money_title");
        coins.medal = Sprite("medal_title");
        coins.titleImage = Image("Title", addCoins);
        coins.message = Text("Message", addCoins);
        // Tween returns the component it added, so the scale tween can be stored directly.
        coins._scale = Tween<XTweenScale>(addCoins);
        coins.allGuns = gunModal;
        coins.mm_manager = mm;
        coins.mm_animation = anim;
        coins._newWhellCtr = whell;
        // The manager keeps back-references to the coins and message controllers that also point
        // at it.
        mm._addCoinsController = coins;

        GameObject message = UI("Message", canvasGo, false);
        NewMessage newMessage = message.AddComponent<NewMessage>();
        newMessage.showMessage = Text("Text", message);
        newMessage._title = Image("Title", message);
        newMessage._allTitle = Sprites("buy_success", "buy_failed", "level_up", "notice");
        newMessage._scale = Tween<XTweenScale>(message);
        newMessage.allGuns = gunModal;
        mm._newMessage = newMessage;

        GameObject replace = UI("Replace", canvasGo, false);
        NewReplaceController replacer = replace.AddComponent<NewReplaceController>();
        replacer._scale = Tween<XTweenScale>(replace);
        replacer.name1 = Text("Name1", replace);
        replacer.name2 = Text("Name2", replace);
        replacer._image1 = Image("Image1", replace);
        replacer._image2 = Image("Image2", replace);
        replacer._allGuns = Sprites("gun_M9", "gun_MP5", "gun_AWM", "gun_AK47", "gun_M4", "gun_Shotgun", "gun_empty");
        replacer.allGuns = gunModal;
        // Takes the first NewSliderController under the canvas, counting inactive objects. That is
        // the one BuildShop put on the shop, so this relies on BuildShop having run first.
        replacer.sliderCtr = canvasGo.GetComponentsInChildren<NewSliderController>(true)[0];
    }
}
