/*
 * Drives a weapon shop panel: each frame while the shop is open, it polls the selected weapon id
 * held by the UnityCallSDK singleton. When that id changes, it rebuilds the level label, stat
 * sliders, price block, buttons and list highlight. Levels, purchase flags, coin totals, ad-track
 * flags and one-shot report flags live in PlayerPrefs, and most reads go straight to PlayerPrefs
 * rather than to fields. Ids 0 to 5 have their own stat record and level key, while id 30 uses a
 * separate grenade key capped at level 5. Coin upgrades, MM_manager purchases and a video-ad
 * triple upgrade each write PlayerPrefs first and then re-run the UI and reporting helpers.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewSliderController : MonoBehaviour {

    public MM_manager mm_manager;

    public Text oldTitleText;
    public Text newTitleText;

    public Text _lv;
    /// <summary>
    /// Level of the selected item, set in OnValueChangedEvent and used by SetGunSlider;
    /// UpLevelBtnEvent declares a local of the same name, so coin upgrades leave this field as it
    /// was.
    /// </summary>
    int currentGunLv;
    public Text demageText;
    public Text rangeText;
    public Text correctText;

    /// <summary>
    /// Stat values from the last SetGunSlider call, used only for the slider text and fill.
    /// </summary>
    float _demageNum;
    float _rangeNum;
    float _correctNum;

    public Slider demageSlider;
    public Slider rangeSlider;
    public Slider correctSlider;
    public Slider _bombSlider;
    public Text _bombText;

    [Header("显示当前物品的价格")]
    public Text GunPriceText;

    float useInDelay;
    bool isStartDelay;

    [Header("武器选项列表")]
    public Transform _weaponScroll;

    [Header("用于价格的显示")]
    public Sprite _medal;
    [Header("用于价格的显示")]
    public Sprite _money;
    public Image showPriceIcon;
    public GameObject _garnadeImage;

    /// <summary>
    /// Starts at -1, so on the first open frame any real id from the SDK differs and a full refresh
    /// runs; it also picks the PlayerPrefs keys for the current item.
    /// </summary>
    int lastSelectGun = -1;

    [Header("选中、非选中框")]
    public Sprite _select;
    [Header("选中、非选中框")]
    public Sprite _unSelect;
    /// <summary>
    /// Child index of the highlighted list entry, or -1 when the id has no entry.
    /// </summary>
    int selectID;

    public GameObject _buyBtn;
    public GameObject _upBtn;
    public GameObject _replaceBtn;

    /// <summary>
    /// Real time of the last accepted upgrade click, used for the 0.6 second debounce.
    /// </summary>
    float aClickTime;
    public NewLightEffect _newLightEffect;

    [Header("升级的特殊广告位")]
    public GameObject _upLevelAdBtn;

    /// <summary>
    /// While the ad offer is shown, the ad button takes the upgrade button's normal spot, and the
    /// upgrade button moves up from y -28.5 to y 42, a shift of 70.5 units.
    /// </summary>
    private Vector2 btnNormalVec = new Vector2(298f, -28.5f);
    private Vector2 newPos = new Vector2(298f, 42f);
    public GameObject priceObj;

    void OnValueChangedEvent()
    {
        newTitleText.text = oldTitleText.text;


        // Grenade levels use the NewGarnadeUplv key and guns use the NewGunUplv key, both suffixed
        // with the id; a missing key counts as level 1.
        currentGunLv = (lastSelectGun==30)?PlayerPrefs.GetInt("NewGarnadeUplv" + lastSelectGun,1):PlayerPrefs.GetInt("NewGunUplv" + lastSelectGun, 1);
        SetSliderHeaderLv(currentGunLv);
        // The video-ad triple level-up is offered only for guns; the grenade hides its button.
        if (lastSelectGun != 30) {
            UpLevelADsCheck(currentGunLv);
        }
        else {
            CloseADsLevelUp();
        }
        ShowGreenValue();
        if (lastSelectGun == 30)
        {
            demageSlider.gameObject.SetActive(false);
            rangeSlider.gameObject.SetActive(false);
            correctSlider.gameObject.SetActive(false);
            _bombSlider.gameObject.SetActive(true);

            _bombText.text = currentGunLv + "";
            // Grenade fill is the level over its cap of 5, so level 3 gives 0.6; the float
            // multiply keeps this from becoming integer division.
            _bombSlider.value = currentGunLv * 1.0f / 5;
        }
        else
        {
            demageSlider.gameObject.SetActive(true);
            rangeSlider.gameObject.SetActive(true);
            correctSlider.gameObject.SetActive(true);
            _bombSlider.gameObject.SetActive(false);
            SetGunSlider();
        }

        // Hides the price block at the cap; otherwise calls SetPriceUI to set the price, icon and
        // buttons.
        CheckItemPriceisFull(lastSelectGun);


        SetScrollUI();
    }

    void Update()
    {
        // Nothing refreshes while the shop is closed; the change check below is what turns a
        // selection made elsewhere into a UI rebuild.
        if (Singleton<UnityCallSDK>.Instance.hasOpenShop == false)
        {
            return;
        }
        if (lastSelectGun != Singleton<UnityCallSDK>.Instance.hasSelectWeapon)
        {
            lastSelectGun = Singleton<UnityCallSDK>.Instance.hasSelectWeapon;
            OnValueChangedEvent();
        }
    }



    /// <summary>
    /// Maps ids 0 to 5 to their stat records; every other id, 30 included, falls through to the
    /// default _手雷 record.
    /// </summary>
    MM_manager.NewWeaponValue GetWeaponDate()
    {
        switch (lastSelectGun)
        {
            case 0:
                return mm_manager._M9;
            case 1:
                return mm_manager._MP5;
            case 2:
                return mm_manager._狙;
            case 3:
                return mm_manager._AK47;
            case 4:
                return mm_manager._M4;
            case 5:
                return mm_manager._散弹;
            default:
                return mm_manager._手雷;
        }
    }

    void SetGunSlider()
    {
        MM_manager.NewWeaponValue gunData = GetWeaponDate();
        // Each stat grows linearly from its level-1 value. With start 10, step 2 and level 5, the
        // value is 10 + 4 × 2 = 18; with a max of 40 the slider shows 0.45, and the text truncates
        // to an int.
        _demageNum = gunData.DemageStartNum + (currentGunLv - 1) * gunData.DemageUpOneNum;
        demageText.text = ((int)_demageNum)+"";
        demageSlider.value = Mathf.Clamp(_demageNum / gunData.DemagePerMaxNum, 0, 1);


        _rangeNum = gunData.RangeStartNum + (currentGunLv - 1) * gunData.RangeUpOneNum;
        rangeText.text = ((int)_rangeNum) + "";
        rangeSlider.value = Mathf.Clamp(_rangeNum / gunData.RangePerMaxNum, 0, 1);


        _correctNum = gunData.CorrectStartNum + (currentGunLv - 1) * gunData.CorrectUpOneNum;
        correctText.text = ((int)_correctNum) + "";
        correctSlider.value = Mathf.Clamp(_correctNum / gunData.CorrectPerMaxNum, 0, 1);


    }


    bool CheckGunHasBuy(int gunID)
    {
        // A missing key reads as 0, so a gun counts as bought only once the flag is exactly 1.
        return PlayerPrefs.GetInt("IsGunBuyed" + gunID) == 1;
    }


    int GetUpPrice() {
        // Prices the step to the next level: 300 for level 2, rising by 200 per level to 3900 for
        // level 20. For example, stored level 7 gives next level 8 and a price of 1500. The 999999
        // for a 21st level and the 0 for anything else lie outside the normal range, since callers
        // stop at level 20.
        switch (PlayerPrefs.GetInt("NewGunUplv" + lastSelectGun,1)+1) {
            case 2:
                return 300;
            case 3:
                return 500;
            case 4:
                return 700;
            case 5:
                return 900;
            case 6:
                return 1100;
            case 7:
                return 1300;
            case 8:
                return 1500;
            case 9:
                return 1700;
            case 10:
                return 1900;
            case 11:
                return 2100;
            case 12:
                return 2300;
            case 13:
                return 2500;
            case 14:
                return 2700;
            case 15:
                return 2900;
            case 16:
                return 3100;
            case 17:
                return 3300;
            case 18:
                return 3500;
            case 19:
                return 3700;
            case 20:
                return 3900;
            case 21:
                return 999999;
            default:
                return 0;
        }
    }

    int GetGarnadeUpPrice()
    {
        // Next-level grenade price: 1000 for level 2, plus 500 per level to 2500 for level 5, and
        // 999999 past the cap.
        switch (PlayerPrefs.GetInt("NewGarnadeUplv" + lastSelectGun, 1) + 1)
        {
            case 2:
                return 1000;
            case 3:
                return 1500;
            case 4:
                return 2000;
            case 5:
                return 2500;
            case 6:
                return 999999;
            default:
                return 0;
        }
    }



    /// <summary>
    /// Translates a weapon id into its position in the scroll list, whose order differs from the id
    /// order (id 2 is child 5, id 3 is child 2); unknown ids give -1, and nothing is highlighted.
    /// </summary>
    int GetNewChildIndex()
    {
        switch (lastSelectGun)
        {
            case 0:
                return 0;
            case 1:
                return 1;
            case 2:
                return 5;
            case 3:
                return 2;
            case 4:
                return 4;
            case 5:
                return 3;
            case 30:
                return 6;
            default:
                return -1;
        }
    }
    /// <summary>
    /// Bought guns show the next upgrade price with the money icon. Unbought guns show the purchase
    /// price with the medal icon. Anything above id 6 is treated as the grenade. The price block,
    /// hidden at an item's cap, is shown again.
    /// </summary>
    void SetPriceUI()
    {
        priceObj.SetActive(true);
        if (lastSelectGun <= 6)
        {
            if (CheckGunHasBuy(lastSelectGun))
            {
                GunPriceText.text = GetUpPrice() + "";
                showPriceIcon.overrideSprite = _money;
                if (_buyBtn)
                {
                    _buyBtn.SetActive(false);
                }
                if (_upBtn)
                {
                    _upBtn.SetActive(true);
                }
                if (_replaceBtn)
                {
                    // The replace button is hidden when this gun already sits in either the
                    // Primary or the Secandary slot stored in PlayerPrefs, where -1 means the slot
                    // is empty.
                    if (PlayerPrefs.GetInt("Secandary",-1) == lastSelectGun ||PlayerPrefs.GetInt("Primary", -1) == lastSelectGun)
                    {
                        _replaceBtn.SetActive(false);
                    }
                    else {
                        _replaceBtn.SetActive(true);
                    }
                }
            }
            else
            {
                // The purchase price comes from MM_manager's GunPrice array, indexed by the weapon
                // id itself.
                GunPriceText.text = mm_manager.OBWeapon.GunPrice[lastSelectGun] + "";
                showPriceIcon.overrideSprite = _medal;
                if (_buyBtn)
                {
                    _buyBtn.SetActive(true);
                }
                if (_upBtn)
                {
                    _upBtn.SetActive(false);
                }
                if (_replaceBtn)
                {
                    _replaceBtn.SetActive(false);
                }
            }

            if (_garnadeImage)
            {
                _garnadeImage.SetActive(false);
                Debug.Log("执行了 关闭手雷图片");
            }
        }
        else
        {
            if (_buyBtn)
            {
                _buyBtn.SetActive(false);
            }
            if (_upBtn)
            {
                _upBtn.SetActive(true);
            }
            if (_garnadeImage)
            {
                _garnadeImage.SetActive(true);
            }
            GunPriceText.text = GetGarnadeUpPrice() + "";
            showPriceIcon.overrideSprite = _money;
            if (_replaceBtn)
            {
                _replaceBtn.SetActive(false);
            }
        }
    }

    void SetScrollUI()
    {
        // Clears all seven entries before highlighting one, so no earlier selection stays marked;
        // _weaponScroll needs at least seven children, and only the first six get SetAngleIcon.
        for (int i = 0; i < 7; i++)
        {
            _weaponScroll.GetChild(i).GetComponent<Image>().overrideSprite = _unSelect;
            if (i < 6)
            {
                _weaponScroll.GetChild(i).GetComponent<MyGunPanel>().SetAngleIcon();
            }
        }

        selectID = GetNewChildIndex();
        if (selectID >= 0)
        {
            _weaponScroll.GetChild(selectID).GetComponent<Image>().overrideSprite = _select;
        }
    }

    public void RefreshScrollUI() {
        SetScrollUI();
    }

    public void BuyGunEvent()
    {
        // MM_manager handles the purchase and calls back BuySuccess or BuyDefault.
        mm_manager.NewBuyGunFunc(BuySuccess, BuyDefault);
    }
    void BuySuccess()
    {
        // The first successful purchase ever, tracked by NewBuyGunFirst, also calls
        // mm_manager.Secondary once.
        if (PlayerPrefs.GetInt("NewBuyGunFirst", 0) == 0)
        {
            PlayerPrefs.SetInt("NewBuyGunFirst", 1);
            mm_manager.Secondary();
        }
        SetPriceUI();
        SetScrollUI();
        mm_manager._newMessage.ShowMessage("恭喜您获得" + oldTitleText.text, ShowMessageType.BuySuccess);
    }
    void BuyDefault()
    {
        Debug.Log("购买失败的方法");
        // Opens the add-coins panel with false, whereas a coin upgrade without enough coins passes
        // true.
        mm_manager._addCoinsController.OpenAddCoins(false);
    }


    public void UpLevelBtnEvent() {
        // Real time is used so the 0.6 second guard still works when the time scale is paused.
        if (Time.realtimeSinceStartup - aClickTime < 0.6f) {
            return;
        }
        aClickTime = Time.realtimeSinceStartup;

        if (lastSelectGun < 30)
        {
            int currentGunLv = PlayerPrefs.GetInt("NewGunUplv" + lastSelectGun, 1);
            if (currentGunLv >= 20)
            {
                mm_manager._newMessage.ShowMessage("此武器已达到满级", ShowMessageType.None);
                return;
            }
            // The attempt is reported before the coin check, so tries that fail for lack of coins
            // are counted too.
            SendDataTryUpGun();
            if (PlayerPref.TotalDoller >= GetUpPrice())
            {
                // Deduction comes before the level write because GetUpPrice reads the stored
                // level. It must return the current step's price here and in the subtraction, and
                // it only moves on to the next level's price after the write.
                mm_manager.animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - GetUpPrice(), "shopCashAnaimation");

                PlayerPref.TotalDoller -= GetUpPrice();
                PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
                PlayerPrefs.SetInt("NewGunUplv" + lastSelectGun, currentGunLv + 1);

                int nextLevel = currentGunLv + 1;
                // Each gun has an ad track, stored as 1 or -1 and flipped by multiplying by -1.
                // Track 1 offers the ad at levels 3, 8, 13 and 17 and switches at 4, 9, 14 and 18;
                // track 2 offers at 5, 10 and 15 and switches at 6, 11 and 16. Upgrading by coins
                // from level 1 therefore offers the ad at 3, 5, 8, 10, 13, 15 and 17.
                if ((nextLevel == 4 || nextLevel == 9 || nextLevel == 14 || nextLevel == 18) && IsFirstUpAD()
                 || (nextLevel == 6 || nextLevel == 11 || nextLevel == 16) && !IsFirstUpAD())
                {
                    PlayerPrefs.SetInt("isFirstUpADs" + lastSelectGun, -1 * PlayerPrefs.GetInt("isFirstUpADs" + lastSelectGun, 1));
                    // The singleton's isFirstUpADs is toggled in step with the stored flag.
                    Singleton<UnityCallSDK>.Instance.isFirstUpADs = !Singleton<UnityCallSDK>.Instance.isFirstUpADs;
                }

                _newLightEffect.StartLightEffect();
                // Runs with the new level after the track flip above, so the ad button follows the
                // track now in force.
                UpLevelADsCheck(currentGunLv + 1);
                CheckItemPriceisFull(lastSelectGun);
                SendDataSuccessUpGun();
                SendGunLevelData(currentGunLv + 1);
            }
            else
            {
                // Not enough coins: opens the add-coins panel instead of upgrading.
                mm_manager._addCoinsController.OpenAddCoins(true);
            }

        }
        else
        {
            // Grenade branch, taken for any id of 30 or more; the grenade sends no try or ad
            // reports, only the level reached, through SendDataBoomLevel.
            int garnadeGunLv = PlayerPrefs.GetInt("NewGarnadeUplv" + lastSelectGun, 1);
            if (garnadeGunLv >= 5)
            {
                mm_manager._newMessage.ShowMessage("手雷已达到满级", ShowMessageType.None);
                return;
            }
            if (PlayerPref.TotalDoller >= GetGarnadeUpPrice())
            {
                mm_manager.animation_number(PlayerPref.TotalDoller, PlayerPref.TotalDoller - GetGarnadeUpPrice(), "shopCashAnaimation");


                PlayerPref.TotalDoller -= GetGarnadeUpPrice();
                PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
                PlayerPrefs.SetInt("NewGarnadeUplv" + lastSelectGun, garnadeGunLv + 1);
                CheckItemPriceisFull(lastSelectGun);
                _newLightEffect.StartLightEffect();
                SendDataBoomLevel(garnadeGunLv + 1);


            }
        }

    }



    /// <summary>
    /// Shows the ad triple-upgrade button only at the trigger levels of the gun's current track and
    /// hides it at every other level.
    /// </summary>
    void UpLevelADsCheck(int currentLevel)
    {
        Debug.Log("检测的等级为：" + currentLevel + " , 第一条线？：" + IsFirstUpAD() + "  , + 枪支：" + lastSelectGun);
        if (IsFirstUpAD())
        {
            if (currentLevel == 3 || currentLevel == 8 || currentLevel == 13 || currentLevel == 17)
            {
                Debug.Log("+A");
                OpenADsLevelUp();
            }
            else
            {
                Debug.Log("+B");
                CloseADsLevelUp();
            }
        }
        else
        {
            if (currentLevel == 5 || currentLevel == 10 || currentLevel == 15)
            {
                Debug.Log("+C");
                OpenADsLevelUp();
            }
            else
            {
                Debug.Log("+D");
                CloseADsLevelUp();
            }
        }
    }

    bool IsFirstUpAD()
    {
        if (PlayerPrefs.GetInt("isFirstUpADs" + lastSelectGun, 1) == 1)
        {
            return true;
        }
        return false;
    }


    public void ADsUpLevelBtnEvent()
    {
        // Reports the level at the moment of the ad attempt, once per gun and level, before the
        // SDK call.
        SendDataWeaponTryUpGun(PlayerPrefs.GetInt("NewGunUplv" + lastSelectGun));
        Debug.Log("点击了视频升级按钮");
        // The SDK plays the ad and calls back SuccessUp or DefaultUp.
        Singleton<UnityCallSDK>.Instance.Up3LevelByADs(SuccessUp, DefaultUp);
    }

    void SuccessUp()
    {
        Singleton<UnityCallSDK>.Instance.isUpLevelSend = false;
        // Adds three levels at once without flipping the ad track. From a trigger level, the new
        // level (e.g. 3 to 6 on track 1, or 5 to 8 on track 2) is not a trigger on the same track,
        // so the button stays hidden, and 17 lands exactly on the cap of 20.
        PlayerPrefs.SetInt("NewGunUplv" + lastSelectGun, PlayerPrefs.GetInt("NewGunUplv" + lastSelectGun) + 3);
        CloseADsLevelUp();
        CheckItemPriceisFull(lastSelectGun);
        ShowGreenValue();
        _newLightEffect.StartLightEffect();
        _newLightEffect.OpenTwoFont();
        UpLevelADsCheck(PlayerPrefs.GetInt("NewGunUplv" + lastSelectGun, 0));
        SendDataSuccessADsUplevel(PlayerPrefs.GetInt("NewGunUplv" + lastSelectGun));
        // GunLevelData fills in a report for each level skipped by the three-level jump.
        SendGunLevelData(PlayerPrefs.GetInt("NewGunUplv" + lastSelectGun));
    }
    void DefaultUp()
    {
        Debug.Log("连升3级失败方法触发了");
        Singleton<UnityCallSDK>.Instance.isUpLevelSend = false;
        // A failed ad moves the gun to the other track; for example, at level 3 on track 1 the
        // next offer comes at level 5.
        PlayerPrefs.SetInt("isFirstUpADs" + lastSelectGun, -1 * PlayerPrefs.GetInt("isFirstUpADs" + lastSelectGun, 1));
        Singleton<UnityCallSDK>.Instance.isFirstUpADs = !Singleton<UnityCallSDK>.Instance.isFirstUpADs;
        CloseADsLevelUp();
    }




    public void SetSliderHeaderLv(int currentLv)
    {
        // Level 20 shows a full-level label instead of a number; one-digit levels get one more
        // space than two-digit ones so the number lines up. Grenade levels pass through here too,
        // and their cap of 5 is not marked.
        if (currentLv == 20)
        {
            _lv.text = "强化等级       已满级";
        }
        else if (currentLv > 9)
        {
            _lv.text = "强化等级            " + currentLv;
        }
        else
        {
            _lv.text = "强化等级             " + currentLv;
        }
    }

    void CheckItemPriceisFull(int currentID)
    {
        // The key prefix follows lastSelectGun while the suffix uses currentID, so callers pass
        // lastSelectGun to keep both on the same item.
        int currentGunLevel = (lastSelectGun == 30) ? PlayerPrefs.GetInt("NewGarnadeUplv" + currentID, 1) : PlayerPrefs.GetInt("NewGunUplv" + currentID, 1);
        if (lastSelectGun < 30)
        {
            if (currentGunLevel >= 20)
            {
                priceObj.SetActive(false);
            }
            else
            {
                SetPriceUI();
            }
        }
        else
        {
            if (currentGunLevel >= 5)
            {
                priceObj.SetActive(false);
            }
            else
            {
                SetPriceUI();
            }
        }
        
    }

    public void ShowGreenValue() {
    }

    void OpenADsLevelUp()
    {
        // Both buttons are repositioned together so they do not overlap.
        _upLevelAdBtn.GetComponent<RectTransform>().anchoredPosition = btnNormalVec;
        _upLevelAdBtn.SetActive(true);
        _upBtn.GetComponent<RectTransform>().anchoredPosition = newPos;
    }
    void CloseADsLevelUp()
    {
        _upLevelAdBtn.SetActive(false);
        // Closing puts the upgrade button back in its normal spot.
        _upBtn.GetComponent<RectTransform>().anchoredPosition = btnNormalVec;
    }

    void SelectZero()
    {
        // One-shot: the list scrolls back to the start only when the SDK flag is set, and the flag
        // is cleared either way.
        if (Singleton<UnityCallSDK>.Instance.storeOpenWeapon)
        {
            _weaponScroll.localPosition = Vector2.zero;
        }
        Singleton<UnityCallSDK>.Instance.storeOpenWeapon = false;
    }



    void SendDataTryUpGun()
    {
        // Keys off the singleton's selected id rather than lastSelectGun; Update keeps the two
        // equal while the shop is open. Each gun's first attempt is reported once, guarded by a
        // PlayerPrefs flag named by the report key plus the id. The value sent is not the id
        // itself; for example, id 0 sends "6".
        switch (Singleton<UnityCallSDK>.Instance.hasSelectWeapon)
        {
            case 0:
                if (PlayerPrefs.GetInt(SendID.Up_1_try_upgrade_num + "0", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Up_1_try_upgrade_num + "0", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_try_upgrade_num, "6", "");
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt(SendID.Up_1_try_upgrade_num + "1", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Up_1_try_upgrade_num + "1", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_try_upgrade_num, "0", "");
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt(SendID.Up_1_try_upgrade_num + "2", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Up_1_try_upgrade_num + "2", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_try_upgrade_num, "4", "");
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt(SendID.Up_1_try_upgrade_num + "3", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Up_1_try_upgrade_num + "3", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_try_upgrade_num, "1", "");
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt(SendID.Up_1_try_upgrade_num + "4", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Up_1_try_upgrade_num + "4", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_try_upgrade_num, "2", "");
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt(SendID.Up_1_try_upgrade_num + "5", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Up_1_try_upgrade_num + "5", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_try_upgrade_num, "3", "");
                }
                break;
            default:
                Debug.Log("升级武器的上报数据出错");
                break;
        }
        // A separate once-only report marks the first attempt on any gun.
        if (PlayerPrefs.GetInt(SendID.Up_1_total_try_upgrade_num, 0) == 0)
        {
            PlayerPrefs.SetInt(SendID.Up_1_total_try_upgrade_num, 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_total_try_upgrade_num, "", "");
        }
        
        
    }
    void SendDataSuccessUpGun()
    {
        switch (Singleton<UnityCallSDK>.Instance.hasSelectWeapon)
        {
            case 0:
                if (PlayerPrefs.GetInt(SendID.Up_1_success_upgrade_num + "0", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Up_1_success_upgrade_num + "0", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_success_upgrade_num, "6", "");
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt(SendID.Up_1_success_upgrade_num + "1", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Up_1_success_upgrade_num + "1", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_success_upgrade_num, "0", "");
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt(SendID.Up_1_success_upgrade_num + "2", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Up_1_success_upgrade_num + "2", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_success_upgrade_num, "4", "");
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt(SendID.Up_1_success_upgrade_num + "3", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Up_1_success_upgrade_num + "3", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_success_upgrade_num, "1", "");
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt(SendID.Up_1_success_upgrade_num + "4", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Up_1_success_upgrade_num + "4", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_success_upgrade_num, "2", "");
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt(SendID.Up_1_success_upgrade_num + "5", 0) == 0)
                {
                    PlayerPrefs.SetInt(SendID.Up_1_success_upgrade_num + "5", 1);
                    Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_success_upgrade_num, "3", "");
                }
                break;
            default:
                Debug.Log("升级武器的上报数据出错");
                break;
        }
        // Once-only report for the first successful upgrade of any gun.
        if (PlayerPrefs.GetInt(SendID.Up_1_total_success_upgrade_num, 0) == 0)
        {
            PlayerPrefs.SetInt(SendID.Up_1_total_success_upgrade_num, 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_1_total_success_upgrade_num, "", "");
        }

    }

    /// <summary>
    /// Sends every level from 2 up to _lv that has not been sent yet, storing each flag under the
    /// level below it. Reaching level 4 checks keys 1 to 3 and sends 2, 3 and 4, which lets a
    /// three-level ad jump report each skipped level.
    /// </summary>
    void GunLevelData(string _gunType, int _lv)
    {
        for (int i = 1; i < _lv; i++)
        {
            if (PlayerPrefs.GetInt(_gunType + i, 0) == 0)
            {
                PlayerPrefs.SetInt(_gunType + i, 1);
                Singleton<UnityCallSDK>.Instance.SendProgress(_gunType, (i + 1) + "", "");
            }
        }
    }
    void SendGunLevelData(int _lv)
    {
        switch (Singleton<UnityCallSDK>.Instance.hasSelectWeapon)
        {
            case 0:
                GunLevelData(SendID.Up_2_upgrade_handgun_num, _lv);
                break;
            case 1:
                GunLevelData(SendID.Up_2_upgrade_MP5_num, _lv);
                break;
            case 2:
                GunLevelData(SendID.Up_2_upgrade_AWM_num, _lv);
                break;
            case 3:
                GunLevelData(SendID.Up_2_upgrade_AK47_num, _lv);
                break;
            case 4:
                GunLevelData(SendID.Up_2_upgrade_M4_num, _lv);
                break;
            case 5:
                GunLevelData(SendID.Up_2_upgrade_shotgun_num, _lv);
                break;
            default:
                Debug.Log("升级武器的上报数据出错");
                break;
        }

    }


    /// <summary>
    /// Sends one report per report key and level, using the key plus the level as its once-only
    /// flag.
    /// </summary>
    void TryUpGun(string _gunType, int _lv)
    {
        if (PlayerPrefs.GetInt(_gunType + _lv, 0) == 0)
        {
            PlayerPrefs.SetInt(_gunType + _lv, 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(_gunType, _lv + "", "");
        }
    }

    void SendDataWeaponTryUpGun(int _lv)
    {
        switch (Singleton<UnityCallSDK>.Instance.hasSelectWeapon)
        {
            case 0:
                TryUpGun(SendID.Up_2_try_upgrade_handgun_num, _lv);
                break;
            case 1:
                TryUpGun(SendID.Up_2_try_upgrade_MP5_num, _lv);
                break;
            case 2:
                TryUpGun(SendID.Up_2_try_upgrade_AWM_num, _lv);
                break;
            case 3:
                TryUpGun(SendID.Up_2_try_upgrade_AK47_num, _lv);
                break;
            case 4:
                TryUpGun(SendID.Up_2_try_upgrade_M4_num, _lv);
                break;
            case 5:
                TryUpGun(SendID.Up_2_try_upgrade_shotgun_num, _lv);
                break;
            default:
                Debug.Log("升级武器的上报数据出错");
                break;
        }
    }
    /// <summary>
    /// Reuses TryUpGun with the success keys, so each level reached by ad is reported once per gun.
    /// </summary>
    void SendDataSuccessADsUplevel(int _lv)
    {
        switch (Singleton<UnityCallSDK>.Instance.hasSelectWeapon)
        {
            case 0:
                TryUpGun(SendID.Up_2_success_upgrade_handgun_num, _lv);
                break;
            case 1:
                TryUpGun(SendID.Up_2_success_upgrade_MP5_num, _lv);
                break;
            case 2:
                TryUpGun(SendID.Up_2_success_upgrade_AWM_num, _lv);
                break;
            case 3:
                TryUpGun(SendID.Up_2_success_upgrade_AK47_num, _lv);
                break;
            case 4:
                TryUpGun(SendID.Up_2_success_upgrade_M4_num, _lv);
                break;
            case 5:
                TryUpGun(SendID.Up_2_success_upgrade_shotgun_num, _lv);
                break;
            default:
                Debug.Log("升级武器的上报数据出错");
                break;
        }
    }


    void SendDataBoomLevel(int lv)
    {
        // Each grenade level reached is reported once, flagged under the key plus the level.
        if (PlayerPrefs.GetInt(SendID.Up_3_upgrade_boom_num + lv,0) == 0)
        {
            PlayerPrefs.SetInt(SendID.Up_3_upgrade_boom_num + lv, 1);
            Singleton<UnityCallSDK>.Instance.SendProgress(SendID.Up_3_upgrade_boom_num, lv + "", "");
        }
    }
}
