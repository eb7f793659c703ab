/*
 * Unlocks enemy groups area by area. Start activates only the first area's enemies, and each
 * checkClearArea call counts one kill in the current area; once its kills reach its enemy count,
 * the next area's enemies are switched on.
 */
using UnityEngine;

public class Target : MonoBehaviour {
	
	public GP_TargetArea[] GPTargetArea;
	int TotalArea;
	int currentArea;
	
	void Start () {
		TotalArea = GPTargetArea.Length;
		currentArea = 0;
		
		for(int i =0; i < TotalArea ; i++)
		{
			for(int j=0 ; j < GPTargetArea[i].Enemyies.Length ; j++)
			{
				if( i == 0)
				{
					GPTargetArea[i].Enemyies[j].SetActive(true);
				}
				else
				{
					GPTargetArea[i].Enemyies[j].SetActive(false);
				}
			}
		}
	}
	

	
	public void checkClearArea()
	{
		if(currentArea >= GPTargetArea.Length)
		{
			return;
		}
		GPTargetArea[currentArea].killEnemy++;
		Debug.Log("kill enemy  = " +GPTargetArea[currentArea].killEnemy );
	
		// With three enemies in area 0, the third call makes killEnemy 3, moves to area 1 and
		// activates it; calls after the last area are ignored.
		if(GPTargetArea[currentArea].killEnemy >= GPTargetArea[currentArea].Enemyies.Length )
		{
			currentArea++;
			Debug.Log("currentArea  = " +currentArea );
			
			if(currentArea < GPTargetArea.Length)
			{
				for(int j=0 ; j < GPTargetArea[currentArea].Enemyies.Length ; j++)
				{
						GPTargetArea[currentArea].Enemyies[j].SetActive(true);
				}
			}
		}
	}
	
	
	[System.Serializable]
	public class GP_TargetArea{
		
		public GameObject[] Enemyies;
		public int killEnemy;
	
	}
}
