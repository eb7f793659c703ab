/*
 * Runs a bomb countdown shown as mm:ss and lets the player defuse the bomb by looking at it. Each
 * frame Update lowers the time left. When a 5-unit ray from the Weapon Camera hits a collider
 * tagged timeBomb within 6 units, it starts an iTween from defusetime to 1 that drives the dash
 * bar through UpdateDefusingBomb; looking away stops the tween. EndDefusingBomb counts the task,
 * notifies GP_Manager and freezes the display, and two seconds later EndBomb shows the defused
 * text.
 */
using UnityEngine;

public class TimeBomb : MonoBehaviour {
	
	public TextMesh TxtTimeBump;
	float RemainingTime = 5f;
	float defusetime = 6f;
	float minutes;
	float seconds;
	float timer;
	float timeLeft;
	public AudioSource AsBombDifuse;
	bool IsDifuseBump;
	
	Camera mainCamera;
	public GameObject SparkEffect;
	public GameObject TxtDiffuse;
	public TextMesh Bar;
	public AudioSource aSource;
	[HideInInspector] public bool storeNeedOpen = true;
	float playerDistance;
	Transform Target;
	float vl;
	public bl_MiniMapItem MMIcon;
	[HideInInspector]
	public float currentPercent;
	bool IsStartDufusingBomp;
	void Start () {
		timer = 0f;
		if(GameObject.Find("Weapon Camera"))
		{
			mainCamera =  GameObject.Find("Weapon Camera").GetComponent<Camera>();
		}
		Target = mainCamera.transform;
		// The real time limit is applied 0.05 s after Start. DefuseBombTime is in minutes, so a
		// value of 2 gives 120 seconds.
		this.Invoke ("settime", 0.05f);
	}
	void settime()
	{
		RemainingTime = 60 * PlayerPref.DefuseBombTime;
	}

	void Update () {
		// timeLeft holds last frame's value and starts at 0. Unless the bomb is defused, this text is
		// overwritten further down in the same frame.
		if (timeLeft <= 0)
		{
			TxtTimeBump.text = string.Format("{0:00}:{1:00}", 0,00);
		}

		if (this.IsDifuseBump) {
			return;
		}
		timer += Time.deltaTime;
		timeLeft = RemainingTime - timer;
		timeLeft = Mathf.Clamp(timeLeft, 0, timeLeft);
		
		// For example, timeLeft 75.4 gives minutes 1 and seconds 15, shown as "01:15". A negative
		// result is clamped to 0, so a run-out countdown stays at "00:00".
		minutes = Mathf.Floor(timeLeft / 60);
		seconds = Mathf.Floor(timeLeft % 60);
		
		TxtTimeBump.text = string.Format("{0:00}:{1:00}", minutes, seconds);
		
		playerDistance = Vector3.Distance (Target.transform.position,transform.position);
		RaycastHit hit;
		if (mainCamera != null && Physics.Raycast (mainCamera.transform.position, mainCamera.transform.forward,out hit, 5))
		{
			if (hit.collider.tag == "timeBomb" && playerDistance < 6 )
			{
				if(!IsStartDufusingBomp)
				{
					IsStartDufusingBomp = true;
					// With defusetime 6 the tween lasts 3 seconds. UpdateDefusingBomb writes each
					// value back into defusetime, so a tween restarted after looking away begins
					// from the value already reached and gets a shorter time.
					iTween.ValueTo(this.gameObject, iTween.Hash("from",defusetime,"to",1,"time",defusetime*0.5f,"onupdate","UpdateDefusingBomb","oncomplete","EndDefusingBomb"));
				}
				
			} else {
				if(IsStartDufusingBomp)
				{
					iTween.Stop(this.gameObject);
					IsStartDufusingBomp = false;
				}
	

			}
		}
	

	}
	
	void StartDefusingBomb()
	{
		IsStartDufusingBomp = true;
	}
	void EndDefusingBomb()
	{
		storeNeedOpen = false;
		PlayerPref.ExtraTask_achivement += 1;


		if(GameObject.Find("GP_Manager").GetComponent<GP_animation>())
		{
			var obj = GameObject.Find("GP_Manager");
			obj.GetComponent<GP_animation>().ExtraTaskCompleteShow("拆除炸弹  "+PlayerPref.ExtraTask_achivement+"/"+PlayerPref.TotalExtraTask);
		}
		
		if(GameObject.Find("GP_Manager").GetComponent<GP_manager>())
		{
			
			var obj = GameObject.Find("GP_Manager");
			obj.GetComponent<GP_manager>().CheckMissionCompleteCondition();
		}
		
		if(AsBombDifuse)
		{
			AsBombDifuse.Play();
		}
		GetComponent<AudioSource>().enabled = false;
		// From here on Update returns before the countdown and the raycast, so the timer and the
		// defuse check both stop.
		IsDifuseBump = true;
		
		TxtTimeBump.text = "STOP";
		Bar.text = string.Empty;
		
		SparkEffect.SetActive(true);
		if(PlayerPref.is_apply_chang)
		{
			MMIcon.HideItem();
			MMIcon.DestroyItem(true);
			Destroy(MMIcon.gameObject, 1f);
		}
	
		this.Invoke("EndBomb", 2f);
	}
	void EndBomb()
	{
	
		TxtDiffuse.SetActive(true);
		SparkEffect.SetActive(false);
	
		TxtTimeBump.text = string.Empty;
	}
	
	void UpdateDefusingBomb(float t)
	{
		defusetime =t;
		// t runs from 6 down to 1, so the percent goes from 0 to 1; t of 3.5 gives 0.5.
		currentPercent = (6-t)/5;
		
		// The cast truncates, so t of 4.7 selects case 4 and shows four dashes.
		switch((int)t)
		{
		case 6:
			Bar.text = "------";
			break;
			
		case 5:
			Bar.text = "-----";
			break;
			
		case 4:
			Bar.text = "----";
			break;
			
		case 3:
			Bar.text = "---";
			break;
			
		case 2:
			Bar.text = "--";
			break;
			
		case 1:
			Bar.text = "-";
			break;
			
		case 0:
			Bar.text = string.Empty;
			break;	
			
		}
	}
}
