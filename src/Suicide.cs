/*
 * Makes an enemy react to its distance from Target every frame and blow itself up at close range.
 * Within 30 units it sets animator layer 1 to weight 0.3 and once asks GP_Manager's ExtraItemADs
 * to show its text; within 3 units Attack records the parent's name with UnityCallSDK, reports the
 * position to GP_manager and deals 200 damage to boomMan.
 */
using UnityEngine;

public class Suicide : MonoBehaviour {
	public Transform Target;
	Animator anim;
	public ExplosiveObject exp_obj;
	/// <summary>
	/// Set on the first approach and never cleared, so the notice shows only once.
	/// </summary>
	bool is_suiciderNearbyShow =false;
	bool isDead;
	float playerDistance;
	string behavior = "default";
	public GameObject boomMan;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		is_suiciderNearbyShow = false;

	}
	
	void Update () {
		if (isDead) {
			return;
		}
		playerDistance = Vector3.Distance (Target.transform.position,transform.position);
		if (playerDistance < 30) {
			anim.SetLayerWeight(1,0.3f);
			if(!this.is_suiciderNearbyShow)
			{
				is_suiciderNearbyShow =true;
				
				if(GameObject.Find("GP_Manager").GetComponent<ExtraItemADs>() )
				{
					var obj =  GameObject.Find("GP_Manager");
					obj.GetComponent<ExtraItemADs>().ExtraTextShow_in();
				}
			}
	
		
		}

	
		if(playerDistance < 3)
		{
			this.Attack();
		}

		}
	
	
	public void Attack()
	{
		var enemyName = transform.parent.name;
		Singleton<UnityCallSDK>.Instance.deadEnemy.Add(enemyName);

		if(GameObject.Find("GP_Manager").GetComponent<GP_manager>())
		{
			var obj =  GameObject.Find("GP_Manager");
			obj.GetComponent<GP_manager>().NotDeath(transform.position);
			this.isDead = true;


			var target = GameObject.Find("FPS Camera").transform;

			boomMan.GetComponent<CharacterDamage>().ApplyDamage(200 , Vector3.one , Vector3.one , target, true , false,null,0);
		}
	}
	
	
}
