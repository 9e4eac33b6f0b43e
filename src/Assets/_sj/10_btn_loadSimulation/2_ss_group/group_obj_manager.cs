/*
 * Holds one group panel's widgets and its Group_Manager, and passes the table work on to
 * group_obj_detailFunc.
 */
using UnityEngine;
using System.Collections;

public class group_obj_manager : MonoBehaviour {
	
	public GameObject matchOBJs;
	public GameObject tableOBJs;
	public UILabel[] label_groupNames;
	public int round_index;
	public int group_index;

	public group_itemObj_manager[] group_itemObjs;
	public group_matchObj_manager[] group_matchObjs;
	public UILabel label_time_match;
	[HideInInspector] public Group_Manager groupManager;

	private group_obj_detailFunc detailFuncs; 
	

	public void initailize()
	{
		// initailize must run before set_table_refresh or IEnum_show_qualified, because it caches
		// the detailFuncs reference those methods use.
		detailFuncs = GetComponent<group_obj_detailFunc>();
		detailFuncs.initialize();
	}


	public void set_table_refresh()
	{
		detailFuncs.set_table_refresh();
	}

	public IEnumerator IEnum_show_qualified(bool[] qualified , float ani_gap)
	{
		yield return StartCoroutine(detailFuncs.IEnum_show_qualified(qualified , ani_gap));
	}
}
