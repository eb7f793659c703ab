/*
 * Plays the named Animator state at start and hides any assigned Gun until gunshow shows it 32
 * seconds later.
 */
using UnityEngine;

public class StartAnimaiotn : MonoBehaviour {
	Animator anim;
	public string anim_name;
	public GameObject Gun;
	void Start () {
		anim = gameObject.GetComponent <Animator> ();
		anim.Play (anim_name);
		if (Gun != null) {
			Gun.SetActive (false);
			Invoke ("gunshow", 32.0f);		
		}
	}
	void gunshow(){
		Gun.SetActive (true);
	}
}
