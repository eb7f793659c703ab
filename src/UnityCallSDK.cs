using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The bridge to the phone's SDK (ads, videos, billing, analytics) and the state that the menu and
/// the missions share across scene loads. Its object is named "UnityCallSDK".
/// </summary>
public class UnityCallSDK : Singleton<UnityCallSDK>
{
    //商城
    public bool hasOpenShop;
    public int hasSelectWeapon;
    public bool storeOpenWeapon;
    public bool isFirstUpADs = true;
    public bool isUpLevelSend;
    public bool hasGetChangwan;
    public Go2WhellType _go2WhellType;

    //复活
    public List<string> deadEnemy = new List<string>();
    public Vector3 deadPos;
    public bool isReliveStartGame;
    public bool isGodMode;

    //Banner 关闭后的回调
    public Action reactiveBanner;
    public Action cancleReactiveBanner;

    void Start()
    {
        NewBannerStyle banner = GetComponent<NewBannerStyle>();
        if (banner == null)
        {
            banner = gameObject.AddComponent<NewBannerStyle>();
        }
        banner.ForUnityCallSDK();
    }

    public static void U3dCallSDK(string id)
    {
        PhoneSDK.Call(id);
    }

    /// <summary>
    /// The SDK's comma-separated answer, split; [0] is the state.
    /// </summary>
    public static string[] U3dCallSDKReturnString(string id)
    {
        return PhoneSDK.Query(id).Split(',');
    }

    public static void SendQueryStateID(string id, Action<AndroidMessage> callback)
    {
        string[] answer = U3dCallSDKReturnString(id);
        callback(new AndroidMessage { state = answer[0], timeInterval = answer.Length > 1 ? answer[1] : string.Empty });
    }

    /// <summary>
    /// Sent by the SDK when the user closes a banner: it opens again later.
    /// </summary>
    public void OnBannerClosed()
    {
        if (reactiveBanner != null)
        {
            reactiveBanner();
        }
    }

    /// <summary>
    /// Sent by the SDK when a closed banner is to stay shut.
    /// </summary>
    public void OnBannerKeptClosed()
    {
        if (cancleReactiveBanner != null)
        {
            cancleReactiveBanner();
        }
    }

    public void CloseBanner()
    {
        U3dCallSDK(ADsID.CloseBanner);
    }

    public void OnSelectADs()
    {
        U3dCallSDK(ADsID.SelectADs);
    }

    public void OnPauseADs()
    {
        U3dCallSDK(ADsID.PauseADs);
    }

    public void OpenLoading()
    {
        U3dCallSDK(ADsID.OpenLoading);
    }

    public void HideLoading()
    {
        U3dCallSDK(ADsID.HideLoading);
    }

    /// <summary>
    /// The SDK's loading screen; the callback runs when it ends, in real time, so a paused game
    /// still gets it.
    /// </summary>
    public void Loading(Action onFinish)
    {
        U3dCallSDK(ADsID.Loading);
        StartCoroutine(AfterRealtime(0.5f, onFinish));
    }

    IEnumerator AfterRealtime(float seconds, Action action)
    {
        yield return new WaitForSecondsRealtime(seconds);
        action();
    }

    public void ShowText(string text)
    {
        PhoneSDK.Toast(text);
    }

    public void SendProgress(string id, string value = "", string extra = "")
    {
        PhoneSDK.Report(id, value, extra);
    }

    public void SendSelfProgress(string id, string value)
    {
        PhoneSDK.Report(id, value, string.Empty);
    }

    /// <summary>
    /// Purchases go to the store; only a paid answer runs the success callback.
    /// </summary>
    public void Buy300Medal(Action onPaid, string productID)
    {
        if (PhoneSDK.Pay(productID))
        {
            onPaid();
        }
    }

    static void Video(string id, Action onWatched, Action onSkipped = null)
    {
        if (PhoneSDK.ShowVideo(id))
        {
            onWatched();
        }
        else if (onSkipped != null)
        {
            onSkipped();
        }
    }

    /// <summary>
    /// A watched video stores its time under "lastCrash", the cooldown that UnityAdsExample reads.
    /// </summary>
    public void CrashVideo(Action onWatched)
    {
        Video(ADsID.CrashVideo, () =>
        {
            PlayerPrefs.SetString("lastCrash", DateTime.Now.ToString());
            onWatched();
        });
    }

    public void MedalVideo(Action onWatched)
    {
        Video(ADsID.MedalVideo, () =>
        {
            PlayerPrefs.SetString("lastMedal", DateTime.Now.ToString());
            onWatched();
        });
    }

    public void AddBullet(Action onWatched)
    {
        Video(ADsID.AddBullet, onWatched);
    }

    public void AddBlood2(Action onWatched)
    {
        Video(ADsID.AddBlood, onWatched);
    }

    public void AddGrenade(Action onWatched)
    {
        Video(ADsID.AddGrenade, onWatched);
    }

    public void AddArmor(Action onWatched)
    {
        Video(ADsID.AddArmor, onWatched);
    }

    /// <summary>
    /// One request at a time: the callbacks clear isUpLevelSend.
    /// </summary>
    public void Up3LevelByADs(Action onWatched, Action onSkipped)
    {
        if (isUpLevelSend)
        {
            return;
        }
        isUpLevelSend = true;
        Video(ADsID.Up3Level, onWatched, onSkipped);
    }

    /// <summary>
    /// The relive panel's button: after the video the mission reloads, the player comes back where
    /// he died and cannot be hurt for a while.
    /// </summary>
    public void ReliveByVideo()
    {
        Video(ADsID.ReliveRewardADs, () =>
        {
            isReliveStartGame = true;
            isGodMode = true;
            Time.timeScale = 1;
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        });
    }

    /// <summary>
    /// Opens the menu's weapon shop as its button does, once the menu has started.
    /// </summary>
    public void Move2Shop()
    {
        StartCoroutine(OpenShopWhenMenuStarted());
    }

    IEnumerator OpenShopWhenMenuStarted()
    {
        yield return null;
        MM_manager menu = FindObjectOfType<MM_manager>();
        if (menu != null)
        {
            menu.Open_Waapon();
            menu.GetComponent<MM_Animation>().MenuToShop();
            menu.SendDataOpenShop();
        }
    }
}
