/*
 * Routes reward requests from shop and play-mode buttons to the UnityCallSDK video calls and
 * grants the reward when a video completes. ShowRewardedAd saves the request type in
 * PlayerPref.RewardedBonusType before the call, because ONCompleteVedioAds takes no argument and
 * switches on that stored value. Menu rewards show the RewardAds panel with one matching icon, add
 * to the saved total and refresh MM_manager; play-mode rewards update the in-game counters through
 * ExtraItemADs or GP_manager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UnityAdsExample : MonoBehaviour
{
	// Use this for initialization

	private string gameID = "YOUR_GAME_ID";

	public GameObject RewardAds;
	public GameObject RewardAds_panal;
	void Awake ()
	{
	}

	public void showunityrewardedAds(){
	
		
	}


	public void ShowRewardedAd(string type){
	
		Debug.Log("商店里 点击购买按钮");
	
		PlayerPref.RewardedBonusType = type;
	
		if(type == "Playmode_Bullet"){
			Singleton<UnityCallSDK>.Instance.AddBullet(ONCompleteVedioAds);	
	
		}else if(type == "Playmode_Health"){
			Singleton<UnityCallSDK>.Instance.AddBlood2(ONCompleteVedioAds);	
		
		}else if(type == "Playmode_Grenade" || type == "Grenade"){

			// Grenade and Playmode_Grenade share this SDK call but reach different cases in
			// ONCompleteVedioAds: the menu panel or the HUD counter.
			Singleton<UnityCallSDK>.Instance.AddGrenade(ONCompleteVedioAds);
	
		}else if(type == "Playmode_Armor" || type == "Armor"){
			
			Singleton<UnityCallSDK>.Instance.AddArmor(ONCompleteVedioAds);
		
		}else if(type == "Cash"){//金币
			// Cash is limited to one video a minute, measured from the time stored under
			// lastCrash. When nothing is stored, the default is 100 minutes ago, so the first
			// request passes. For example, 30 seconds after the stored time the cooldown message
			// is shown, while after 61 seconds the video is requested.
			string lastTime =  PlayerPrefs.GetString("lastCrash",DateTime.Now.AddMinutes(-100f).ToString());
			DateTime oldDt = DateTime.Parse(lastTime);
			TimeSpan elapsed = DateTime.Now.Subtract(oldDt);
			if(elapsed.TotalSeconds > 60)
			{
				Singleton<UnityCallSDK>.Instance.CrashVideo(ONCompleteVedioAds);	
			}
			else
			{
				Singleton<UnityCallSDK>.Instance.ShowText("免费金币冷却时间1分钟,请稍后再来");
			}

		
		}else if(type == "Medal"){//勋章
			// Medal uses the same one-minute cooldown, keyed by lastMedal.
			string lastTime =  PlayerPrefs.GetString("lastMedal",DateTime.Now.AddMinutes(-100f).ToString());

			DateTime oldDt = DateTime.Parse(lastTime);
			TimeSpan elapsed = DateTime.Now.Subtract(oldDt);
			if(elapsed.TotalSeconds > 60)
			{
				Singleton<UnityCallSDK>.Instance.MedalVideo(ONCompleteVedioAds);		
			}
			else
			{
				Singleton<UnityCallSDK>.Instance.ShowText("免费领取勋章冷却时间1分钟,请稍后再来");
			}

	
		}else{
			// Any other type skips the video; ONCompleteVedioAds then runs at once, and its
			// default case grants nothing.
			ONCompleteVedioAds();
		}
	}

	void ONCompleteVedioAds()
	{
		// The stored type, not the SDK, decides the reward, so a later ShowRewardedAd call made
		// before a callback arrives changes what that callback grants.
		switch(PlayerPref.RewardedBonusType)
		{
	
		case "Cash":
			
			{
			Debug.Log ("获得金币 400");
				
				this.RewardAds.SetActive(true);
				this.RewardAds_panal.SetActive(true);
				this.RewardAds.transform.FindChild("RewardText").GetComponent<Text>().text = "金币 + 400";
				this.RewardAds.transform.FindChild("grenade").gameObject.SetActive(false);
				this.RewardAds.transform.FindChild("armor").gameObject.SetActive(false);
				this.RewardAds.transform.FindChild("medal").gameObject.SetActive(false);
				this.RewardAds.transform.FindChild("cash").gameObject.SetActive(true);
				// The new total is written to PlayerPrefs at once, so the 400 coins survive a
				// restart.
				PlayerPref.TotalDoller = PlayerPref.TotalDoller + 400;
			
				
				PlayerPrefs.SetInt("TotalDoller",PlayerPref.TotalDoller);
				
				if(this.gameObject.GetComponent<MM_manager>())
				{
					this.gameObject.GetComponent<MM_manager>().ResetDoler();
				}
				break;
			}
		case "Medal":
			{
				Debug.Log ("获得勋章100");
				this.RewardAds.SetActive(true);
				this.RewardAds_panal.SetActive(true);
				this.RewardAds.transform.FindChild("RewardText").GetComponent<Text>().text = "勋章 + 100";
				this.RewardAds.transform.FindChild("grenade").gameObject.SetActive(false);
				this.RewardAds.transform.FindChild("armor").gameObject.SetActive(false);
				this.RewardAds.transform.FindChild("medal").gameObject.SetActive(true);
				this.RewardAds.transform.FindChild("cash").gameObject.SetActive(false);
				PlayerPref.TotalMedal = PlayerPref.TotalMedal + 100;
			
				
				PlayerPrefs.SetInt("TotalMedal",PlayerPref.TotalMedal);
				
				if(this.gameObject.GetComponent<MM_manager>())
				{
					this.gameObject.GetComponent<MM_manager>().ResetDoler();
				}
				break;
			}
		case "Grenade":
			{
				Debug.Log ("获得手雷 5");
				this.RewardAds.SetActive(true);
				this.RewardAds_panal.SetActive(true);
				this.RewardAds.transform.FindChild("RewardText").GetComponent<Text>().text = "手雷 + 5";
				this.RewardAds.transform.FindChild("grenade").gameObject.SetActive(true);
				this.RewardAds.transform.FindChild("armor").gameObject.SetActive(false);
				this.RewardAds.transform.FindChild("medal").gameObject.SetActive(false);
				this.RewardAds.transform.FindChild("cash").gameObject.SetActive(false);
				PlayerPref.TotalGrenade = PlayerPref.TotalGrenade + 5;

				
				// Grenades are saved under the key TotalGarnade in both grenade cases.
				PlayerPrefs.SetInt("TotalGarnade",PlayerPref.TotalGrenade);
				
				if(this.gameObject.GetComponent<MM_manager>())
				{
					this.gameObject.GetComponent<MM_manager>().ResetDoler();
				}
				break;
			}
		case "Armor":
			{
				Debug.Log ("获得护甲 5");
				this.RewardAds.SetActive(true);
				this.RewardAds_panal.SetActive(true);
				this.RewardAds.transform.FindChild("RewardText").GetComponent<Text>().text = "护甲 + 5";
				this.RewardAds.transform.FindChild("grenade").gameObject.SetActive(false);
				this.RewardAds.transform.FindChild("armor").gameObject.SetActive(true);
				this.RewardAds.transform.FindChild("medal").gameObject.SetActive(false);
				this.RewardAds.transform.FindChild("cash").gameObject.SetActive(false);
				PlayerPref.TotalArmor = PlayerPref.TotalArmor + 5;
				
				PlayerPrefs.SetInt("TotalArmor",PlayerPref.TotalArmor);
				
				if(this.gameObject.GetComponent<MM_manager>())
				{
					this.gameObject.GetComponent<MM_manager>().ResetDoler();
				}
				break;
			}
		case "Playmode_Health":
			{
				// Health and bullet rewards are granted entirely by ExtraItemADs on this object.
				this.gameObject.GetComponent<ExtraItemADs>().HealthAdsByVedioAds();
				break;
			}
		case "Playmode_Bullet":
			{
				this.gameObject.GetComponent<ExtraItemADs>().BulletAdsByVedioAds();
				break;
			}
		case "Playmode_Grenade":
			{
				PlayerPref.TotalGrenade = PlayerPref.TotalGrenade + 5;
				
				PlayerPrefs.SetInt("TotalGarnade",PlayerPref.TotalGrenade);
				// Play-mode grenades skip the panel and update the HUD text directly.
				this.gameObject.GetComponent<GP_manager>().GPMain.TxtGarnade.text = PlayerPref.TotalGrenade.ToString();
				this.gameObject.GetComponent<ExtraItemADs>().FreeGrenade_in();
				
				break;
			}
		case "Playmode_Armor":
			{
				PlayerPref.TotalArmor = PlayerPref.TotalArmor + 5;
				
				PlayerPrefs.SetInt("TotalArmor",PlayerPref.TotalArmor);
				this.gameObject.GetComponent<GP_manager>().GPMain.TxtArmor.text = PlayerPref.TotalArmor.ToString();
				// Play-mode armor is saved, shown in the HUD and then announced through
				// ArmorAdsShow.
				this.gameObject.GetComponent<GP_manager>().ArmorAdsShow();
				break;
			}
		default:
			{
				break;
			}
		}
	}
}
