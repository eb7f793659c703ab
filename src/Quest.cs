/*
 * Builds one hundred quest description strings from Target and GlobalString pieces. For every
 * quest not yet marked completed, it turns saved PlayerPrefs statistics into a progress percentage
 * and stores it under a Temp_percentage key. It then walks this object's direct children, taking
 * those named quest1 (1), quest1 (2) and so on in order. Each one is paired with a QuestItem
 * carrying index, percentage, task text and medal reward. The items are sorted by percentage,
 * highest first, and ShowItems writes them onto the rows in child order, while resetQuest repeats
 * the pairing and display from the stored percentages without recomputing them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// Quest indexes run 0 to 99 and the last digit picks the kind of goal, so QuestTask, Target, medal
/// and the Temp_percentage and TaskCompleted keys are all addressed by that same index.
/// </summary>
public class Quest : MonoBehaviour {
	
	/// <summary>
	/// Row objects in sibling order; rows never move, so after sorting the highest-percentage item
	/// is drawn into quest[0].
	/// </summary>
	public List<GameObject> quest = new List<GameObject>();
	/// <summary>
	/// Rebuilt by both Start and resetQuest, then replaced by a sorted copy; entry i is drawn onto
	/// quest[i].
	/// </summary>
	public List<QuestItem> items = new List<QuestItem>();
	public List<Text> TxtTarget = new List<Text> ();
	public int[] Percentage_accievemetn;
	/// <summary>
	/// Medal reward per quest index, read as medal[totalquest] for each matched row, so it needs at
	/// least as many entries as there are matched rows.
	/// </summary>
	public int[] medal;
	public  string[] QuestTask;
	List<int> percentage_acievement = new List<int>();
	/// <summary>
	/// Goal amount per quest index; Start reads it at indexes up to 99, and a zero goal yields 0
	/// percent instead of a division by zero.
	/// </summary>
	public  int[] Target;
	public bool isRestData=true;
	/// <summary>
	/// Counts matched rows during a child scan; it is both the quest index and one less than the
	/// number expected in the next row name.
	/// </summary>
	int totalquest;
	public Text TextTotalQuest;
	/// <summary>
	/// resetQuest reuses the QuestTask texts and Temp_percentage values that this method writes.
	/// </summary>
	void Start () 
	{
		
		// Last digit 0 is total kills, 1 minutes played, 2 clearing missions 1 to 10, 3 headshots,
		// 4 sniper kills, 5 to 7 weapon kills, 8 clearing missions 11 to 20 and 9 shot distance.
		QuestTask= new string[100];
		QuestTask[0]=GlobalString.kill + " "+Target[0]+" "+GlobalString.enemy;
		QuestTask[10]=GlobalString.kill + " "+Target[10]+" "+GlobalString.enemy;
		QuestTask[20]=GlobalString.kill + " "+Target[20]+" "+GlobalString.enemy;
		QuestTask[30]=GlobalString.kill + " "+Target[30]+" "+GlobalString.enemy;
		QuestTask[40]=GlobalString.kill + " "+Target[40]+" "+GlobalString.enemy;
		QuestTask[50]=GlobalString.kill + " "+Target[50]+" "+GlobalString.enemy;
		QuestTask[60]=GlobalString.kill + " "+Target[60]+" "+GlobalString.enemy;
		QuestTask[70]=GlobalString.kill + " "+Target[70]+" "+GlobalString.enemy;
		QuestTask[80]=GlobalString.kill + " "+Target[80]+" "+GlobalString.enemy;
		QuestTask[90]=GlobalString.kill + " "+Target[90]+" "+GlobalString.enemy;

		QuestTask[1]=GlobalString.loyaltyBonus + "  "+Target[1]+"("+GlobalString.minute+")";
		QuestTask[11]=GlobalString.loyaltyBonus+ "  "+Target[11]+"("+GlobalString.minute+")";
		QuestTask[21]=GlobalString.loyaltyBonus+ "  "+Target[21]+"("+GlobalString.minute+")";
		QuestTask[31]=GlobalString.loyaltyBonus+ "  "+Target[31]+"("+GlobalString.minute+")";
		QuestTask[41]=GlobalString.loyaltyBonus+ "  "+Target[41]+"("+GlobalString.minute+")";
		QuestTask[51]=GlobalString.loyaltyBonus+ "  "+Target[51]+"("+GlobalString.minute+")";
		QuestTask[61]=GlobalString.loyaltyBonus+ "  "+Target[61]+"("+GlobalString.minute+")";
		QuestTask[71]=GlobalString.loyaltyBonus+ "  "+Target[71]+"("+GlobalString.minute+")";
		QuestTask[81]=GlobalString.loyaltyBonus+ "  "+Target[81]+"("+GlobalString.minute+")";
		QuestTask[91]=GlobalString.loyaltyBonus+ "  "+Target[91]+"("+GlobalString.minute+")";
		
		QuestTask[2] = GlobalString.clearMission + " 1";
		QuestTask[12] = GlobalString.clearMission + " 2";
		QuestTask[22] = GlobalString.clearMission + " 3";
		QuestTask[32] = GlobalString.clearMission + " 4";
		QuestTask[42] = GlobalString.clearMission + " 5";
		QuestTask[52] = GlobalString.clearMission + " 6";
		QuestTask[62] = GlobalString.clearMission + " 7";
		QuestTask[72] = GlobalString.clearMission + " 8";
		QuestTask[82] = GlobalString.clearMission + " 9";
		QuestTask[92] = GlobalString.clearMission + " 10";
		QuestTask[3] = Target[3]+" "+GlobalString.headShots;
		QuestTask[13] =Target[13]+" "+GlobalString.headShots;
		QuestTask[23]=Target[23]+" "+GlobalString.headShots;
		QuestTask[33] =Target[33]+" "+GlobalString.headShots;
		QuestTask[43]=Target[43]+" "+GlobalString.headShots;
		QuestTask[53] =Target[53]+" "+GlobalString.headShots;
		QuestTask[63]=Target[63]+" "+GlobalString.headShots;
		QuestTask[73] =Target[73]+" "+GlobalString.headShots;
		QuestTask[83]=Target[83]+" "+GlobalString.headShots;
		QuestTask[93] =Target[93]+" "+GlobalString.headShots;
		
		QuestTask[4]=GlobalString.sniper+" ["+Target[4]+"] "+GlobalString.enemy;
		QuestTask[14]=GlobalString.sniper+" ["+Target[14]+"] "+GlobalString.enemy;
		QuestTask[24]=GlobalString.sniper+" ["+Target[24]+"] "+GlobalString.enemy;
		QuestTask[34]=GlobalString.sniper+" ["+Target[34]+"] "+GlobalString.enemy;
		QuestTask[44]=GlobalString.sniper+" ["+Target[44]+"] "+GlobalString.enemy;
		QuestTask[54]=GlobalString.sniper+" ["+Target[54]+"] "+GlobalString.enemy;
		QuestTask[64]=GlobalString.sniper+" ["+Target[64]+"] "+GlobalString.enemy;
		QuestTask[74]=GlobalString.sniper+" ["+Target[74]+"] "+GlobalString.enemy;
		QuestTask[84]=GlobalString.sniper+" ["+Target[84]+"] "+GlobalString.enemy;
		QuestTask[94]=GlobalString.sniper+" ["+Target[94]+"] "+GlobalString.enemy;
		
		// For digits 5, 6 and 7 the weapon changes at 50: indexes 5 to 45 use shotgun, AK-47 and
		// MP5, while 55 to 95 use M4, M9 and FNP-90.
		QuestTask[5]=GlobalString.shotGun+" ["+Target[5]+"] "+GlobalString.enemy;
		QuestTask[15]=GlobalString.shotGun+" ["+Target[15]+"] "+GlobalString.enemy;
		QuestTask[25]=GlobalString.shotGun+" ["+Target[25]+"] "+GlobalString.enemy;
		QuestTask[35]=GlobalString.shotGun+" ["+Target[35]+"] "+GlobalString.enemy;
		QuestTask[45]=GlobalString.shotGun+" ["+Target[45]+"] "+GlobalString.enemy;
		
		QuestTask[55]="M4"+" ["+Target[55]+"] "+GlobalString.enemy;
		QuestTask[65]="M4"+" ["+Target[65]+"] "+GlobalString.enemy;
		QuestTask[75]="M4"+" ["+Target[75]+"] "+GlobalString.enemy;
		QuestTask[85]="M4"+" ["+Target[85]+"] "+GlobalString.enemy;
		QuestTask[95]="M4"+" ["+Target[95]+"] "+GlobalString.enemy;

		QuestTask[6]="AK-47"+" ["+Target[6]+"] "+GlobalString.enemy;
		QuestTask[16]="AK-47"+" ["+Target[16]+"] "+GlobalString.enemy;
		QuestTask[26]="AK-47"+" ["+Target[26]+"] "+GlobalString.enemy;
		QuestTask[36]="AK-47"+" ["+Target[36]+"] "+GlobalString.enemy;
		QuestTask[46]="AK-47"+" ["+Target[46]+"] "+GlobalString.enemy;

		// The M9 rows are scored later from the M1911 kill counter.
		QuestTask[56]="M9"+" ["+Target[56]+"] "+GlobalString.enemy;
		QuestTask[66]="M9"+" ["+Target[66]+"] "+GlobalString.enemy;
		QuestTask[76]="M9"+" ["+Target[76]+"] "+GlobalString.enemy;
		QuestTask[86]="M9"+" ["+Target[86]+"] "+GlobalString.enemy;
		QuestTask[96]="M9"+" ["+Target[96]+"] "+GlobalString.enemy;

		QuestTask[7]="MP5"+" ["+Target[7]+"] "+GlobalString.enemy;
		QuestTask[17]="MP5"+" ["+Target[17]+"] "+GlobalString.enemy;
		QuestTask[27]="MP5"+" ["+Target[27]+"] "+GlobalString.enemy;
		QuestTask[37]="MP5"+" ["+Target[37]+"] "+GlobalString.enemy;
		QuestTask[47]="MP5"+" ["+Target[47]+"] "+GlobalString.enemy;

		QuestTask[57]="FNP-90"+" ["+Target[57]+"] "+GlobalString.enemy;
		QuestTask[67]="FNP-90"+" ["+Target[67]+"] "+GlobalString.enemy;	
		QuestTask[77]="FNP-90"+" ["+Target[77]+"] "+GlobalString.enemy;
		QuestTask[87]="FNP-90"+" ["+Target[87]+"] "+GlobalString.enemy;	
		QuestTask[97]="FNP-90"+" ["+Target[97]+"] "+GlobalString.enemy;	
		
		QuestTask[8] = GlobalString.clearMission + " 11";
		QuestTask[18] = GlobalString.clearMission + " 12";
		QuestTask[28] = GlobalString.clearMission + " 13";
		QuestTask[38] = GlobalString.clearMission + " 14";
		QuestTask[48] = GlobalString.clearMission + " 15";
		QuestTask[58] = GlobalString.clearMission + " 16";
		QuestTask[68] = GlobalString.clearMission + " 17";
		QuestTask[78] = GlobalString.clearMission + " 18";
		QuestTask[88] = GlobalString.clearMission + " 19";
		QuestTask[98] = GlobalString.clearMission + " 20";
		
		QuestTask[9] = GlobalString.distanceShot+" "+Target[9]+"("+GlobalString.meter+")";
		QuestTask[19] =GlobalString.distanceShot+" "+Target[19]+"("+GlobalString.meter+")";
		QuestTask[29] =GlobalString.distanceShot+" "+Target[29]+"("+GlobalString.meter+")";
		QuestTask[39] =GlobalString.distanceShot+" "+Target[39]+"("+GlobalString.meter+")";
		QuestTask[49] =GlobalString.distanceShot+" "+Target[49]+"("+GlobalString.meter+")";
		QuestTask[59] =GlobalString.distanceShot+" "+Target[59]+"("+GlobalString.meter+")";
		QuestTask[69] =GlobalString.distanceShot+" "+Target[69]+"("+GlobalString.meter+")";
		QuestTask[79] =GlobalString.distanceShot+" "+Target[79]+"("+GlobalString.meter+")";
		QuestTask[89] =GlobalString.distanceShot+" "+Target[89]+"("+GlobalString.meter+")";
		QuestTask[99] =GlobalString.distanceShot+" "+Target[99]+"("+GlobalString.meter+")";

		// PlayerPrefs.GetInt and GetFloat return 0 for keys never saved, so on a fresh install
		// every stat-based quest scores 0 percent.
		int Enemiesdie = PlayerPrefs.GetInt("Total Enemies Kills In All Missions");

		int totalHead = PlayerPrefs.GetInt ("Total HeadShot");

		float totalTimeSeconds = PlayerPrefs.GetFloat ("Total Time Played");
		int totalsniperkill = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon Sniper");
	
		int totalm4kill = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon M4");
		int totalak47kill = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon AK47");
		int totalshotgunkill = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon Shotgun");
		int totalm1911kill = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon M1911");
		int totalmp5kill = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon MP5");
		int totalfnpkill = PlayerPrefs.GetInt ("Total Enemies Kills By Weapon FNP");
		int totaldistance=PlayerPrefs.GetInt ("Total Distance Shot");
		// Only whole minutes count: 754 seconds gives Floor(12.57) = 12, so a 30 minute goal
		// scores 12 * 100 / 30 = 40.
		float totalTimeMin = Mathf.Floor (totalTimeSeconds / 60);
	
		// Each index from 0 to 99 falls into exactly one branch below, picked by its last digit
		// and, for digits 5 to 7, by whether it is below 50.
		for(int i=0;i<QuestTask.Length;i++){
			int percentage;				
			if(i==0 || i==10 ||i==20 || i==30 ||i==40 || i==50 ||i==60 || i==70 ||i==80 || i==90){
				// Once TaskCompleted is nonzero, the stored percentage is left as it was, which
				// freezes that quest's progress.
				if(PlayerPrefs.GetInt("TaskCompleted"+i)==0){
					// Integer arithmetic truncates and is not capped: 37 kills against a goal of
					// 50 gives 3700 / 50 = 74, while 120 kills against 100 gives 120.
					if (Target[i]!=0)
						percentage = Enemiesdie * 100/Target[i];
					else
						percentage = 0;
					PlayerPrefs.SetInt("Temp_percentage =" + i,percentage);
				}
			}
			if(i==1 || i==11 ||i==21 || i==31 ||i==41 || i==51 ||i==61 || i==71 ||i==81 || i==91){
				if(PlayerPrefs.GetInt("TaskCompleted"+i)==0){
					if (Target[i]!=0)
						percentage = (int)(totalTimeMin * 100 / Target[i]);
					else 
						percentage = 0;
					PlayerPrefs.SetInt("Temp_percentage =" + i,percentage);
				}
			}
			if(i==2 || i==12 ||i==22 || i==32 ||i==42 || i==52 ||i==62 || i==72 ||i==82 || i==92){
				if(PlayerPrefs.GetInt("TaskCompleted"+i)==0){
					// The mission number is the tens digit plus one, so index 32 reads mission 4;
					// the kill key has no space before the number, while the total key does.
					int killInMission = PlayerPrefs.GetInt ("Total Enemies Kill In Mission"+((i/10)+1));
					int totalInMission = PlayerPrefs.GetInt ("Total Enemy In Mission "+((i/10)+1));
					// With no recorded enemy total nothing is written, so any earlier
					// Temp_percentage for this index stays in place.
					if (totalInMission != 0) {
						percentage = killInMission * 100 / totalInMission;
						// Only mission quests are clamped, to the range -10 to 100; a negative
						// result would be drawn as completed by ShowItems.
						percentage = Mathf.Clamp (percentage, -10, 100);
						PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
					}
					
				}
			}
			if(i==8 || i==18 ||i==28 || i==38 ||i==48 || i==58 ||i==68 || i==78 || i==88 || i==98){
				if(PlayerPrefs.GetInt("TaskCompleted"+i)==0){
					// Both keys resolve to the tens digit plus 11, so index 38 reads mission 14.
					int killInMission = PlayerPrefs.GetInt ("Total Enemies Kill In Mission"+((i/10)+1+10));
					int totalInMission = PlayerPrefs.GetInt ("Total Enemy In Mission "+((i/10)+11));
					if (totalInMission != 0) {
						percentage = killInMission * 100 / totalInMission;
						percentage = Mathf.Clamp (percentage, -10, 100);
						PlayerPrefs.SetInt ("Temp_percentage =" + i, percentage);
					}
					
				}
			}
			if(i==3 || i==13 ||i==23 || i==33 ||i==43 || i==53 ||i==63 || i==73 ||i==83 || i==93){
				if(PlayerPrefs.GetInt("TaskCompleted"+i)==0){
					if (Target[i]!=0)
						percentage = totalHead * 100/Target[i];
					else
						percentage = 0;
					PlayerPrefs.SetInt("Temp_percentage =" + i,percentage);
				}					
			}
			if(i==4 || i==14 ||i==24 || i==34 ||i==44 || i==54 ||i==64 || i==74 ||i==84 || i==94){

				if(PlayerPrefs.GetInt("TaskCompleted"+i)==0){
					if (Target[i]!=0)
						percentage = totalsniperkill * 100/Target[i];
					else
						percentage = 0;
					PlayerPrefs.SetInt("Temp_percentage =" + i,percentage);
				}	
			}
			if(i==5 || i==15 ||i==25 || i==35 ||i==45 ){
				
				if(PlayerPrefs.GetInt("TaskCompleted"+i)==0){
					if (Target[i]!=0)
						percentage = totalshotgunkill * 100/Target[i];
					else
						percentage = 0;
					PlayerPrefs.SetInt("Temp_percentage =" + i,percentage);
				}	
				
			}
			if(i==55 || i==65 ||i==75 || i==85 ||i==95 ){
				if(PlayerPrefs.GetInt("TaskCompleted"+i)==0){
					if (Target[i]!=0)
						percentage = totalm4kill * 100/Target[i];
					else
						percentage = 0;
					PlayerPrefs.SetInt("Temp_percentage =" + i,percentage);
				}
			}
			if(i==6 || i==16 ||i==26 || i==36 ||i==46 ){
				if(PlayerPrefs.GetInt("TaskCompleted"+i)==0){
					if (Target[i]!=0)
						percentage = totalak47kill * 100/Target[i];
					else
						percentage = 0;
					PlayerPrefs.SetInt("Temp_percentage =" + i,percentage);
				}
			}
			if(i==56 || i==66 ||i==76 || i==86 ||i==96 ){
				if(PlayerPrefs.GetInt("TaskCompleted"+i)==0){
					if (Target[i]!=0)
						percentage = totalm1911kill * 100/Target[i];
					else
						percentage = 0;
					PlayerPrefs.SetInt("Temp_percentage =" + i,percentage);
				}
			}
			if(i==7 || i==17 ||i==27 || i==37 ||i==47 ){
				if(PlayerPrefs.GetInt("TaskCompleted"+i)==0){
					if (Target[i]!=0)
						percentage = totalmp5kill * 100/Target[i];
					else
						percentage = 0;
					PlayerPrefs.SetInt("Temp_percentage =" + i,percentage);
				}
			}
			if(i==57 || i==67 ||i==77 || i==87 ||i==97 ){
				if(PlayerPrefs.GetInt("TaskCompleted"+i)==0){
					if (Target[i]!=0)
						percentage = totalfnpkill * 100/Target[i];
					else
						percentage = 0;
					PlayerPrefs.SetInt("Temp_percentage =" + i,percentage);
				}
			}
			// Distance goals are measured against the single saved total distance, using the same
			// uncapped integer percentage.
			if(i==9 || i==19 ||i==29 || i==39 ||i==49 ||i==59 ||i==69 || i==79 ||i==89 || i==99){
				if(PlayerPrefs.GetInt("TaskCompleted"+i)==0){
					if (Target[i]!=0)
						percentage = totaldistance * 100/Target[i];
					else
						percentage = 0;
					PlayerPrefs.SetInt("Temp_percentage =" + i,percentage);
				}
			}
		}
		
		// Both collections are emptied so that the scan below starts from nothing.
		items.RemoveRange(0, items.Count);
		quest.Clear ();
		totalquest = 0;
		// TotalQuest is recounted here from zero; resetQuest leaves it alone and only redisplays
		// it.
		PlayerPref.TotalQuest = 0;
		// Only direct children are visited, in sibling order, and a child matches only if its name
		// carries the next expected number. With children ordered quest1 (1), quest1 (3), quest1
		// (2), the first and third match and the middle one is skipped.
		foreach (Transform child in transform) {
			if (child.name == ("quest1 ("+ (totalquest+1) + ")") ) {
				// Counts quests that are still open but have reached 100 percent, which ShowItems
				// draws with the Claim object shown.
				if(PlayerPrefs.GetInt("TaskCompleted"+totalquest)==0){
					int tempPercent = PlayerPrefs.GetInt("Temp_percentage =" + totalquest);
					if(tempPercent >= 100){
						PlayerPref.TotalQuest++;
					}
				}
				quest.Add(child.gameObject);
				// Here a completed quest keeps its last stored percentage, whereas resetQuest
				// substitutes -10.
				items.Add(new QuestItem{ No = totalquest, Percentage=PlayerPrefs.GetInt("Temp_percentage =" + totalquest), Task=QuestTask[totalquest],medal =medal[totalquest]});
				totalquest ++;
			}
		}
		
		// OrderByDescending is stable, so equal percentages keep their child order; quest stays
		// unsorted, so sorting changes only which data each row shows.
		items   = items.OrderByDescending(w => w.Percentage).ToList();
		
		ShowItems("Sorted");
		// The 00 format pads to two digits, so 3 displays as 03.
		TextTotalQuest.text = PlayerPref.TotalQuest.ToString("00") + string.Empty;
	}
	/// <summary>
	/// Rebuilds and redraws the rows from stored values, using QuestTask as filled by Start; it
	/// recalculates neither the percentages nor TotalQuest.
	/// </summary>
	public void resetQuest(){

		items.RemoveRange (0, items.Count);
		quest.Clear ();

		 totalquest = 0;
		foreach (Transform child in transform) {
			if (child.name == ("quest1 ("+ (totalquest+1) + ")") ) {
				int tempPercent;
				// Open quests show the saved percentage that Start last wrote.
				if(PlayerPrefs.GetInt("TaskCompleted"+totalquest)==0){
					 tempPercent = PlayerPrefs.GetInt("Temp_percentage =" + totalquest);						
				}
				else{
					 // Any negative value selects the completed display in ShowItems.
					 tempPercent = -10;
				}
				
				quest.Add(child.gameObject);
				items.Add(new QuestItem{ No = totalquest, Percentage=tempPercent, Task=QuestTask[totalquest],medal =medal[totalquest]});
				totalquest ++;
			}
		}
		
		items   = items.OrderByDescending(w => w.Percentage).ToList();

		ShowItems("Sorted");
		
		TextTotalQuest.text = PlayerPref.TotalQuest.ToString("00") + string.Empty;
	}
	/// <summary>
	/// Draws items[i] onto quest[i] for every item; both lists grow together in the same loop, so
	/// their counts match.
	/// </summary>
	private void ShowItems(string title)
	{
		// Every row is first reset to the in-progress layout so that states from an earlier draw
		// do not linger.
		for (int i = 0; i < items.Count; i++) {
			quest[i].gameObject.transform.FindChild("slider_percentage").gameObject.SetActive(true);	
			quest[i].gameObject.transform.FindChild("Txt_percent").gameObject.SetActive(true);	
			quest[i].gameObject.transform.FindChild("Completed").gameObject.SetActive(false);	
			quest[i].gameObject.transform.FindChild("GOOD").gameObject.SetActive(false);	
			quest[i].gameObject.transform.FindChild("Text_medal").gameObject.SetActive(true);	
			quest[i].gameObject.transform.FindChild("Claim").gameObject.SetActive(false);
			quest[i].gameObject.transform.FindChild("Txt_percent").GetComponent<Text>().text = (items[i].Percentage) + "%";	
			quest[i].gameObject.transform.FindChild("Text_medal").GetComponent<Text>().text = "+"+ items[i].medal;
			Transform claim  = quest[i].gameObject.transform.FindChild("Claim");							
			// These slider values come from the sorted item, so they follow the row's current
			// content, not its child position.
			claim.gameObject.transform.FindChild("No").GetComponent<Slider>().value=items[i].No;

			claim.gameObject.transform.FindChild("Price").GetComponent<Slider>().value=items[i].medal;
			quest[i].gameObject.transform.FindChild("slider_percentage").GetComponent<Slider>().value=items[i].Percentage;
			quest[i].gameObject.transform.FindChild("Task").GetComponent<Text>().text=items[i].Task;
			
			// There are three states: 100 or more shows Claim in place of progress, 0 to 99 shows
			// the bar and percent, and below 0 shows Completed and GOOD and hides the medal text.
			if (items[i].Percentage >= 100) {
				quest[i].gameObject.transform.FindChild ("slider_percentage").gameObject.SetActive (false);	
				quest[i].gameObject.transform.FindChild ("Txt_percent").gameObject.SetActive (false);	
				quest[i].gameObject.transform.FindChild ("Claim").gameObject.SetActive (true);	
			} else if(items[i].Percentage>=0){
				quest[i].gameObject.transform.FindChild("Completed").gameObject.SetActive(false);	
				quest[i].gameObject.transform.FindChild("slider_percentage").gameObject.SetActive(true);	
				quest[i].gameObject.transform.FindChild("Txt_percent").gameObject.SetActive(true);	
			}else{
				quest[i].gameObject.transform.FindChild("slider_percentage").gameObject.SetActive(false);	
				quest[i].gameObject.transform.FindChild("Txt_percent").gameObject.SetActive(false);	
				quest[i].gameObject.transform.FindChild("Completed").gameObject.SetActive(true);	
				quest[i].gameObject.transform.FindChild("GOOD").gameObject.SetActive(true);	
				quest[i].gameObject.transform.FindChild("Text_medal").gameObject.SetActive(false);	
			}
		}
	}	
}
