/*
 * A pop-up offers to send the player to the lucky wheel for more money or medals. OpenAddCoins
 * picks the money or medal sprite and text, remembers the choice, and scales the panel in. While
 * the panel is active the allGuns object stays hidden. Go2GetBtnEvent then moves from shop to
 * menu, opens the wheel and reports which currency was requested.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddCoinsController : MonoBehaviour
{
    public Sprite money;
    public Sprite medal;
    public Image titleImage;
    public Text message;
    public XTweenScale _scale;
    /// <summary>
    /// Set by OpenAddCoins and read later by Go2GetBtnEvent, so the button reports the currency the
    /// pop-up was opened for.
    /// </summary>
    private bool storeIsMoney;
    public GameObject allGuns;
    public MM_manager mm_manager;
    public MM_Animation mm_animation;
    public NewWhellCtr _newWhellCtr;

    public void OpenAddCoins(bool isMoney=true)
    {
        storeIsMoney = isMoney;
        if (isMoney)
        {
            Debug.Log("打开的是增加金币");
            titleImage.overrideSprite = money;
            message.text = "是否前往幸运转盘免费\n获取大量钞票";
        }
        else
        {
            Debug.Log("打开的 增加勋章");
            titleImage.overrideSprite = medal;
            message.text = "是否前往幸运转盘免费\n获取大量勋章";
        }
        gameObject.SetActive(true);
        _scale.from = Vector3.one * 0.3f;
        _scale.to = Vector3.one;
        _scale.duration = 0.3f;
        _scale.enabled = true;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnEnable()
    {
        allGuns.SetActive(false);
    }
    void OnDisable()
    {
        allGuns.SetActive(true);
    }
    public void Go2GetBtnEvent()
    {
        Debug.Log("点击了去免费领取");
        mm_manager.ShoptoMenu();
        mm_animation.ShopToMenu();
        _newWhellCtr.OpenWhell();
        // Hiding the panel here runs OnDisable, which shows allGuns again before the currency call
        // below.
        gameObject.SetActive(false);
        if (storeIsMoney)
        {
            mm_manager.DataNeedMoneyGo();
        }
        else
        {
            mm_manager.DataNeedMedalGo();
        }
       
    }
    /// <summary>
    /// Does the same shop-to-menu and wheel navigation as Go2GetBtnEvent, but leaves this panel
    /// active and reports no currency.
    /// </summary>
    public void AddBtnGo2Whell()
    {
        mm_manager.ShoptoMenu();
        mm_animation.ShopToMenu();
        _newWhellCtr.OpenWhell();
    }
  
}
