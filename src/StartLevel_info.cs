/*
 * Chooses the opening display when a level loads. Coming from the menu, missions 1 and 2 show
 * Level_One_info and other missions show other_level_info; otherwise GP_animation shows the task
 * text and the flying camera is enabled.
 */
using UnityEngine;

public class StartLevel_info : MonoBehaviour {
	public GameObject Level_One_info;
	public GameObject other_level_info;
	public GameObject FlyingCamera;
	
	void Start () {
		
		Debug.Log("mission no = " + PlayerPref.MissionNo + "  come from menu " + PlayerPref.IsComeFromMenu);
		if (PlayerPref.IsComeFromMenu){
			if(PlayerPref.MissionNo == 1 || PlayerPref.MissionNo == 2) 
			{
				Level_One_info.SetActive (true);
				Invoke ("leveloneinfo", 0.05f);
			}
			else 
			{
				other_level_info.SetActive (true);
			}
		}
		else { 													
			
			Debug.Log ("执行的此处");
			gameObject.GetComponent<GP_animation> ().TargetTaskTextShow ();		
			if (FlyingCamera) {
				FlyingCamera.SetActive (true);						
			}
			
		} 
		// Cleared on every path, so a later load takes the non-menu branch unless the flag is set
		// again.
		PlayerPref.IsComeFromMenu = false;
	}	
	void leveloneinfo(){
		Level_One_info.GetComponent<Info>().newsd();

	}
	
}
