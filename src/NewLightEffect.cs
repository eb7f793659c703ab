/*
 * Plays the weapon upgrade effect. LightEffect shows a rotating light, floats and fades the level
 * text, then runs SetSliderEffect and waits for it to finish. SetSliderEffect works out damage,
 * range, accuracy and bomb values for the selected weapon's saved level. Each value first shows as
 * a green fill and then moves into the matching slider on NewSliderController. GetWeaponDate
 * supplies the per-weapon numbers from mm_manager. TwoFont runs two more text floats one after the
 * other, and CloseSelf stops every running step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewLightEffect : MonoBehaviour
{
    public NewSliderController _newSliderCtr;
    [Header("放入升级光效跟艺术字")]
    public GameObject _light;
    [Header("放入升级光效跟艺术字")]
    public GameObject _font;
    [Header("字体的其实位置")]
    public Vector3 _fontStartPos;
    [Header("字体的终点")]
    public Vector3 _fontEndPos;
    private XTweenPosition _xPosition;
    private XTweenAlpha _xAlpha;
    /// <summary>
    /// Weapon index taken from UnityCallSDK.Instance.hasSelectWeapon; 30 selects the grenade save
    /// key and not the gun save key.
    /// </summary>
    private int currentSelectItem;
    private int currentGunLv;
    /// <summary>
    /// These are stat values worked out in SetSliderEffect's first pass and reused after the wait,
    /// so the slider ends at the green preview's exact fill.
    /// </summary>
    private float _demageNum;
    private float _rangeNum;
    private float _correctNum;
    public GameObject _font1;
    public GameObject _font2;
    public float _fontMoveTime = 1f;

    [Header("文字出现后多久显示条动画")]

    public float _setSliderAfterFont = 0.5f;
    [Header("绿条显示的时间")]
    public float greenSliderShowTime = 1f;



    public void StartLightEffect()
    {
        gameObject.SetActive(true);
        StartCoroutine(LightEffect());
    }
    IEnumerator LightEffect()
    {
        _light.SetActive(true);
        _light.GetComponent<XTweenRotation>().enabled = true;
        _light.GetComponent<Image>().color= new Color(1f, 1f, 1f, 1f);
        // Waits briefly so the light is on screen before the level is read and the text starts
        // moving.
        yield return new WaitForSeconds(0.1f);
        currentSelectItem = UnityCallSDK.Instance.hasSelectWeapon;
        if (currentSelectItem == 30)
        {
            // Upgrade level defaults to 1 when nothing is saved, so the level-1 stats are the base
            // values.
            currentGunLv = PlayerPrefs.GetInt("NewGarnadeUplv" + currentSelectItem, 1);
        }
        else
        {
            currentGunLv = PlayerPrefs.GetInt("NewGunUplv" + currentSelectItem, 1);
        }
        _newSliderCtr.SetSliderHeaderLv(currentGunLv);


        _font.SetActive(true);

        _xPosition = _font.GetComponent<XTweenPosition>();
        _xPosition.from = _fontStartPos;
        _xPosition.to = _fontEndPos;
        _xPosition.duration = _fontMoveTime;
        _xPosition.enabled = true;

        _xAlpha = _font.GetComponent<XTweenAlpha>();
        _xAlpha.from = 1f;
        _xAlpha.to = 0f;
        _xAlpha.duration = _fontMoveTime;
        _xAlpha.enabled = true;

        yield return new WaitForSeconds(_setSliderAfterFont);
        _newSliderCtr._bombText.text = currentGunLv + "";
        yield return StartCoroutine(SetSliderEffect());
        //移除光效
        XTweenAlpha lightAlpha = _light.GetComponent<XTweenAlpha>();
        lightAlpha.from = 1f;
        lightAlpha.to = 0f;
        lightAlpha.duration = 0.2f;
        lightAlpha.enabled = true;
        yield return new WaitForSeconds(0.2f);
        lightAlpha.gameObject.SetActive(false);
        // Disabling this object stops its coroutines only at their next yield, so the
        // ShowGreenValue call below still runs in this step.
        gameObject.SetActive(false);
        _newSliderCtr.ShowGreenValue();
    }


    IEnumerator SetSliderEffect()
    {
        currentSelectItem = UnityCallSDK.Instance.hasSelectWeapon;

        if (currentSelectItem == 30)
        {
            currentGunLv = PlayerPrefs.GetInt("NewGarnadeUplv" + currentSelectItem, 1);
        }
        else
        {
            currentGunLv = PlayerPrefs.GetInt("NewGunUplv" + currentSelectItem, 1);
        }
        MM_manager.NewWeaponValue currentGunData = GetWeaponDate();
        //展示绿条

        _demageNum = currentGunData.DemageStartNum + (currentGunLv - 1) * currentGunData.DemageUpOneNum;
        // The green preview image is the first child of the slider's first child. It is shown
        // above the old slider value until the wait ends.
        Image _green1 = _newSliderCtr.demageSlider.transform.GetChild(0).GetChild(0).GetComponent<Image>();
        _green1.fillAmount = Mathf.Clamp(_demageNum / currentGunData.DemagePerMaxNum, 0, 1);
        _green1.gameObject.SetActive(true);

        _rangeNum = currentGunData.RangeStartNum + (currentGunLv - 1) * currentGunData.RangeUpOneNum;
        Image _green2 = _newSliderCtr.rangeSlider.transform.GetChild(0).GetChild(0).GetComponent<Image>();
        _green2.fillAmount = Mathf.Clamp(_rangeNum / currentGunData.RangePerMaxNum, 0, 1);
        _green2.gameObject.SetActive(true);

        _correctNum = currentGunData.CorrectStartNum + (currentGunLv - 1) * currentGunData.CorrectUpOneNum;
        Image _green3 = _newSliderCtr.correctSlider.transform.GetChild(0).GetChild(0).GetComponent<Image>();
        _green3.fillAmount = Mathf.Clamp(_correctNum / currentGunData.CorrectPerMaxNum, 0, 1);
        _green3.gameObject.SetActive(true);

        Image _green4 = _newSliderCtr._bombSlider.transform.GetChild(0).GetChild(0).GetComponent<Image>();
        // The bomb bar counts levels out of 5 and uses 5f to get float division. Level 3 gives
        // 0.6, and level 6 or higher clamps to 1.
        _green4.fillAmount = Mathf.Clamp(currentGunLv / 5f, 0, 1);
        _green4.gameObject.SetActive(true);

        // The green fills stay visible for greenSliderShowTime seconds before the real slider
        // values take them over.
        yield return new WaitForSeconds(greenSliderShowTime);

        _newSliderCtr.demageSlider.value = Mathf.Clamp(_demageNum / currentGunData.DemagePerMaxNum, 0, 1);
        _green1.gameObject.SetActive(false);
        _newSliderCtr.rangeSlider.value = Mathf.Clamp(_rangeNum / currentGunData.RangePerMaxNum, 0, 1);
        _green2.gameObject.SetActive(false);
        _newSliderCtr.correctSlider.value = Mathf.Clamp(_correctNum / currentGunData.CorrectPerMaxNum, 0, 1);
        _green3.gameObject.SetActive(false);
        _newSliderCtr._bombSlider.value = Mathf.Clamp(currentGunLv / 5f, 0, 1);
        _green4.gameObject.SetActive(false);

    }


    /// <summary>
    /// Maps weapon indexes 0 to 5 to their mm_manager data. Any other index, including 30, falls to
    /// the default case and returns _手雷.
    /// </summary>
    MM_manager.NewWeaponValue GetWeaponDate()
    {
        switch (UnityCallSDK.Instance.hasSelectWeapon)
        {
            case 0:
                return _newSliderCtr.mm_manager._M9;
            case 1:
                return _newSliderCtr.mm_manager._MP5;
            case 2:
                return _newSliderCtr.mm_manager._狙;
            case 3:
                return _newSliderCtr.mm_manager._AK47;
            case 4:
                return _newSliderCtr.mm_manager._M4;
            case 5:
                return _newSliderCtr.mm_manager._散弹;
            default:
                return _newSliderCtr.mm_manager._手雷;
        }
    }



    public void OpenTwoFont()
    {
        StartCoroutine(TwoFont());
    }
    IEnumerator TwoFont()
    {
        // Each wait is shorter than _fontMoveTime, so the floats overlap. With the default of 1
        // second, _font1 starts at 0.8s and _font2 at 1.5s.
        yield return new WaitForSeconds(_fontMoveTime - 0.2f);
        _font1.SetActive(true);

        XTweenPosition _xPosition1 = _font1.GetComponent<XTweenPosition>();
        _xPosition1.from = _fontStartPos;
        _xPosition1.to = _fontEndPos;
        _xPosition1.duration = _fontMoveTime;
        _xPosition1.enabled = true;

        XTweenAlpha _xAlpha1 = _font1.GetComponent<XTweenAlpha>();
        _xAlpha1.from = 1f;
        _xAlpha1.to = 0f;
        _xAlpha1.duration = _fontMoveTime;
        _xAlpha1.enabled = true;

        yield return new WaitForSeconds(_fontMoveTime - 0.3f);
        _font2.SetActive(true);

        XTweenPosition _xPosition2 = _font2.GetComponent<XTweenPosition>();
        _xPosition2.from = _fontStartPos;
        _xPosition2.to = _fontEndPos;
        _xPosition2.duration = _fontMoveTime;
        _xPosition2.enabled = true;

        XTweenAlpha _xAlpha2 = _font2.GetComponent<XTweenAlpha>();
        _xAlpha2.from = 1f;
        _xAlpha2.to = 0f;
        _xAlpha2.duration = _fontMoveTime;
        _xAlpha2.enabled = true;


    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void CloseSelf()
    {
        StopAllCoroutines();
        // Resets the selected weapon to index 0, so a later effect uses weapon 0 unless something
        // else sets the selection again.
        UnityCallSDK.Instance.hasSelectWeapon = 0;
        gameObject.SetActive(false);
    }
}
