/*
 * Fills a list with four fixed ITEM records in Start and logs them in insertion order. It then
 * replaces the list with a copy ordered by startPos and logs it again.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class ITEM{
	public string itemName { get; set; }
	public string itemType { get; set; }
	public int startPos { get; set; }
	
}

public class SortedItems : MonoBehaviour {
	
	public List<ITEM> items = new List<ITEM>();
	
	void Start ()
	{
		// add items to list
		items.Add(new ITEM { itemName = "ITEM64", itemType = "ITEMTYPE4", startPos=4 });
		items.Add(new ITEM { itemName = "ITEM75", itemType = "ITEMTYPE1", startPos=2 });
		items.Add(new ITEM { itemName = "ITEM05", itemType = "ITEMTYPE1", startPos=5 });
		items.Add(new ITEM { itemName = "ITEM01", itemType = "ITEMTYPE1", startPos=1 });
		
		LogItems("Unsorted");
		
		// sort by start position
		items   = items.OrderBy(w => w.startPos).ToList();
		
		// By now the list has been reassigned to a stable ascending copy, so start positions 4, 2,
		// 5, 1 log as 1, 2, 4, 5.
		LogItems("Sorted");
	}
	
	private void LogItems(string title)
	{
		for (int i = 0; i < items.Count; i++) {
			Debug.Log(title + ": " + items[i].itemName + " " + items[i].startPos);
		}
	}
}
