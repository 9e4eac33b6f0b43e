/*
 * Keeps the data list and navigation flags alive across scene loads, because Awake marks this
 * object DontDestroyOnLoad.
 */
using UnityEngine;
using System.Collections;

public class user_travel : MonoBehaviour {

	public ArrayList dataList;
	
	public bool is_returnTO_specificMODE;

	public bool is_modify;// modify
	public bool is_newAdd_specific; // add , specification
	public bool is_newAdd_items;  // add item

	public int specific_index; 
	public int item_index;

	void Awake(){ 
		DontDestroyOnLoad (gameObject);
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
}
