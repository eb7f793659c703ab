/*
 * A weapon-swap pop-up shows the saved primary and secondary guns by name and image. OpenReplace
 * scales the panel in and fills the UI. ReplaceFinishBtnEvent asks for a refresh, and Update runs
 * it once about 0.03 seconds later. While the panel is active, allGuns stays hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewReplaceController : MonoBehaviour
{
    public XTweenScale _scale;
    public Text name2;
    public Text name1;
    public GameObject allGuns;
    [Header("展示枪支图片")]

    public Image _image2;
    [Header("展示枪支图片")]

    public Image _image1;
    [Header("0(M9)  1(MP5)  2(狙击） 3(AK47） 4(M4） 5(散弹) 6 空 ")]
    public Sprite[] _allGuns;
    private int first;
    private int second;
    private bool needSetUI = false;
    private float storeTime;

    public NewSliderController sliderCtr;


    public void OpenReplace()
    {
        gameObject.SetActive(true);
        _scale.from = Vector3.one * 0.3f;
        _scale.to = Vector3.one;
        _scale.duration = 0.3f;
        _scale.enabled = true;
        //刷新UI
        SetGunsUI();
    }


    void SetGunsUI()
    {

        name2.text = GetGunNameByID(PlayerPrefs.GetInt("Secandary", -1));
        name1.text = GetGunNameByID(PlayerPrefs.GetInt("Primary", -1));
        second = PlayerPrefs.GetInt("Secandary", -1);
        first = PlayerPrefs.GetInt("Primary", -1);
        // A missing save (-1) uses sprite slot 6, which the array header marks as empty.
        // GetGunNameByID shows "Error" for the same case.
        _image2.overrideSprite = _allGuns[second >= 0 ? second : 6];
        _image2.SetNativeSize();
        _image1.overrideSprite = _allGuns[first >= 0 ? first : 6];
        _image1.SetNativeSize();
    }


    void OnEnable()
    {
        allGuns.SetActive(false);
    }
    void OnDisable()
    {
        allGuns.SetActive(true);

    }
    string GetGunNameByID(int id)
    {
        switch (id)
        {
            case 0:
                return "M9";
            case 1:
                return "MP5";
            case 2:
                return "狙";
            case 3:
                return "AK47";
            case 4:
                return "M4";
            case 5:
                return "散弹";
            default:
                return "Error";
        }
    }
    public void ReplaceFinishBtnEvent()
    {
        needSetUI = true;
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (needSetUI)
        {
            // The time check comes before the add, so at 60 fps it adds 0.0167 and then 0.0333.
            // The refresh then runs on the third frame.
            if (storeTime >= 0.03f)
            {
                needSetUI = false;
                storeTime = 0f;
                SetGunsUI();
            }
            else
            {
                storeTime += Time.deltaTime;
            }
        }
    }
    public void CloseUIRefreshUI()
    {
        sliderCtr.RefreshScrollUI();
    }
    public void CloseReplaceBtn()
    {
        sliderCtr._replaceBtn.SetActive(false);

    }
}
