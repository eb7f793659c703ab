/*
 * Runs the main-menu scene: the level list, the weapon shop with buying, upgrading and
 * primary/secondary choice, grenade and armour purchases, the score and quest panels, and one-time
 * analytics reports through the UnityCallSDK singleton. Start loads saved totals from PlayerPrefs
 * into the static PlayerPref fields, which the rest of the class reads and writes and then saves
 * back under the same keys. Open_Waapon fills the per-panel arrays, CurrentGun and
 * CurrentUpgradeGun_Level, and SelectGun, Primary, Secondary and the purchase confirmations rely
 * on it having run first. Each purchase takes two steps: a check method opens either a confirm
 * popup or the lack-of-funds panel, then a Yes method charges the cost, saves and refreshes the
 * UI. Balance labels count from old to new values through animation_number, which drives iTween
 * callbacks back into this class.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;

/// <summary>
/// 场景MainMenu上的管理类，该管理类只单单跟MainMenu上的UI交互有关跟游戏内容无关，游戏内容管理在GM_manager中
/// 负责MainMenu的数据Menu,Mission,Wepean,QUEST,Score,STORE
/// </summary>
public class MM_manager : MonoBehaviour
{
    [Header("畅玩礼包")]
    public GameObject changwanUI;

    /// <summary>
    /// Groups of Inspector references, one serializable holder class per menu panel; the nested
    /// classes hold references only and have no behaviour of their own.
    /// </summary>
    [Header("Menu")]
    public Menu OBMenu;

    [Header("Mission")]
    public LevelSelection OBLevelselection;

    [Header("Weapon")]
    public Weapon OBWeapon;


    [Header("QUEST")]    
    public Quest OBQuest;


    [Header("SCORE")]    
    public Score OBScore;

    [Header("STORE")]
    public Store OBStore;

    [Header("Turorial")]
    public Tutorial OBTutorial;
    /// <summary>
    /// Bonus stats computed by WeaponUpgrade(1) as per-level step times current upgrade level. They
    /// are kept here until YesUpdrage writes them under PlusRange/PlusDamage/PlusAccuracy plus the
    /// gun index, so the confirm step uses whatever the last WeaponUpgrade call computed.
    /// </summary>
    int plus_range;
    int plus_demage;
    int plus_accuracy;
    /// <summary>
    /// Set in Start from the same keys as PlayerPref.TotalArmor and PlayerPref.TotalGrenade; the
    /// shop labels show the PlayerPref values, not these copies.
    /// </summary>
    static int TotalArmor = 0;
    static int TotalGrenade = 0;
    /// <summary>
    ///用于选择武器菜单的枪支
    /// 
    /// </summary> 
    public static int Gun_Num;  
    /// <summary>
    /// Set by Open_Waapon, where it ends holding the owned state of the last gun in its loop, and
    /// by SelectGun, where it holds the owned state of the selected gun.
    /// </summary>
    bool IsGunBuyed;


    /// <summary>
    /// The gun model currently shown in the shop. SelectGun hides it before showing the next gun,
    /// so only one model is active at a time.
    /// </summary>
    GameObject CurrentGun;
    /// <summary>
    /// The CUpdrage level indicator that is active now. Every switch hides this one before
    /// activating the next and storing it here.
    /// </summary>
    GameObject CurrentUpgradeGun_Level;

    /// <summary>
    /// One entry per GunPanel, indexed by gun number and rebuilt on every Open_Waapon call from the
    /// panel children named lock, primary, secondary and price.
    /// </summary>
    GameObject[] WLock;
    GameObject[] WPrimary;
    GameObject[] WSeconary;
    GameObject[] WPrice;
    GameObject[] WTextPrice;

   //New RandomQuest Data Prefect
    string otheritem = ""; 
    /// <summary>
    /// Shows the remaining quest count, which QuestTaskComplete decrements and writes as two
    /// digits.
    /// </summary>
    public Text TextTotalQuest;
    /// <summary>
    /// Started by animation_number and stopped by stopsound when the tween completes.
    /// </summary>
    public AudioSource counting;
    //物品商店相关

    public GameObject Exit_window;
    /// <summary>
    /// Either "grenade" or "armor", set by openOtherItem or NewGetOneGrenade; Buy_OtherItem and
    /// YesBuyOtherItem choose their branch from it.
    /// </summary>
    string otheritemtype;

    /// <summary>
    /// Used by Buy_Gun when the device is offline: ColorDark greys the ADS button and ColorLowAlpha
    /// tints its icon.
    /// </summary>
    public Color ColorDark;
    public Color ColorLowAlpha;

    GameObject Turotial_primary_gun1;
    GameObject Turotial_wseconady_gun1;

    GameObject Turotial_primary_gun2;
    GameObject Turotial_wseconady_gun2;

    /// <summary>
    /// Assigned in Open_Waapon to the lock and price objects of gun panels 0 and 1.
    /// </summary>
    GameObject Tutorial_Lock_gun1;
    GameObject Tutorial_Lock_gun2;

    GameObject Tutorial_price_gun1;
    GameObject Tutorial_price_gun2;

    public Image sprt;

    /// <summary>
    /// Set by openOtherItem and appended to "upgrade" to form the saved upgrade-level key of an
    /// item, for example "upgradegrenade".
    /// </summary>
    string itemtype;

    public string GameName = "Sniper Shooter";//自定义ofdx字符串，收藏和分享时候用
    /// <summary>
    /// Shown while the SDK Loading call in NewPlayFunc runs. It may be left unassigned, because
    /// both uses check for null.
    /// </summary>
    public GameObject _loading;//加载条
    #region New武器数据
    [Header("M9数据")]
    public NewWeaponValue _M9;

    [Header("MP5数据")]
    public NewWeaponValue _MP5;

    [Header("AK47数据")]
    public NewWeaponValue _AK47;

    [Header("M4数据")]
    public NewWeaponValue _M4;

    [Header("散弹数据")]
    public NewWeaponValue _散弹;

    [Header("狙数据")]
    public NewWeaponValue _狙;

    [Header("手雷")]
    public NewWeaponValue _手雷;
    /// <summary>
    /// Serializable so that each weapon field above gets its own editable group of start, per-level
    /// and maximum values in the Inspector.
    /// </summary>
    [System.Serializable]
    public class NewWeaponValue
    {
        public float DemageStartNum;//武器伤害起始值
        public float DemageUpOneNum;//武器伤害每升一级增加值
        public float DemagePerMaxNum; //武器伤害升级每次增加的最大百分比,4次总和增加这么多

        public float RangeStartNum;//武器射程起始值
        public float RangeUpOneNum;//武器射程每升一级增加值
        public float RangePerMaxNum; //武器射程升级每次增加的最大百分比,4次总和增加这么多

        public float CorrectStartNum; //修正射程升级最大百分比,4次总和增加这么多
        public float CorrectUpOneNum; //修正射程升级最大百分比,4次总和增加这么多
        public float CorrectPerMaxNum; //修正射程升级最大百分比,4次总和增加这么多
    }
    #endregion

    /// <summary>
    /// Opened by AddMoneyBtnEvent with a flag that selects cash or the other currency.
    /// </summary>
    public AddCoinsController _addCoinsController;
    public NewMessage _newMessage;

    #region Otheritem_struct
    /// <summary>
    /// LevelSelectionO holds one button per level; each button needs children named LevelName,
    /// TargetTask, Slider, Lock and Stars. info.MissionName and info.MissionTask are indexed by the
    /// same level index, so they need at least as many entries. Star is indexed by the saved star
    /// count, with Star[0] used for locked levels.
    /// </summary>
    [System.Serializable]
    public class LevelSelection
    {
        public GameObject[] LevelSelectionO;
        public Slider[] LoadingSlder;
        public Sprite[] Star;
        public AllMissionInfo info;
    }
    /// <summary>
    /// Most arrays here are parallel and indexed by gun number (0 to 5): Gun, GunPanel, range,
    /// damage, accuracy, the upg arrays, GunName, IsBuyedByDoller and GunPrice. upgradePrice,
    /// OtherItemPrice and CUpdrage are indexed by upgrade level instead.
    /// </summary>
    [System.Serializable]
    public class Weapon
    {
        public GameObject[] Gun;        
        public Slider slRange;
        public Slider slDamage;
        public Slider slAccuracy;
        public Slider slUpgRange;
        public Slider slUpgDamage;
        public Slider slUpgAccuracy;
        public Slider slBRange;
        public Slider slBDamage;
        public Slider slBAccuracy;
        public Slider slBUpgRange;
        public Slider slBUpgDamage;
        public Slider slBUpgAccuracy;
        public Slider slBPlusRange;
        public Slider slBPlusDamage;
        public Slider slBPlusAccuracy;
        /// <summary>
        /// Base stats per gun. Each upg value is a target: upgragevalue divides its distance from
        /// the base by 3 to get the bonus added per upgrade level.
        /// </summary>
        public int[] range;
        public int[] damage;
        public int[] accuracy;
        public int[] upgRange;
        public int[] upgDamage;
        public int[] upgAccuracy;
        public Text TxtTotalDaller;
        public Text TxtTotalMedal;
        public Text TxtTotalGarnade;
        public Text TxtTotalArmor;
        public GameObject Buy;
        public GameObject upgrade;
        public GameObject ItemUpgrade;
        public Text TxtGunName;
        public string[] GunName;
        /// <summary>
        /// True charges GunPrice in cash (TotalDoller); false charges it in medals (TotalMedal).
        /// Buy_Gun and YesBuyGun both branch on this.
        /// </summary>
        [Header("设置6种武器是否使用金币购买")]
        public bool[] IsBuyedByDoller;
        /// <summary>
        /// Upgrade levels go from 0 up to 4, because the upgrade buttons hide only once a level
        /// passes 3. upgradePrice, OtherItemPrice and CUpdrage are therefore read at indexes 0
        /// through 4.
        /// </summary>
        public int[] GunPrice;
        public int[] upgradePrice;
        public int[] OtherItemPrice;
        /// <summary>
        /// Cash costs for one grenade and one armour, checked in Buy_OtherItem and charged in
        /// YesBuyOtherItem.
        /// </summary>
        public int grenadePrice = 100;
        public int ArmorPrice = 100;

        public GameObject primary;
        public GameObject secondary;

        public Sprite Select_Pr_Sec;
        public Sprite UnSelect_Pr_Sec;

        //弹出框部分
        public GameObject LOfMondy;
        public GameObject SWantoBuyGun;
        public GameObject SWantoBuyOtherItem;
        public GameObject SWantoUpgradeGun;
        public GameObject SWantoUpgradeItem;
        public GameObject SWantoUpgradeOtherItem;

        public Text txtCDollerBuy;
        public Text TxtCMedalUpgrade;
        public GameObject CDoller;
        public GameObject CMedal;
        /// <summary>
        /// Upgrade-level indicators indexed by level 0 to 4, with exactly one kept active through
        /// CurrentUpgradeGun_Level.
        /// </summary>
        public GameObject[] CUpdrage;
        public Text CTxtupgradePrice;
        public GameObject CSliders;
        public GameObject CGarnade;
        public GameObject CArmor;
        public GameObject BtnOtherItem;
        public GameObject BtnGuns;
        public Image Btnprimary;
        public Image BtnSecodary;
        public Sprite BtnCheck;
        public Sprite BtnUncheck;
        /// <summary>
        /// One shop panel per gun. Open_Waapon sizes the W arrays by its length but then indexes
        /// them for every entry of Gun, so it needs at least as many entries as Gun.
        /// </summary>
        public GameObject[] GunPanel;

    }
    [System.Serializable]
    public class Menu
    {
        public Text TxtMedal;
        public Text TxtCash;
        public GameObject Gun_modal;
    }
    [System.Serializable]
    public class Quest
    {
        public Text TxtMedal;
        public Text TxtCash;
        public Text TxtGarnade;
        public Text TxtArmor;
    }
    [System.Serializable]
    public class Store
    {
        public Text TxtMedal;
        public Text TxtCash;
       
    }
    /// <summary>
    /// Filled by MenuToScore from saved lifetime totals.
    /// </summary>
    [System.Serializable]
    public class Score
    {
        public Text TxtHeadshot;
        public Text TxtKill;
        public Text TxtTotalTime;
        public Text TxtMedal;
        public Text TxtCash;
    }
    [System.Serializable]
    public class Tutorial
    {
        public GameObject Menu;
        public GameObject shop;
    }
    #endregion


    //在场景加载时设定参数
    void Start()
    {
        
        // Master volume goes back to full every time the menu scene loads.
        AudioListener.volume = 1;
        Debug.Log("这里可以设置金钱数"); 

        // The tutorial-complete flag is written as 1 on every load.
        PlayerPrefs.SetInt("TutotialComplete", 1); 

        // Replaces whatever the Inspector held with one slot per level button; each slot is filled
        // from that button's Slider child in the loop below.
        OBLevelselection.LoadingSlder = new Slider[OBLevelselection.LevelSelectionO.Length];
        // On a fresh install only the first level is unlocked.
        if (!PlayerPrefs.HasKey("Total_unlock_levels"))
        {
            PlayerPrefs.SetInt("Total_unlock_levels", 1);
        }
        // Count of unlocked levels, so indexes below it are playable. For example, a value of 3
        // leaves levels 0, 1 and 2 open and locks 3 and above.
        total_level_unlock = PlayerPrefs.GetInt("Total_unlock_levels");

        for (var i = 0; i < OBLevelselection.LevelSelectionO.Length; i++)
        {            
            // MissionName and MissionTask must have an entry for each level button, or this
            // indexing throws.
            OBLevelselection.LevelSelectionO[i].transform.FindChild("LevelName").GetComponent<Text>().text = OBLevelselection.info.MissionName[i];
            OBLevelselection.LevelSelectionO[i].transform.FindChild("TargetTask").GetComponent<Text>().text =  OBLevelselection.info.MissionTask[i]; 
            OBLevelselection.LoadingSlder[i] = OBLevelselection.LevelSelectionO[i].transform.FindChild("Slider").GetComponent<Slider>();
            // Hidden until OpenLevel shows the slider for the chosen level.
            OBLevelselection.LoadingSlder[i].gameObject.SetActive(false); 

            // Each level gets a saved star count the first time it is seen. That value indexes
            // Star later, so Star must cover every stored value.
            if (!PlayerPrefs.HasKey("Star " + i))
            {
                PlayerPrefs.SetInt("Star " + i, UnityEngine.Random.Range(2, 3));
            }

            // Locked levels show the lock and always use Star[0], whatever star count is saved.
            if (i >= total_level_unlock)  
            {
                OBLevelselection.LevelSelectionO[i].transform.FindChild("Lock").gameObject.SetActive(true);  
                OBLevelselection.LevelSelectionO[i].transform.FindChild("Stars").GetComponent<Image>().sprite = OBLevelselection.Star[0];
            }
            else
            {
                OBLevelselection.LevelSelectionO[i].transform.FindChild("Stars").GetComponent<Image>().sprite = OBLevelselection.Star[PlayerPrefs.GetInt("Star " + i)];
                OBLevelselection.LevelSelectionO[i].transform.FindChild("Lock").gameObject.SetActive(false);
            }
        }
        // On the very first run, level 0's star sprite is reset to Star[0] after the loop set it
        // from the saved count, so this has to come after the loop.
        if (PlayerPrefs.GetInt("firstLogin",0) == 0)
        {
            PlayerPrefs.SetInt("firstLogin", 1);
            OBLevelselection.LevelSelectionO[0].transform.FindChild("Stars").GetComponent<Image>().sprite = OBLevelselection.Star[0];
        }

        // Gun 0 is always marked owned, so the shop never starts with every gun locked.
        PlayerPrefs.SetInt("IsGunBuyed" + 0, 1);
        
        // GetInt returns 0 for a missing key, so a new install starts with zero cash and medals.
        // These static fields are what every other method charges against.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        
        // Purchases and rewarded videos update PlayerPref.TotalArmor and PlayerPref.TotalGrenade,
        // which the shop's armour and grenade labels show (Open_Waapon, ResetDoler), so both are
        // loaded here.
        TotalArmor = PlayerPref.TotalArmor = PlayerPrefs.GetInt("TotalArmor");
        // The key is spelled "TotalGarnade" and must match YesBuyOtherItem and NewGetOneGrenade
        // exactly, or the grenade count will not carry over.
        TotalGrenade = PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");

        defaultvaluesset();

        // Only the Menu and Quest labels are set here; the Store and Weapon labels get their
        // values from ResetDoler and Open_Waapon.
        OBMenu.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBMenu.TxtMedal.text = "" + PlayerPref.TotalMedal;

        OBQuest.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBQuest.TxtMedal.text = "" + PlayerPref.TotalMedal;

        // Only Primary gets a default. A missing "Secandary" key also reads as 0, so on first run
        // both slots point at gun 0.
        if (!PlayerPrefs.HasKey("Primary"))
        {
            PlayerPrefs.SetInt("Primary", 0);
            Debug.Log("设置默认的主副武器");
        }
        PlayerPref.primarygun = PlayerPrefs.GetInt("Primary");
        PlayerPref.secondarygun = PlayerPrefs.GetInt("Secandary");

    }

    void Update()
    {
        
    }
    /// <summary>
    /// 退出游戏按钮
    /// </summary>
    public void exitGame()
    {
        Application.Quit();
    }
    /// <summary>
    /// 打开URL的相关地址
    /// </summary>
    /// <param name="url"></param>
    public void openurl(string url)
    {
        Application.OpenURL(url);
    }
    /// <summary>
    /// 设定初始武器
    /// </summary>
    void defaultvaluesset()
    {
        Debug.Log("此处可以设置默认拥有的枪支");

        PlayerPrefs.SetInt("IsGunBuyed" + 0, 1); 
    }
    /// <summary>
    /// 关闭武器面板
    /// </summary>
    public void BWeapon()
    { 
        // Shows the gun at Gun_Num with its base stats only; unlike SelectGun, it does not add the
        // saved Plus bonuses.
        CurrentGun = OBWeapon.Gun[Gun_Num]; 
        CurrentGun.SetActive(true); 
        OBWeapon.slRange.value = OBWeapon.range[Gun_Num]; 
        OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num]; 
        OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num];
    }
    /// <summary>
    /// 打开武器面板
    /// </summary>
    public void Open_Waapon()
    {      
        // Selection returns to gun 0 both here and in the SDK singleton, whose hasSelectWeapon
        // value drives the TryGetGun and SuccessGetGun reports.
        Gun_Num = 0;
        Singleton<UnityCallSDK>.Instance.hasSelectWeapon = 0;
        //----6种武器分别对应6个Gunpanel  
        WLock = new GameObject[OBWeapon.GunPanel.Length];  
        WPrimary = new GameObject[OBWeapon.GunPanel.Length]; 
        WSeconary = new GameObject[OBWeapon.GunPanel.Length];
        WPrice = new GameObject[OBWeapon.GunPanel.Length]; 
        WTextPrice = new GameObject[OBWeapon.GunPanel.Length]; 
        for (int i = 0; i < OBWeapon.GunPanel.Length; i++)
        {
            WLock[i] = OBWeapon.GunPanel[i].gameObject.transform.FindChild("lock").gameObject;//武器可用的“锁”UI
            WPrimary[i] = OBWeapon.GunPanel[i].transform.FindChild("primary").gameObject;
            WSeconary[i] = OBWeapon.GunPanel[i].transform.FindChild("secondary").gameObject; 
            WPrice[i] = OBWeapon.GunPanel[i].transform.FindChild("price").gameObject; 
            WTextPrice[i] = WPrice[i].transform.FindChild("Text").gameObject; 
            // Gun_Num stays 0 during the loop, so each pass sets the same two sprites: primary
            // highlighted if gun 0 is primary, secondary highlighted if gun 0 is secondary,
            // otherwise neither.
            if (PlayerPref.primarygun == Gun_Num)
            {
                OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
                OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            }
            else if (PlayerPref.secondarygun == Gun_Num)
            {
                OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
                OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            }
            else if (PlayerPref.secondarygun != Gun_Num && PlayerPref.primarygun != Gun_Num)
            {
                OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
                OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec; 
            }
        }//----
        //------新手引导武器（有必要）
        Tutorial_Lock_gun1 = WLock[0];
        Tutorial_Lock_gun2 = WLock[1]; 

        Tutorial_price_gun1 = WPrice[0]; 
        Tutorial_price_gun2 = WPrice[1]; 
        // Opens the shop modal with gun 0's model shown. BWeapon and SelectGun later switch the
        // model through CurrentGun.
        OBMenu.Gun_modal.SetActive(true); 
        CurrentGun = OBWeapon.Gun[0];
        CurrentGun.SetActive(true);

        // Labels come from the static totals loaded in Start or changed since, not from a fresh
        // PlayerPrefs read.
        OBWeapon.TxtTotalDaller.text = string.Empty + PlayerPref.TotalDoller; 
        OBWeapon.TxtTotalMedal.text = string.Empty + PlayerPref.TotalMedal; 
        OBWeapon.TxtTotalArmor.text = string.Empty + PlayerPref.TotalArmor;
        OBWeapon.TxtTotalGarnade.text = string.Empty + PlayerPref.TotalGrenade; 

        OBWeapon.TxtGunName.text = OBWeapon.GunName[Gun_Num];

        OBWeapon.CGarnade.SetActive(false); 
        OBWeapon.CArmor.SetActive(false); 

        // Gun 0's sliders show base stats without its Plus bonuses; SelectGun(0) would add them.
        OBWeapon.slRange.value = OBWeapon.range[Gun_Num];  
        OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num]; 
        OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num];

        OBWeapon.slUpgRange.value = OBWeapon.upgRange[Gun_Num];
        OBWeapon.slUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
        OBWeapon.slUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];
        PlayerPrefs.SetInt("IsGunBuyed" + 0, 1);
        // Saved primary and secondary indexes must be valid GunPanel indexes, because each selects
        // a marker to switch on here.
        WPrimary[PlayerPref.primarygun].SetActive(true);
        WSeconary[PlayerPref.secondarygun].SetActive(true);
        // For each gun, a saved owned flag of 0 shows its lock and price; otherwise both are
        // hidden. The upgrade indicator read in the owned branch uses Gun_Num (0), not i, and
        // CurrentUpgradeGun_Level ends up holding whatever the last iteration assigned.
        for (int i = 0; i < OBWeapon.Gun.Length; i++)
        {
            if(PlayerPrefs.GetInt("IsGunBuyed"+i)==0){
                IsGunBuyed = false; 
                WLock[i].SetActive(true);
                WPrice[i].SetActive(true);
                OBWeapon.CUpdrage[0].SetActive(true);
                CurrentUpgradeGun_Level = OBWeapon.CUpdrage[0];
            }else{  
                IsGunBuyed = true;
                OBWeapon.Buy.SetActive(false);
                WLock[i].SetActive(false); 
                WPrice[i].SetActive(false); 
                OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade"+Gun_Num)].SetActive(true); 
                CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade"+Gun_Num)]; 
                OBWeapon.CTxtupgradePrice.text = "" + OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade"+Gun_Num)];
            }
            // Every panel's price label is filled whether or not that gun is owned.
            WTextPrice[i].GetComponent<Text>().text = OBWeapon.GunPrice[i].ToString();

        }
        // The upgrade button stays visible while gun 0's level is 0 to 3; at level 4 it hides.
        if(PlayerPrefs.GetInt("upgrade"+Gun_Num)<=3){
            OBWeapon.upgrade.SetActive(true);
        }else{
            OBWeapon.upgrade.SetActive(false);
        }


       //ItemUpgradeSettings
        
            OBWeapon.primary.SetActive(true);
            // Gun mode: the primary and secondary buttons are visible, the item button is hidden
            // and the gun tab button is shown.
            OBWeapon.secondary.SetActive(true);
            OBWeapon.BtnOtherItem.SetActive(false);
            OBWeapon.BtnGuns.SetActive(true);
    }
    //新手指引点击购买  
    public void Tutorial_Gun1()
    {
        // Charges a fixed 100 cash. The counter animation gets the before and after values first,
        // then the static total and the saved key are updated.
        animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - 100, "shopCashAnaimation");
        PlayerPref.TotalDoller -= 100;
        PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
    }
    //新手指引点击购买
    public void Tutorial_Gun2()
    {
        // Highlights the secondary button and charges a fixed 100 medals, in the same order as
        // Tutorial_Gun1.
        OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
        animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal - 100, "shopMedalAnaimation");
        PlayerPref.TotalMedal -= 100;
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
    }
    /// <summary>
    /// 选择武器
    /// </summary>
    /// <param name="Gunno"> 0 M9,1  MP5,2  ak47,3  m4,4  sd12，5  sniper</param>
    public void SelectGun(int Gunno)
    {
        // The index is stored both here and in the SDK singleton so that the purchase analytics
        // report the same gun.
        Gun_Num = Gunno;
        Singleton<UnityCallSDK>.Instance.hasSelectWeapon = Gunno;
        // CurrentGun must already be set, which Open_Waapon does; otherwise this call has no
        // object to hide.
        CurrentGun.SetActive(false);
        CurrentGun = OBWeapon.Gun[Gun_Num];
        CurrentGun.SetActive(true);
        Debug.Log("点击了选择武器");
       //按钮切换显示
        if (PlayerPref.primarygun == Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        }
        else if (PlayerPref.secondarygun == Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
        } 
        else if (PlayerPref.secondarygun != Gun_Num && PlayerPref.primarygun != Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
        }
        //Set Some Value
        OBWeapon.slRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num, 0);
        OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num, 0);
        OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num, 0);
        OBWeapon.slUpgRange.value = OBWeapon.upgRange[Gun_Num];
        OBWeapon.slUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
        OBWeapon.slUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];
        OBWeapon.TxtGunName.text = OBWeapon.GunName[Gun_Num];
        OBWeapon.CSliders.SetActive(true);
        // Unowned gun: show Buy and hide upgrade and slot buttons. The indicator resets to level 0
        // and the currency icon follows IsBuyedByDoller.
        if (PlayerPrefs.GetInt("IsGunBuyed" + Gun_Num, 0) == 0)
        {
            IsGunBuyed = false;
            OBWeapon.Buy.SetActive(true);
            OBWeapon.upgrade.SetActive(false);
            OBWeapon.primary.SetActive(false);
            OBWeapon.secondary.SetActive(false);
            OBWeapon.txtCDollerBuy.text = "" + OBWeapon.GunPrice[Gun_Num];
            // The medal upgrade label is a fixed 50 for unowned guns.
            OBWeapon.TxtCMedalUpgrade.text = "" + 50;
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[0].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[0];
            OBWeapon.CTxtupgradePrice.text = "" + OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            if (OBWeapon.IsBuyedByDoller[Gun_Num])
            {
                OBWeapon.CMedal.SetActive(false);
                OBWeapon.CDoller.SetActive(true);
            }
            else
            {
                OBWeapon.CMedal.SetActive(true);
                OBWeapon.CDoller.SetActive(false);
            }
        }
        else
        {
            IsGunBuyed = true;
            OBWeapon.Buy.SetActive(false);            
          
            // Owned gun: the upgrade button is offered only while the saved level is 0 to 3.
            if (PlayerPrefs.GetInt("upgrade" + Gun_Num) <= 3)
            {
                OBWeapon.upgrade.SetActive(true);
            }
            else
            {
                OBWeapon.upgrade.SetActive(false);
            }
          

            OBWeapon.primary.SetActive(true);
            OBWeapon.secondary.SetActive(true);
            CurrentUpgradeGun_Level.SetActive(false);
            // Shows the indicator for this gun's saved level; the previous indicator was hidden
            // just above.
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            OBWeapon.CTxtupgradePrice.text = "" + OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
        }
        // Item counters are hidden whenever a gun is selected; openOtherItem handles the item
        // view.
        OBWeapon.CArmor.SetActive(false);
        OBWeapon.CGarnade.SetActive(false);        
            OBWeapon.BtnOtherItem.SetActive(false);
            OBWeapon.BtnGuns.SetActive(true);
    }

    /// <summary>
    /// 购买武器(点击购买)
    /// </summary>
    public void Buy_Gun()
    {
        // Totals are reloaded from PlayerPrefs so that balance changes saved elsewhere are counted
        // in the check.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        // All eight lack messages are cleared first, so at most one shows after the checks below.
        var lackPanel = OBWeapon.LOfMondy.transform.FindChild("Panel").gameObject;
        lackPanel.transform.FindChild("Cash").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Medal").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Grenade").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Armor").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Cash_withoutnet").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(false);
        if (OBWeapon.IsBuyedByDoller[Gun_Num])
        {
            // With enough cash, only the confirm popup opens; YesBuyGun does the charging.
            if (PlayerPref.TotalDoller >= OBWeapon.GunPrice[Gun_Num])
            {
                OBWeapon.SWantoBuyGun.SetActive(true);
                //RewardedAd 不可用时，防止下面再次执行
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    // Offline: the confirm popup's ADS button is darkened and its Button component
                    // disabled, and its icon is dimmed.
                    Transform currParent = OBWeapon.SWantoBuyGun.transform.FindChild("Panel");
                    currParent.transform.FindChild("ADS").GetComponent<Image>().color = ColorDark;
                    currParent.transform.FindChild("ADS").GetComponent<Button>().enabled = false;
                    currParent = currParent.FindChild("ADS");
                    currParent.transform.FindChild("icon").GetComponent<Image>().color = ColorLowAlpha;
                }
            }
            else
            {
                //RewardedAd 不可用时，补充提示网络错误提示
              
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    // The offline variant of the message is picked by current reachability, then
                    // the popup is shown below.
                    lackPanel.transform.FindChild("Cash_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    lackPanel.transform.FindChild("Cash").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
        }
        else
        {
            // The medal branch compares against the same GunPrice and has no offline handling in
            // the confirm popup.
            if (PlayerPref.TotalMedal >= OBWeapon.GunPrice[Gun_Num])
            {
                OBWeapon.SWantoBuyGun.SetActive(true);
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    lackPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    lackPanel.transform.FindChild("Medal").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
        }

    }

    /// <summary>
    /// 购买物品（手雷，防弹）
    /// </summary>
    public void Buy_OtherItem()
    {
        // Reloads the balances before comparing them against the item prices.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

            // The confirm popup's four item messages are cleared so that only the one for the
            // chosen item shows.
            var confirmPanel = OBWeapon.SWantoBuyOtherItem.transform.FindChild("Panel").gameObject; 
            confirmPanel.transform.FindChild("Grenade").gameObject.SetActive(false);
            confirmPanel.transform.FindChild("Armor").gameObject.SetActive(false);
           
            confirmPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(false);
            confirmPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(false); 

            var lackPanel = OBWeapon.LOfMondy.transform.FindChild("Panel").gameObject;
            lackPanel.transform.FindChild("Cash").gameObject.SetActive(false);
            lackPanel.transform.FindChild("Medal").gameObject.SetActive(false);
            lackPanel.transform.FindChild("Grenade").gameObject.SetActive(false);
            lackPanel.transform.FindChild("Armor").gameObject.SetActive(false);
            lackPanel.transform.FindChild("Cash_withoutnet").gameObject.SetActive(false);
            lackPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(false);
            lackPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(false);
            lackPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(false);
        // otheritemtype is set by openOtherItem ("grenade" or "armor") and NewGetOneGrenade. With
        // any other value neither branch runs and no prompt opens.
        if (otheritemtype == "grenade")
        {
            // Grenades cost cash. With enough cash the confirm popup opens with its online or
            // offline message; otherwise the lack panel opens with the grenade message.
            if (PlayerPref.TotalDoller >= OBWeapon.grenadePrice)
            {
                OBWeapon.SWantoBuyOtherItem.SetActive(true);
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    confirmPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    confirmPanel.transform.FindChild("Grenade").gameObject.SetActive(true);
                }
            }
            else
            {
                //RewardAd不可用补充提示网络错误
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    lackPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    lackPanel.transform.FindChild("Grenade").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
        }
        // Armour follows the same path as grenades, using ArmorPrice and the Armor messages.
        if (otheritemtype == "armor")
        {
            if (PlayerPref.TotalDoller >= OBWeapon.ArmorPrice)
            {
                OBWeapon.SWantoBuyOtherItem.SetActive(true);
          
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    confirmPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    confirmPanel.transform.FindChild("Armor").gameObject.SetActive(true);
                }

            }
            else
            {
                //RewardAd不可用补充提示网络错误
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    lackPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    lackPanel.transform.FindChild("Armor").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 二次确认购买武器
    /// </summary>
    public void YesBuyGun()
    {  
        // Charges without comparing the balance again, so it relies on Buy_Gun having opened the
        // popup only when the funds were enough.
        Debug.Log("二次确认购买枪支");
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        if (OBWeapon.IsBuyedByDoller[Gun_Num])
        {
             // The animation is given the old and new totals before the static value changes, so
             // it counts from the balance shown now.
             animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - OBWeapon.GunPrice[Gun_Num], "shopCashAnaimation");
             PlayerPref.TotalDoller -= OBWeapon.GunPrice[Gun_Num];
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
            WLock[Gun_Num].SetActive(false);
            WPrice[Gun_Num].SetActive(false);
            OBWeapon.Buy.SetActive(false);
            OBWeapon.upgrade.SetActive(true);
            OBWeapon.primary.SetActive(true);
            OBWeapon.secondary.SetActive(true);
            OBWeapon.SWantoBuyGun.SetActive(false);
            // Saving the owned flag is what makes Open_Waapon and SelectGun treat this gun as
            // unlocked later.
            PlayerPrefs.SetInt("IsGunBuyed" + Gun_Num, 1);
            // Switches the indicator to this gun's saved level, which is 0 for a newly bought gun
            // unless a level was already stored.
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];

        }
        else
        {
            animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal - OBWeapon.GunPrice[Gun_Num], "shopMedalAnaimation");
            PlayerPref.TotalMedal -= OBWeapon.GunPrice[Gun_Num];
            PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
            WLock[Gun_Num].SetActive(false);
            WPrice[Gun_Num].SetActive(false);
            OBWeapon.Buy.SetActive(false);
            OBWeapon.upgrade.SetActive(true);
            OBWeapon.primary.SetActive(true);
            OBWeapon.secondary.SetActive(true);
            PlayerPrefs.SetInt("IsGunBuyed" + Gun_Num, 1);
            OBWeapon.SWantoBuyGun.SetActive(false);
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
        }
    }

    /// <summary>
    /// 二次新的购买武器逻辑
    /// 去掉了“再逛逛”按钮所以不再需要关闭弹窗
    /// </summary>
    public void NewBuyGunFunc(Action _success = null, Action _default = null)
    {
        // Reports the attempt first, then always charges medals, whatever IsBuyedByDoller says. It
        // compares against the static PlayerPref.TotalMedal without reloading it from PlayerPrefs.
        TryGetGun();
        if (PlayerPref.TotalMedal >= OBWeapon.GunPrice[Gun_Num])
        {
            animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal - OBWeapon.GunPrice[Gun_Num], "shopMedalAnaimation");
            PlayerPref.TotalMedal -= OBWeapon.GunPrice[Gun_Num];
            PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
            WLock[Gun_Num].SetActive(false);
            WPrice[Gun_Num].SetActive(false);
            OBWeapon.Buy.SetActive(false);
            OBWeapon.upgrade.SetActive(true);
            OBWeapon.primary.SetActive(true);
            OBWeapon.secondary.SetActive(true);
            PlayerPrefs.SetInt("IsGunBuyed" + Gun_Num, 1);
            OBWeapon.SWantoBuyGun.SetActive(false);
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            // _success runs after the ownership and UI are updated and before the success report.
            // _default runs only when medals are short, and either callback may be null.
            if (_success != null)
            {
                _success();
            }
            SuccessGetGun();
        }
        else
        {
            Debug.Log("购买勋章不足");
            if (_default != null)
            {
                _default();
            }
        }
    }

    /// <summary>
    /// 清关系奖励
    /// </summary>
    public void NewGetOneGrenade()
    {
        // A free grenade: it sets the item type, increments the count and saves it. The shop label
        // is not refreshed here; ResetDoler or YesBuyOtherItem update it.
        otheritemtype = "grenade";
        PlayerPref.TotalGrenade++;
        PlayerPrefs.SetInt("TotalGarnade", PlayerPref.TotalGrenade);
    }

    /// <summary>
    /// 二次确认购买物品
    /// </summary>
    public void YesBuyOtherItem()
    {
        Debug.Log("购买了一颗手雷");
        // All four totals are reloaded so the increment below starts from the saved counts.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        PlayerPref.TotalArmor = PlayerPrefs.GetInt("TotalArmor");
        PlayerPref.TotalGrenade = PlayerPrefs.GetInt("TotalGarnade");

        // Grenade: deducts grenadePrice in cash, adds one grenade, saves both and writes the
        // labels directly, without the counting animation.
        if (otheritemtype == "grenade")
        {
            PlayerPref.TotalDoller -= OBWeapon.grenadePrice;
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
            OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString();
            OBWeapon.SWantoBuyOtherItem.SetActive(false);
            PlayerPref.TotalGrenade++;
            PlayerPrefs.SetInt("TotalGarnade", PlayerPref.TotalGrenade);
            OBWeapon.TxtTotalGarnade.text = PlayerPref.TotalGrenade.ToString();
        }
        // Armour: same steps with ArmorPrice and the TotalArmor key.
        if (otheritemtype == "armor")
        {
            PlayerPref.TotalDoller -= OBWeapon.ArmorPrice;
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
            OBWeapon.TxtTotalDaller.text = PlayerPref.TotalDoller.ToString();
            OBWeapon.SWantoBuyOtherItem.SetActive(false);
            PlayerPref.TotalArmor++;
            PlayerPrefs.SetInt("TotalArmor", PlayerPref.TotalArmor);
            OBWeapon.TxtTotalArmor.text = PlayerPref.TotalArmor.ToString();
        }
    }
    /// <summary>
    /// 打开具体的关卡
    /// </summary>
    /// <param name="missionno"></param>
    public void OpenLevel(int missionno)
    { 
        // missionno is 1-based, so OpenLevel(3) uses LoadingSlder[2], the slider on level button
        // index 2. The same number goes into both LevelNo and MissionNo.
        PlayerPref.LevelNo = missionno; 
        PlayerPref.MissionNo = missionno; 
        // The chosen slider is handed to PlayerPref.Menu_Loading and made visible.
        PlayerPref.Menu_Loading = OBLevelselection.LoadingSlder[missionno-1];
        OBLevelselection.LoadingSlder[missionno - 1].gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Set once in Start from Total_unlock_levels.
    /// </summary>
    int total_level_unlock;

    #region Waeapon相关
    ////武器升级
    public int upgragevalue(int up, int org)
    {
        // Integer division truncates the per-level step. For example, up 70 and org 40 give 10,
        // while up 50 and org 40 give 3 (10 / 3).
        return (up - org) / 3;
    }

    /// <summary>
    /// 升级武器
    /// </summary>
    /// <param name="type"> 1:升级武器 2:购买主副面板中的购买新武器</param>
    public void WeaponUpgrade(int type)
    {
        // Reloads the balances, then shows the price for the gun's current level.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        OBWeapon.CTxtupgradePrice.text = "" + OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
        // Clears every lack message before the check, as the other purchase checks do.
        var lackPanel = OBWeapon.LOfMondy.transform.FindChild("Panel").gameObject;
        lackPanel.transform.FindChild("Cash").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Medal").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Grenade").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Armor").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Cash_withoutnet").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(false);
        // Type 1 is an upgrade paid in cash at upgradePrice for the current level. Type 2 is a gun
        // bought with medals at GunPrice.
        if (type == 1)
        {
            if (PlayerPref.TotalDoller >= OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)])
            {
                OBWeapon.SWantoUpgradeGun.SetActive(true);
                
            }
            else
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    lackPanel.transform.FindChild("Cash_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    lackPanel.transform.FindChild("Cash").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }

            // Fills the upgrade popup's three slider rows: current stat with saved bonus, upgrade
            // target, and a preview.
            OBWeapon.slBRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num, 0);
            OBWeapon.slBDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num, 0);
            OBWeapon.slBAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num, 0);
            OBWeapon.slBUpgRange.value = OBWeapon.upgRange[Gun_Num];
            OBWeapon.slBUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
            OBWeapon.slBUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];
            // Per-level bonus steps, each a third of the gap between target and base, truncated.
            int rangeStep = upgragevalue(OBWeapon.upgRange[Gun_Num], OBWeapon.range[Gun_Num]);
            int damageStep = upgragevalue(OBWeapon.upgDamage[Gun_Num], OBWeapon.damage[Gun_Num]);
            int accuracyStep = upgragevalue(OBWeapon.upgAccuracy[Gun_Num], OBWeapon.accuracy[Gun_Num]);
            // plus values are the step times the current level, computed even when funds are
            // short. For example, range 40, upgRange 70 and level 1 give a step of 10, plus_range
            // 10 and a preview of 50.
            plus_range = rangeStep * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            plus_demage = damageStep * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            plus_accuracy = accuracyStep * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            OBWeapon.slBPlusRange.value = OBWeapon.range[Gun_Num] + rangeStep * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            OBWeapon.slBPlusDamage.value = OBWeapon.damage[Gun_Num] + damageStep * PlayerPrefs.GetInt("upgrade" + Gun_Num);
            OBWeapon.slBPlusAccuracy.value = OBWeapon.accuracy[Gun_Num] + accuracyStep * PlayerPrefs.GetInt("upgrade" + Gun_Num);
        }
        else if (type == 2)
        {
            // Type 2 always compares medals against GunPrice, regardless of IsBuyedByDoller.
            if (PlayerPref.TotalMedal >= OBWeapon.GunPrice[Gun_Num])
            {
                OBWeapon.SWantoBuyGun.SetActive(true);
            }
            else
            {

                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    lackPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(true);
                }
                else
                {
                    lackPanel.transform.FindChild("Medal").gameObject.SetActive(true);
                }
                OBWeapon.LOfMondy.SetActive(true);
            }

        }
    }

    /// <summary>
    /// 升级物品
    /// </summary>
    public void ItemUpgrade()
    {

        // Uses PlayerPref.TotalMedal as it currently stands, without reloading it from
        // PlayerPrefs.
        var lackPanel = OBWeapon.LOfMondy.transform.FindChild("Panel").gameObject;
        lackPanel.transform.FindChild("Cash").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Medal").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Grenade").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Armor").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Cash_withoutnet").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Grenade_withoutnet").gameObject.SetActive(false);
        lackPanel.transform.FindChild("Armor_withoutnet").gameObject.SetActive(false);

        // The price comes from OtherItemPrice at the item's saved level, read from "upgrade" plus
        // itemtype.
        if (PlayerPref.TotalMedal >= OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)])
        {
            OBWeapon.SWantoUpgradeItem.SetActive(true);
            // The confirm popup shows either the ADS or the ADS_withoutnet option, chosen by
            // current reachability.
            var confirmPanel = OBWeapon.SWantoUpgradeItem.transform.FindChild("Panel").gameObject;
            confirmPanel.transform.FindChild("ADS_withoutnet").gameObject.SetActive(false);
            confirmPanel.transform.FindChild("ADS").gameObject.SetActive(false);
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {

                confirmPanel.transform.FindChild("ADS_withoutnet").gameObject.SetActive(true);
            }
            else
            {
                confirmPanel.transform.FindChild("ADS").gameObject.SetActive(true);
            }
        }
        else
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                lackPanel.transform.FindChild("Medal_withoutnet").gameObject.SetActive(true);
            }
            else
            {
                lackPanel.transform.FindChild("Medal").gameObject.SetActive(true);
            }
            OBWeapon.LOfMondy.SetActive(true);
           
        }
    }

    /// <summary>
    /// 提示 升级物品（手雷，）
    /// </summary>
    public void YesUpgradeItem()
    {
        // Charges medals at the price for the item's current level, then raises that level by one
        // and saves it.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal - OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)], "shopMedalAnaimation");
        PlayerPref.TotalMedal -= OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)];
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
        int up = PlayerPrefs.GetInt("upgrade" + itemtype) + 1;
        PlayerPrefs.SetInt("upgrade" + itemtype, up);
        // The item upgrade button hides once the level passes 3.
        if (PlayerPrefs.GetInt("upgrade" + itemtype) <= 3)
        {
            OBWeapon.ItemUpgrade.SetActive(true);
        }
        else
        {
            OBWeapon.ItemUpgrade.SetActive(false);
        }
        // Item levels use the same CUpdrage indicators and CTxtupgradePrice label as guns.
        CurrentUpgradeGun_Level.SetActive(false);
        OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)].SetActive(true);
        CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + itemtype)];
        OBWeapon.CTxtupgradePrice.text = "" + OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + itemtype)];
        OBWeapon.SWantoUpgradeItem.SetActive(false);
        // Shows the price for the next level. Reaching level 4 reads OtherItemPrice[4], so that
        // array needs five entries.
        OBWeapon.ItemUpgrade.transform.FindChild("price").GetComponent<Text>().text = "" + OBWeapon.OtherItemPrice[PlayerPrefs.GetInt("upgrade" + itemtype)];
    }

    /// <summary>
    /// 提示 升级武器
    /// </summary>
    /// <param name="type"> 1:升级武器 2:购买主副面板中的购买新武器</param>
    public void YesUpdrage(int type)
    { 
        // Reloads the balances. Only type 1 does anything after this.
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        if (type == 1)
        {
            // The popup sliders are redrawn with the bonus saved before this purchase.
            OBWeapon.slBRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num, 0);
            OBWeapon.slBDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num, 0);
            OBWeapon.slBAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num, 0);
            OBWeapon.slBUpgRange.value = OBWeapon.upgRange[Gun_Num];
            OBWeapon.slBUpgDamage.value = OBWeapon.upgDamage[Gun_Num];
            OBWeapon.slBUpgAccuracy.value = OBWeapon.upgAccuracy[Gun_Num];
            // Saves the plus values from the last WeaponUpgrade call, which used the level before
            // this purchase. Buying from level 0 therefore saves 0, and buying from level 2 saves
            // twice the step.
            PlayerPrefs.SetInt("PlusRange" + Gun_Num, plus_range);
            PlayerPrefs.SetInt("PlusDamage" + Gun_Num, plus_demage);
            PlayerPrefs.SetInt("PlusAccuracy" + Gun_Num, plus_accuracy);
            // The main shop sliders now show the newly saved bonus.
            OBWeapon.slRange.value = OBWeapon.range[Gun_Num] + PlayerPrefs.GetInt("PlusRange" + Gun_Num, 0);
            OBWeapon.slDamage.value = OBWeapon.damage[Gun_Num] + PlayerPrefs.GetInt("PlusDamage" + Gun_Num, 0);
            OBWeapon.slAccuracy.value = OBWeapon.accuracy[Gun_Num] + PlayerPrefs.GetInt("PlusAccuracy" + Gun_Num, 0);
            // Charges the price of the level being left, before the level is incremented.
            animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)], "shopCashAnaimation");
            PlayerPref.TotalDoller -= OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
            // Level goes up by one. At 4 the upgrade button hides, so no further purchase can
            // start from the shop.
            int up = PlayerPrefs.GetInt("upgrade" + Gun_Num) + 1;
            PlayerPrefs.SetInt("upgrade" + Gun_Num, up);
            if (PlayerPrefs.GetInt("upgrade" + Gun_Num) <= 3)
            {
                OBWeapon.upgrade.SetActive(true);
            }
            else
            {
                OBWeapon.upgrade.SetActive(false);
            }
            // The indicator and price label move to the new level.
            CurrentUpgradeGun_Level.SetActive(false);
            OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)].SetActive(true);
            CurrentUpgradeGun_Level = OBWeapon.CUpdrage[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            OBWeapon.CTxtupgradePrice.text = "" + OBWeapon.upgradePrice[PlayerPrefs.GetInt("upgrade" + Gun_Num)];
            OBWeapon.SWantoUpgradeGun.SetActive(false);
        }
    }
    
    public void openOtherItem(string type)
    {
        Debug.Log("选择手雷");
        // Marks an item rather than a gun in the SDK; the value 30 falls to the default case in
        // TryGetGun and SuccessGetGun.
        Singleton<UnityCallSDK>.Instance.hasSelectWeapon = 30;
        // Both type fields are set: otheritemtype drives buying and itemtype drives upgrading.
        otheritemtype = type;
        itemtype = type;
        // Only grenades hide the gun model and change the title; other types keep the current
        // model on screen.
        if (type == "grenade")
        {
            CurrentGun.SetActive(false);
            OBWeapon.TxtGunName.text = "手榴弹";
        }
    }
    public void MenutoShop()
    {
        OBMenu.Gun_modal.SetActive(true);
    }
    //New CODE



    public void NewPlayFunc()
    {
        // Shows the loading bar. When the SDK's Loading callback fires, it hides the bar, opens
        // the shop modal and asks MM_Animation on this GameObject to move to level selection.
        if (_loading != null)
        {
            _loading.SetActive(true);
        }
        //切后台切回来
        Singleton<UnityCallSDK>.Instance.Loading(() =>
        {
            if (_loading != null)
            {
                _loading.SetActive(false);
            }
            MenutoShop();
            GetComponent<MM_Animation>().MenuToLevelSelection();
        });
    }

    public void ReopenBannerFunc()//自定义横幅Banner用按钮
    {
    }
    //End








    public void ShoptoMenu()
    {
    
        // Null checks let this run even before Open_Waapon has set CurrentGun. The menu labels are
        // then refreshed from the static totals.
        if (CurrentGun!=null)
        {
            CurrentGun.SetActive(false);
        }
        if(OBMenu != null && OBMenu.Gun_modal != null ){
            OBMenu.Gun_modal.SetActive(false);
        }
        OBMenu.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBMenu.TxtMedal.text = "" + PlayerPref.TotalMedal;
      
    }
    public void ShoptoStores()
    { 
        // Closes the shop, then finds the object named iaphandle and sends it MedalAdds and
        // CashADs by message name.
        OBMenu.Gun_modal.SetActive(false);
        CurrentGun.SetActive(false);
        GameObject.Find("iaphandle").SendMessage("MedalAdds");
        GameObject.Find("iaphandle").SendMessage("CashADs");
       
    }


 

    public void ShareLink(string body)
    {
        Debug.Log("进入了分享");
    }

    //New MenuToScore => Main_Score 




    /// <summary>
    /// SCORE上的数据处理
    /// </summary>
    public void MenuToScore()
    {
        // Each stat reads its saved key, with 0 when the key is missing.
        OBScore.TxtKill.text = "" + PlayerPrefs.GetInt("Total Enemies Kills In All Missions", 0);
        OBScore.TxtHeadshot.text = "" + PlayerPrefs.GetInt("Total HeadShot", 0);
        OBScore.TxtMedal.text = "" + PlayerPrefs.GetInt("TotalMedal", 0);
        OBScore.TxtCash.text = "" + PlayerPrefs.GetInt("TotalDoller", 0);
        float totalSeconds;
        float minutes;
        float seconds;
        // Total play time is stored in seconds and shown as mm:ss. For example, 125.7 gives
        // minutes 2 and seconds 5, shown as "02:05".
        totalSeconds = PlayerPrefs.GetFloat("Total Time Played");
        minutes = Mathf.Floor(totalSeconds / 60);
        seconds = Mathf.Floor(totalSeconds % 60);
        OBScore.TxtTotalTime.text =   string.Format("{0:00}:{1:00}", minutes,seconds);
    }
    #endregion

    #region 主副武器点击事件
    public void Primary()
    {
        Debug.Log("此处装备第一件物品");
        // Old slots are captured before anything changes, so the swap below can refer to them.
        int oldPrimary = PlayerPref.primarygun;
        int oldSecondary = PlayerPref.secondarygun;
        // Choosing the gun that is already primary changes nothing.
        if (PlayerPref.primarygun != Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            // Clears both old markers, then marks the selected gun as primary.
            WPrimary[oldPrimary].SetActive(false);
            WSeconary[oldSecondary].SetActive(false);
            WPrimary[Gun_Num].SetActive(true);
            WSeconary[Gun_Num].SetActive(false);
            // The selected gun was the secondary, so the slots swap. For example, primary 0 and
            // secondary 2, choosing 2, gives primary 2 and secondary 0, and both markers are
            // restored.
            if (PlayerPref.secondarygun == Gun_Num)
            {
                PlayerPref.secondarygun = oldPrimary;
                PlayerPrefs.SetInt("Secandary", oldPrimary);
                WSeconary[oldPrimary].SetActive(true);
                PlayerPref.primarygun = Gun_Num;
                PlayerPrefs.SetInt("Primary", Gun_Num);
                WPrimary[oldSecondary].SetActive(true);
            }
            else
            {
                // The secondary stays as it was and its marker is shown again. For example,
                // primary 0 and secondary 2, choosing 3, gives primary 3 and secondary 2.
                WPrimary[oldPrimary].SetActive(false);
                PlayerPref.primarygun = Gun_Num;
                PlayerPrefs.SetInt("Primary", Gun_Num);
                WPrimary[Gun_Num].SetActive(true);
                WSeconary[oldSecondary].SetActive(true);
            }
        }
    }

    public void Secondary()
    {
        Debug.Log("第二件物品");
        // Mirror of Primary: it keeps the old slots, does nothing if the gun is already secondary,
        // and swaps slots if the gun was primary.
        int oldPrimary = PlayerPref.primarygun;
        int oldSecondary = PlayerPref.secondarygun;
        if (PlayerPref.secondarygun != Gun_Num)
        {
            OBWeapon.primary.GetComponent<Image>().sprite = OBWeapon.UnSelect_Pr_Sec;
            OBWeapon.secondary.GetComponent<Image>().sprite = OBWeapon.Select_Pr_Sec;
            WPrimary[oldPrimary].SetActive(false);
            WSeconary[oldSecondary].SetActive(false);
            WPrimary[Gun_Num].SetActive(false);
            WSeconary[Gun_Num].SetActive(true);
            // The selected gun was primary, so the old secondary becomes primary and the gun
            // becomes secondary. Both keys are saved.
            if (PlayerPref.primarygun == Gun_Num)
            {
                PlayerPref.primarygun = oldSecondary;
                PlayerPrefs.SetInt("Primary", oldSecondary);
                WPrimary[oldSecondary].SetActive(true);
                PlayerPref.secondarygun = Gun_Num;
                PlayerPrefs.SetInt("Secandary", Gun_Num);
                WSeconary[oldPrimary].SetActive(true);
            }
            else
            {
                // The primary is kept and its marker restored, and only the secondary moves to the
                // selected gun.
                WSeconary[oldSecondary].SetActive(false);
                PlayerPref.secondarygun = Gun_Num;
                PlayerPrefs.SetInt("Secandary", Gun_Num);
                WSeconary[Gun_Num].SetActive(true);
                WPrimary[oldPrimary].SetActive(true);
            }
        }
    }
    #endregion

    public void NewSelect()
    {
        string str = PlayerPrefs.GetString("NewHasBuy", "");
        str = str + "," + Gun_Num;
    }

    public void ResetDoler()
    {
        // Copies the static totals into every panel's labels without reading PlayerPrefs, so
        // callers must update PlayerPref first.
        OBMenu.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBMenu.TxtMedal.text = "" + PlayerPref.TotalMedal;
        OBQuest.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBQuest.TxtMedal.text = "" + PlayerPref.TotalMedal;
        OBStore.TxtCash.text = "" + PlayerPref.TotalDoller;
        OBStore.TxtMedal.text = "" + PlayerPref.TotalMedal;
        OBWeapon.TxtTotalDaller.text = "" + PlayerPref.TotalDoller;
        OBWeapon.TxtTotalMedal.text = "" + PlayerPref.TotalMedal;
        OBWeapon.TxtTotalArmor.text = "" + PlayerPref.TotalArmor;
        OBWeapon.TxtTotalGarnade.text = "" + PlayerPref.TotalGrenade;
    }

    /// <summary>
    /// 当quest完成之后的操作 quest
    /// </summary>
    /// <param name="gm"></param>
    public void QuestTaskComplete(GameObject claim)
    {
        // The claim button carries its quest number and medal reward as Slider values on children
        // named No and Price; the casts truncate them to int.
        int No = (int)(claim.transform.FindChild("No").GetComponent<Slider>().value);
        PlayerPrefs.SetInt("TaskCompleted" + No, 1);
        int medals = (int)(claim.transform.FindChild("Price").GetComponent<Slider>().value);
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");

        // The reward is animated on the quest medal label, then added to the static total and
        // saved.
        animation_number(PlayerPref.TotalMedal, PlayerPref.TotalMedal + medals, "questmadal");
        PlayerPref.TotalMedal += medals;
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
        OBQuest.TxtCash.text = "" + PlayerPref.TotalDoller;

        // Saves -10 times the quest number under a key that includes " =" and the number. For
        // example, quest 3 writes -30 under "Temp_percentage =3".
        PlayerPrefs.SetInt("Temp_percentage =" + No, -10 * No);
        // The remaining count drops by one and shows as two digits, so 7 shows as "07".
        PlayerPref.TotalQuest--;
        TextTotalQuest.text = PlayerPref.TotalQuest.ToString("00") + "";
    }
    //动画做出刷新过程
    public void animation_number(int from_value, int to_value, string updatefunction)
    {
        // Works out the distance between the two values, from which the branch chain below picks a
        // tween time.
        int difference = 10;
        if (from_value < to_value)
        {
            // difference is the absolute distance between the two values. It stays at its initial
            // 10 only if neither branch runs, which cannot happen.
            difference = to_value - from_value;
        }
        else
        {
            difference = from_value - to_value;
        }
        // The counting sound starts here; the tween's oncomplete callback calls stopsound to end
        // it.
        counting.Play();
        float time = 0;
        if (difference <= 5)
        {
            time = difference * 0.1f;
        }
        else if (difference > 5 && difference <= 10)
        {
            time = difference * 0.08f;
        }
        else if (difference > 10 && difference <= 15)
        {
            time = difference * 0.05f;
        }
        else if (difference > 15 && difference <= 50)
        {
            time = difference * 0.02f;

        }
        else if (difference > 50 && difference <= 100)
        {
            time = difference * 0.01f;
        }
        else if (difference > 100 && difference <= 200)
        {
            time = difference * 0.005f;
        }
        else if (difference > 200)
        {
            time = difference * 0.002f;
        }
        time = 0.5f;
        // iTween calls updatefunction on this GameObject with each interpolated float. The name
        // must match one of questmadal, shopCashAnaimation or shopMedalAnaimation, which take that
        // float.
        iTween.ValueTo(gameObject, iTween.Hash("from", from_value, "to", to_value, "time", time, "onupdate", updatefunction,
                  "oncomplete", "stopsound"));

    }

    /// <summary>
    /// Each tween step truncates the value for the label and replays the quest medal animation.
    /// </summary>
    void questmadal(float newvalue)
    {
        OBQuest.TxtMedal.text = "" + (int)newvalue;
        GetComponent<MM_Animation>().QuestMedalA();
    }
    /// <summary>
    /// Same pattern for the shop cash label, with the ShopCashA animation.
    /// </summary>
    void shopCashAnaimation(float newvalue)
    {
        OBWeapon.TxtTotalDaller.text = "" + (int)newvalue;
        GetComponent<MM_Animation>().ShopCashA();
    }

    /// <summary>
    /// Same pattern for the shop medal label, with the ShopMedalA animation.
    /// </summary>
    void shopMedalAnaimation(float newvalue)
    {
        OBWeapon.TxtTotalMedal.text = "" + (int)newvalue;
        GetComponent<MM_Animation>().ShopMedalA();
    }
    void stopsound()
    {
        counting.Stop();
    }

    //-------------new add

    /// <summary>
    /// 点击了添加钞票按钮,新会议信用的添加逻辑
    /// </summary>
    /// <param name="isOpenMoney"></param>
    public void AddMoneyBtnEvent(bool isOpenMoney)
    {
        // Passes the button's flag straight to the add-coins controller.
        Debug.Log("点击了添加钞票按钮");
        _addCoinsController.OpenAddCoins(isOpenMoney);
    }

    //------------end


    //-----------Fb turnTable
    public void WhellMainBtnEvent()//主界面Update函数
    {
        //动作
        Singleton<UnityCallSDK>.Instance._go2WhellType = Go2WhellType.Main;
        // Each first-time flag sends its event once per install. The InputTime event is sent on
        // every click, with "0" for the main-menu wheel button.
        if (PlayerPrefs.GetInt("SendDataWhellMainBtn", 0) == 0)
        {
            PlayerPrefs.SetInt("SendDataWhellMainBtn", 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Whell_1_InputWhell, "0");
        }
        if (PlayerPrefs.GetInt("SendDataTotalInputWhell", 0) == 0)
        {
            PlayerPrefs.SetInt("SendDataTotalInputWhell", 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Whell_1_TotalInput);
        }
        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Whell_1_InputTime, "0");
    }

    void SendInputWhell(string _type = "")
    {
        // Each entry code gets its own once-only key, for example "SendDataWhellMainBtn1". The
        // total key is shared with WhellMainBtnEvent, so the total event is sent once across all
        // entries.
        if (PlayerPrefs.GetInt("SendDataWhellMainBtn" + _type, 0) == 0)
        {
            PlayerPrefs.SetInt("SendDataWhellMainBtn" + _type, 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Whell_1_InputWhell, _type);
        }
        if (PlayerPrefs.GetInt("SendDataTotalInputWhell", 0) == 0)
        {
            PlayerPrefs.SetInt("SendDataTotalInputWhell", 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Whell_1_TotalInput);
        }
        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Whell_1_InputTime, _type);
    }

    public void DataMoneyAddBtnEvent()//主界面Update函数
    {
        //动作
        Singleton<UnityCallSDK>.Instance._go2WhellType = Go2WhellType.MoneyAdd;
        // Entry codes: 1 for add money, 2 for add medal, 3 for lack of money and 4 for lack of
        // medals. Each also sets the SDK's wheel entry type.
        SendInputWhell("1");
    }
    public void DataMedalAddBtnEvent()//主界面Update函数
    {
        //动作
        Singleton<UnityCallSDK>.Instance._go2WhellType = Go2WhellType.MedalAdd;
        SendInputWhell("2");
    }

    public void DataNeedMoneyGo()//主界面Update函数
    {
        //动作
        Singleton<UnityCallSDK>.Instance._go2WhellType = Go2WhellType.LackMoney;
        SendInputWhell("3");
    }
    public void DataNeedMedalGo()//主界面Update函数
    {
        //动作
        Singleton<UnityCallSDK>.Instance._go2WhellType = Go2WhellType.LackMedal;
        SendInputWhell("4");
    }







    void SendTryTurnTable(string type = "")
    {
        // Same once-per-install pattern as SendInputWhell, for the watch-ad attempt events. Code 0
        // is the main menu and 1 to 4 match the wheel entry codes.
        if (PlayerPrefs.GetInt("SendDataTryTurnTable" + type, 0) == 0)
        {
            PlayerPrefs.SetInt("SendDataTryTurnTable" + type, 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Whell_1_TryWatchAD, type);
        }
        if (PlayerPrefs.GetInt("SendDataTryTurnTotal_", 0) == 0)
        {
            PlayerPrefs.SetInt("SendDataTryTurnTotal_", 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Whell_1_TryWatchADTotal);
        }
        Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Whell_1_TryWatchTime, type);
    }

    public void SendTryTurnTableMain()//主界面Update函数
    {
        //动作
        SendTryTurnTable("0");
    }
    public void SendTryTurnTableAddMoney()//主界面Update函数
    {
        //动作
        SendTryTurnTable("1");
    }
    public void SendTryTurnTableAddMedal()//主界面Update函数
    {
        //动作
        SendTryTurnTable("2");
    }
    public void SendTryTurnTableLackMoney()//主界面Update函数
    {
        //动作
        SendTryTurnTable("3");
    }
    public void SendTryTurnTableLackMedal()//主界面Update函数
    {
        //动作
        SendTryTurnTable("4");
    }







    //Shop

    //进入商店发送
    public void SendDataOpenShop()//主界面Update函数
    {
        // The SendID constant is both the PlayerPrefs key and the event id, so the event is sent
        // only on the first shop visit. The value sent is the saved storeHasInputLevel string,
        // defaulting to "1".
        if (PlayerPrefs.GetInt(SendID.Shop_1_First_store_num, 0) == 0)
        {
            PlayerPrefs.SetInt(SendID.Shop_1_First_store_num, 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Shop_1_First_store_num, PlayerPrefs.GetString("storeHasInputLevel", "1"));
        }
    }

    //详情界面点购买

    //try
    void TryGetGun()
    {
        // Maps the SDK's selected gun to a report code: 1→"0", 2→"4", 3→"1", 4→"2", 5→"3". Gun 0
        // and the item value 30 fall to the default log.
        switch (Singleton<UnityCallSDK>.Instance.hasSelectWeapon)// 0 M9,1  MP5,2  ak47,3  m4,4  sd12，5  sniper
        {
            case 1:
                if (PlayerPrefs.GetInt(SendID.Shop_2_try_buy_gun_num + "1", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Shop_2_try_buy_gun_num + "1", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Shop_2_try_buy_gun_num, "0");
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt(SendID.Shop_2_try_buy_gun_num + "2", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Shop_2_try_buy_gun_num + "2", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Shop_2_try_buy_gun_num, "4");
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt(SendID.Shop_2_try_buy_gun_num + "3", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Shop_2_try_buy_gun_num + "3", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Shop_2_try_buy_gun_num, "1");
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt(SendID.Shop_2_try_buy_gun_num + "4", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Shop_2_try_buy_gun_num + "4", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Shop_2_try_buy_gun_num, "2");
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt(SendID.Shop_2_try_buy_gun_num + "5", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Shop_2_try_buy_gun_num + "5", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Shop_2_try_buy_gun_num, "3");
                }
                break;
            default:
                Debug.Log("购买枪支的上报数据出错");
                break;
        }
        // The total attempt event is sent once per install, whatever gun was selected.
        if (PlayerPrefs.GetInt(SendID.Shop_2_try_buy_gun_num_total, 0) == 0)
        {
            PlayerPrefs.SetInt(SendID.Shop_2_try_buy_gun_num_total, 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Shop_2_try_buy_gun_num_total);
        }
    }
    //success
    void SuccessGetGun()
    {
        // Uses the same gun-to-code mapping and once-per-gun keys as TryGetGun, under the success
        // event ids.
        switch (Singleton<UnityCallSDK>.Instance.hasSelectWeapon)// 0 M9,1  MP5,2  ak47,3  m4,4  sd12，5  sniper
        {
            case 1:
                if (PlayerPrefs.GetInt(SendID.Shop_2_success_buy_gun_num + "1", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Shop_2_success_buy_gun_num + "1", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Shop_2_success_buy_gun_num, "0");
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt(SendID.Shop_2_success_buy_gun_num + "2", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Shop_2_success_buy_gun_num + "2", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Shop_2_success_buy_gun_num, "4");
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt(SendID.Shop_2_success_buy_gun_num + "3", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Shop_2_success_buy_gun_num + "3", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Shop_2_success_buy_gun_num, "1");
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt(SendID.Shop_2_success_buy_gun_num + "4", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Shop_2_success_buy_gun_num + "4", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Shop_2_success_buy_gun_num, "2");
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt(SendID.Shop_2_success_buy_gun_num + "5", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Shop_2_success_buy_gun_num + "5", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Shop_2_success_buy_gun_num, "3");
                }
                break;
            default:
                Debug.Log("购买枪支的上报数据出错");
                break;
        }
        // The total success event is sent once per install, after any gun purchase that reaches
        // this call.
        if (PlayerPrefs.GetInt(SendID.Shop_2_success_buy_gun_num_total, 0) == 0)
        {
            PlayerPrefs.SetInt(SendID.Shop_2_success_buy_gun_num_total, 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Shop_2_success_buy_gun_num_total);
        }
    }

}
