/*
 * Slows time by slowdownFactor and scales the physics step to match: 0.05 gives 0.001 s.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour {

	public float slowdownFactor = 0.05f;
	public float slowdownLength = 2f;

	void Start () {
	
	}
	

		void Update () {
	
	}

	public void DoSlowmotion()
	{
		Time.timeScale = slowdownFactor;
		Time.fixedDeltaTime = Time.timeScale * 0.02f;
	}
}
