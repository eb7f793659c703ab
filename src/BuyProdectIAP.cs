/*
 * Runs in-app purchases and pays out their rewards. BuyItemMedal turns a number into a product id
 * such as "40medals" and stores it in productID. BuyItemCash maps the same number to an SDK
 * product and passes BuySuccess as the callback. On success, purchaseSucceededEvent writes a
 * pending reward into PlayerPrefs ("RewardCash" or "RewardMedal") and messages the "iaphandle"
 * object. That object's CashADs or MedalAdds then adds the pending amount to the saved total,
 * updates the text and clears the pending value.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyProdectIAP : MonoBehaviour
{
    //钻石  金币
    public Text TxtDoller;
    public Text TxtMedal;
    /// <summary>
    /// Set only by BuyItemMedal (for example 97 gives "97medals") and read by BuySuccess to choose
    /// the reward, so it must be set before the purchase starts.
    /// </summary>
    string productID;
    private void Awake()
    {
        
    }
    private void InitialCall()
    {
        
    }
    void Start()
    {

    }
    void Update()
    {

    }

    /// <summary>
    /// Any number that is not listed does nothing. For example, 97 requests ADsID.medal_1250. This
    /// method does not set productID, so calling it directly leaves the reward id from the last
    /// BuyItemMedal call.
    /// </summary>
    public void BuyItemCash(int cash)
    {
        switch (cash)
        {
            case 40:
                Singleton<UnityCallSDK>.Instance.Buy300Medal(BuySuccess, ADsID.medal_300);
                break;
            case 45:
                Singleton<UnityCallSDK>.Instance.Buy300Medal(BuySuccess, ADsID.medal_500);
                break;
            case 97:
                Singleton<UnityCallSDK>.Instance.Buy300Medal(BuySuccess, ADsID.medal_1250);
                break;
            case 250:
                Singleton<UnityCallSDK>.Instance.Buy300Medal(BuySuccess, ADsID.cash_1200);
                break;
            case 520:
                Singleton<UnityCallSDK>.Instance.Buy300Medal(BuySuccess, ADsID.cash_2000);
                break;
            case 1200:
                Singleton<UnityCallSDK>.Instance.Buy300Medal(BuySuccess, ADsID.cash_5000);
                break;
        }
    }


    /// <summary>
    /// productID is assigned before the purchase call so that BuySuccess can read it when the
    /// callback runs.
    /// </summary>
    public void BuyItemMedal(int Medal)
    {
        Debug.Log(Medal + "medals");
        productID = Medal + "medals";
        BuyItemCash(Medal);
    }

    void BuySuccess()
    {
        Debug.Log("支付成功 : " + productID);
        purchaseSucceededEvent(productID);
    }

    /// <summary>
    /// Reloads the total from PlayerPrefs, adds the pending RewardCash and saves the sum. It then
    /// resets RewardCash to 0 so a later call adds nothing again. For example, a total of 100 with
    /// 450 pending becomes 550.
    /// </summary>
    public void CashADs()
    {
        PlayerPref.TotalDoller = PlayerPrefs.GetInt("TotalDoller");
        PlayerPref.TotalDoller += PlayerPrefs.GetInt("RewardCash");
        PlayerPrefs.SetInt("TotalDoller", PlayerPref.TotalDoller);
        TxtDoller.text = PlayerPref.TotalDoller.ToString();
        PlayerPrefs.SetInt("RewardCash", 0);

    }

    /// <summary>
    /// Works the same way as CashADs, using the TotalMedal and RewardMedal keys and the medal text.
    /// </summary>
    public void MedalAdds()
    {
        PlayerPref.TotalMedal = PlayerPrefs.GetInt("TotalMedal");
        PlayerPref.TotalMedal += PlayerPrefs.GetInt("RewardMedal");
        PlayerPrefs.SetInt("TotalMedal", PlayerPref.TotalMedal);
        PlayerPrefs.SetInt("RewardMedal", 0);
        TxtMedal.text = PlayerPref.TotalMedal.ToString();
    }


    /// <summary>
    /// The pending reward is saved before SendMessage, so the handler can read it. Find returns
    /// null if no "iaphandle" object exists. An unknown id changes nothing. "removeads" only sets a
    /// flag and sends no message.
    /// </summary>
    public void purchaseSucceededEvent(string _id)
    {
        switch (_id)
       
        {
            case "cash210":
                PlayerPrefs.SetInt("RewardCash", 210);
                GameObject.Find("iaphandle").SendMessage("CashADs");
                break;
            case "cash450":
                PlayerPrefs.SetInt("RewardCash", 450);
                GameObject.Find("iaphandle").SendMessage("CashADs");
                break;
            case "cash1150":
                PlayerPrefs.SetInt("RewardCash", 1150);
                GameObject.Find("iaphandle").SendMessage("CashADs");
                break;
            case "cash2400":
                PlayerPrefs.SetInt("RewardCash", 2400);
                GameObject.Find("iaphandle").SendMessage("CashADs");
                break;
            case "cash5000":
                PlayerPrefs.SetInt("RewardCash", 5000);
                GameObject.Find("iaphandle").SendMessage("CashADs");
                break;
            case "40medals":
                PlayerPrefs.SetInt("RewardMedal", 300);
                GameObject.Find("iaphandle").SendMessage("MedalAdds");
                break;
            case "45medals":
                PlayerPrefs.SetInt("RewardMedal", 500);
                GameObject.Find("iaphandle").SendMessage("MedalAdds");
                break;
            case "97medals":
                PlayerPrefs.SetInt("RewardMedal", 1250);
                GameObject.Find("iaphandle").SendMessage("MedalAdds");
                break;
            // These ids credit cash, not medals. For example, "250medals" adds 1200 to
            // TotalDoller.
            case "250medals":
                PlayerPrefs.SetInt("RewardCash", 1200);
                GameObject.Find("iaphandle").SendMessage("CashADs");
                break;
            case "520medals":
                PlayerPrefs.SetInt("RewardCash", 2000);
                GameObject.Find("iaphandle").SendMessage("CashADs");
                break;
            case "1200medals":
                PlayerPrefs.SetInt("RewardCash", 5000);
                GameObject.Find("iaphandle").SendMessage("CashADs");
                break;
            case "removeads":
                PlayerPrefs.SetInt("IsRemoveAds", 1);
                break;
        }
    }

  }
