/*
 * Types one mission line letter by letter into a Text field while a typing sound plays.
 * StartTyping picks the text from the flags, checked in the order IsName, IsDate, IsLocation,
 * IsInitialize, and starts the typeText coroutine. When the last letter appears, the next
 * Typewriter in the chain is started. At the end of the chain, delayf runs after one second to
 * enable the flying camera, show the target task text and remove the info object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Typewriter : MonoBehaviour {

	private string textToWrite; 
	//keeps track of progress through each message
	private int detailsTypingIndex;

	public Text MissionDetailsTextField;

	public bool doSkip;

	public float letterDelay = 0.02f;
	public AudioSource ads;
	public bool doStart;
	
	public Typewriter nextTypewriter;
	public GameObject info;
	public AllMissionInfo ObAllmissoninfo;
	
	public bool IsName;
	public bool IsDate;
	public bool IsLocation;
	
	public bool IsInitialize;

	public GameObject FlyingCamera;
	// Use this for initialization
	void Start () {
		if(doStart)
		{
			StartTyping();
		}

	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void StartTyping(){
		ads.Play();

		if(this.IsName)
		{
			// MissionNo counts from 1, so mission 1 reads index 0 of each AllMissionInfo array.
			this.textToWrite = "任务: "+ObAllmissoninfo.MissionName[PlayerPref.MissionNo - 1];
		}
		else if(this.IsDate){
			this.textToWrite = "日期: "+ObAllmissoninfo.MissionDate[PlayerPref.MissionNo - 1];
		}
		else if(this.IsLocation){
			this.textToWrite = "位置: "+ObAllmissoninfo.MissionLocation[PlayerPref.MissionNo - 1];
		}
		else if(this.IsInitialize){
			this.textToWrite = "初始化任务序列...";
		}
		MissionDetailsTextField.text = string.Empty;
		StartCoroutine(typeText());
		
	}
	
	IEnumerator typeText(){
		int typedCount =0;
		foreach (char letter in textToWrite.ToCharArray()) {

			if(!doSkip)
			{
				typedCount++;
				MissionDetailsTextField.text += letter;
				if(typedCount >= textToWrite.Length)
				{
					Debug.Log("debug   F");
					
					ads.Stop();
					if(nextTypewriter !=null)
					{
						nextTypewriter.StartTyping();
					}else{
						this.Invoke("delayf", 1f);
					}
				}

				yield return new WaitForSeconds(letterDelay);
			
				
			}else{
				// Setting doSkip stops typing mid-text without starting the next typewriter or
				// delayf.
				yield break;
			}
		}
		detailsTypingIndex++;
		
	}
	
	public  void delayf(){
		GameObject obj = GameObject.Find("GP_Manager").gameObject;
		if(FlyingCamera != null)
		{
			this.FlyingCamera.SetActive(true);
		}
		
		if(obj != null)
		{
			obj.GetComponent<GP_animation>().TargetTaskTextShow();
		
		}
		Destroy (info.gameObject);
	}
}
