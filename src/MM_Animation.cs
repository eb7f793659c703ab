/*
 * Switches between the main-menu panels. Each transition slides MainMenu and one panel in or out
 * through GAui, records the open panel in status, and notifies the SDK through U3dCallSDK. It
 * sends "905" when leaving the main menu and "904" when returning, and OnEnable also sends "904";
 * ShopToStore sends neither. Update maps the Escape key to the return transition for whatever
 * panel status names.
 */
using UnityEngine;
using SSAA;
using SEC;
public class MM_Animation : MonoBehaviour
{

    #region GUI Animation
    public Canvas m_Canvas;
    public GAui MainMenu;
    public GAui Store;
    public GAui Shop;
    public GAui Quest;
    public GAui LevelSelection;
    public GAui Score;
    public GAui Setting;

    public GAui QuestMedal;
    public GAui ShopMedal;
    public GAui ShopCash;
    public GameObject Fire;

    public GameObject Exit_window;

    #endregion
    void Awake()
    {
        if (enabled)
        {
            // With auto animation off, panels move only through the explicit MoveIn and MoveOut
            // calls in this class.
            GUIAnimSystem.Instance.m_AutoAnimation = false;
        }
    }

    void OnEnable()
    {
        UnityCallSDK.U3dCallSDK("904");
    }

    /// <summary>
    /// Must match the case labels in Update exactly, including the lowercase "setting". "Menu" has
    /// no case, so Escape on the main menu does nothing.
    /// </summary>
    string status = "Menu";
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            switch (status)
            {
                case "Levelselection":
                    LevelSelectionToMenu();
                    break;
                case "Shop":
                    // Escape from the shop also calls MM_manager.ShoptoMenu before sliding back.
                    GetComponent<MM_manager>().ShoptoMenu();
                    ShopToMenu();
                    break;
                // Leaving Score, Store, Quest or Settings by Escape turns Fire back on. The
                // level-selection and shop cases leave it as it is.
                case "Score":
                    ScoreToMenu();
                    Fire.SetActive(true);
                    break;
                case "Store":
                    StoreToMenu();
                    Fire.SetActive(true);
                    break;
                case "Quest":
                    QuestToMenu();
                    Fire.SetActive(true);
                    break;
                case "setting":
                    SettingToMenu();
                    Fire.SetActive(true);
                    break;
            }
        }
    }
    void Start()
    {
        MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        GUIAnimSystem.Instance.SetGraphicRaycasterEnable(m_Canvas, true);
    }
    public void MenuToLevelSelection()
    {
        status = "Levelselection";
        MainMenu.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        LevelSelection.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        UnityCallSDK.U3dCallSDK("905");
        Singleton<UnityCallSDK>.Instance.OnSelectADs();
        //添加畅玩礼包显示
        if (!Singleton<UnityCallSDK>.Instance.hasGetChangwan)
        {
            // The gift panel is considered only while hasGetChangwan is false. It is shown when
            // the first returned string is "2" or "3" and hidden for any other value.
            string result = UnityCallSDK.U3dCallSDKReturnString(ADsID.ChangwanGift)[0];// 获取到的广告Id
            GetComponent<MM_manager>().changwanUI.SetActive(result == "2" || result == "3");
        }
    }
    public void LevelSelectionToMenu()
    {
        status = "Menu";
        MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        LevelSelection.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        UnityCallSDK.U3dCallSDK("904");
    }
    public void MenuToShop()
    {
        print("进商店1");
        status = "Shop";
        MainMenu.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        // Turning the shop off and on again runs its components' OnDisable and OnEnable before it
        // slides in.
        Shop.gameObject.SetActive(false);
        Shop.gameObject.SetActive(true);
        Shop.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        UnityCallSDK.U3dCallSDK("905");
        // hasOpenShop stays true while the shop is open and is cleared by ShopToMenu and
        // ShopToStore. The banner is closed when the shop opens.
        Singleton<UnityCallSDK>.Instance.hasOpenShop = true;
        Singleton<UnityCallSDK>.Instance.CloseBanner();
    }
    public void MenuToScore()
    {
        status = "Score";
        MainMenu.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        Score.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        UnityCallSDK.U3dCallSDK("905");
    }
    public void MenuToStore()
    {
        status = "Store";
        MainMenu.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        Store.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        UnityCallSDK.U3dCallSDK("905");
    }
    public void MenuToQuest()
    {
        status = "Quest";
        MainMenu.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        Quest.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        UnityCallSDK.U3dCallSDK("905");
    }
    public void MenuToSetting()
    {
        status = "setting";
        MainMenu.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        Setting.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        UnityCallSDK.U3dCallSDK("905");
    }

    public void ShopToMenu()
    {
        status = "Menu";
        Singleton<UnityCallSDK>.Instance.hasOpenShop = false;
        MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        Shop.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        UnityCallSDK.U3dCallSDK("904");
    }
    public void StoreToMenu()
    {
        status = "Menu";
        MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        Store.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        UnityCallSDK.U3dCallSDK("904");
    }
    public void ShopToStore()
    {
        // Goes straight from shop to store without passing the main menu. MainMenu stays out, and
        // with status set to "Store", Escape then returns to the menu.
        status = "Store";
        Singleton<UnityCallSDK>.Instance.hasOpenShop = false;
        Store.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        Shop.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
    }
    public void QuestToMenu()
    {
        status = "Menu";
        MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        Quest.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        UnityCallSDK.U3dCallSDK("904");
    }
    public void ScoreToMenu()
    {
        status = "Menu";
        MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        Score.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        UnityCallSDK.U3dCallSDK("904");
    }
    public void SettingToMenu()
    {
        status = "Menu";
        MainMenu.MoveIn(GUIAnimSystem.eGUIMove.SelfAndChildren);
        Setting.MoveOut(GUIAnimSystem.eGUIMove.SelfAndChildren);
        UnityCallSDK.U3dCallSDK("904");
    }
    /// <summary>
    /// The medal and cash helpers move only the element itself, not its children.
    /// </summary>
    public void QuestMedalA()
    {
        QuestMedal.MoveIn(GUIAnimSystem.eGUIMove.Self);
    }
    public void ShopCashA()
    {
        ShopCash.MoveIn(GUIAnimSystem.eGUIMove.Self);
    }
    public void ShopMedalA()
    {
        ShopMedal.MoveIn(GUIAnimSystem.eGUIMove.Self);
    }
}
