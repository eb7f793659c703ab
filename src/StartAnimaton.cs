/*
 * Plays the Animator state named by AnimationNamme once at start.
 */
using UnityEngine;

public class StartAnimaton : MonoBehaviour {
	Animator anim;
	public  string AnimationNamme;
	void Start () {
		anim = gameObject.GetComponent <Animator> ();
		anim.Play (AnimationNamme);
	}
}
