/*
 * Sends periodic banner ad requests through the UnityCallSDK singleton, and only after
 * ForUnityCallSDK has turned it on. Update waits a little over 0.6 seconds. Then InitBanner
 * registers the reopen and cancel callbacks and sends the first query. A coroutine then schedules
 * repeat queries using the interval the SDK returns. ReOpenBanner stops the repeats and schedules
 * a fresh SendBanner after closeRebackTime; CloseReOpenBanner cancels that pending send, and
 * OnDisable stops both.
 */
using UnityEngine;
using System.Collections;

public class NewBannerStyle : MonoBehaviour
{
    bool isUnityCallSDK;
    //update
    bool onActive;
    /// <summary>
    /// Adds up frame time while onActive is set and goes back to 0 once the delay has passed.
    /// </summary>
    float restoreTime = 0;
    bool canSend = true;

    /// <summary>
    /// Starts at 30 seconds and is overwritten by GetTimes whenever an SDK reply reports an
    /// interval.
    /// </summary>
    float repeatTime = 30;
    float closeRebackTime = 60;

    void InitBanner()
    {
        if (!isUnityCallSDK)
        {
            return;
        }
        // Plain assignment replaces any handler already stored on the singleton, so the most
        // recently initialized banner receives these callbacks.
        Singleton<UnityCallSDK>.Instance.cancleReactiveBanner = CloseReOpenBanner;
        Singleton<UnityCallSDK>.Instance.reactiveBanner = ReOpenBanner;
        SendBanner();

    }
    void OnEnable()
    {
    }
    public void ForUnityCallSDK()
    {
        isUnityCallSDK = true;
        onActive = true;
    }
    void Update()
    {
        if (onActive)
        {
            if (!isUnityCallSDK)
            {
                return;
            }
            // At 60 fps each frame adds about 0.0167, so InitBanner runs on roughly the 37th frame
            // and only once per activation.
            if (restoreTime > 0.6f)
            {
                InitBanner();
                onActive = false;
                restoreTime = 0;
            }
            else
            {
                restoreTime += Time.deltaTime;
            }
        }
    }

    void SendBanner()
    {
        if (!isUnityCallSDK)
        {
            return;
        }
        Debug.Log("打开了 Banner  : 第一次初始化");
        RepeatSendId();
        //重复发送
        StartCoroutine(DelayRepeatSend());
    }
    IEnumerator DelayRepeatSend()
    {
        yield return new WaitForSeconds(0.3f);
        // The interval is read only here, after the first query's callbacks may have updated
        // repeatTime; InvokeRepeating rejects a repeatTime of 0, so none is scheduled then and
        // the cancel below stops any earlier one.
        if (repeatTime > 0)
        {
            InvokeRepeating("RepeatSendId", repeatTime, repeatTime);
        }
        if (repeatTime == 0)
        {

            CancleRepeatSend();
        }
    }
    private void RepeatSendId()
    {
        if (!isUnityCallSDK)
        {
            return;
        }
        // While the shop is open no query goes out. The repeating invoke stays scheduled, so
        // queries resume once the flag clears.
        if(Singleton<UnityCallSDK>.Instance.hasOpenShop)
        {
            return;
        }
        Debug.Log("重复 打开了 Banner  " + gameObject.name);
        // All four slots are queried separately. Each reply with state 1 or 3 updates the interval
        // and opens its own slot, so the last such reply sets repeatTime.
        UnityCallSDK.SendQueryStateID(ADsID.OpenBanner,delegate(AndroidMessage message)
        {
            string state = message.state;
            if (state == "1" || state == "3")
            {
                GetTimes(message.timeInterval);
                UnityCallSDK.U3dCallSDK(ADsID.OpenBanner);        
            }
        }
        );
        UnityCallSDK.SendQueryStateID(ADsID.OpenBanner_01, delegate(AndroidMessage message)
        {
            string state = message.state;
            if (state == "1" || state == "3")
            {
                GetTimes(message.timeInterval);
                UnityCallSDK.U3dCallSDK(ADsID.OpenBanner_01);
            }
        }
        );
        UnityCallSDK.SendQueryStateID(ADsID.OpenBanner_02, delegate(AndroidMessage message)
        {
            string state = message.state;
            if (state == "1" || state == "3")
            {
                GetTimes(message.timeInterval);
                UnityCallSDK.U3dCallSDK(ADsID.OpenBanner_02);
            }
        }
        );
        UnityCallSDK.SendQueryStateID(ADsID.OpenBanner_03, delegate(AndroidMessage message)
        {
            string state = message.state;
            if (state == "1" || state == "3")
            {
                GetTimes(message.timeInterval);
                UnityCallSDK.U3dCallSDK(ADsID.OpenBanner_03);
            }
        }
        );

    }
    private void CancleRepeatSend()
    {
        if (!isUnityCallSDK)
        {
            return;
        }
        CancelInvoke("RepeatSendId");
    }

    void ReOpenBanner()
    {
        if (!isUnityCallSDK)
        {
            return;
        }
        if (closeRebackTime > 0)
        {
           
            // SendBanner restarts the repeat cycle when it fires. Cancelling the current repeats
            // here keeps them from running during the wait.
            Invoke("SendBanner", closeRebackTime);
            CancleRepeatSend();
        }
        else
        {
            return;
        }
    }
    void CloseReOpenBanner()
    {
        if (!isUnityCallSDK)
        {
            return;
        }
        if (gameObject != null)
        {
            CancelInvoke("SendBanner");
        }

    }
    void OnDisable()
    {
        if (!isUnityCallSDK)
        {
            return;
        }
        onActive = false;
        // Clearing onActive means re-enabling the object does not re-initialize it unless
        // ForUnityCallSDK is called again.
        CancleRepeatSend();
        CloseReOpenBanner();
    }

    void GetTimes(string interval)
    {
        if (!isUnityCallSDK)
        {
            return;
        }
        // TryParse writes repeatTime on both outcomes and sets it to 0 on failure. For example,
        // "45" gives 45, while "abc" falls back to 30.
        if (float.TryParse(interval, out repeatTime))
        {
            repeatTime = float.Parse(interval);

        }
        else
        {
            repeatTime = 30;
        }
        // closeRebackTime is reset to 60 on every accepted reply.
        closeRebackTime = 60;
    }
}
