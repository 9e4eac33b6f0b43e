/*
 * Tags each spawned list entry with its list index and display mode.
 */
using UnityEngine;

public class ItemView_manager : MonoBehaviour {

	public Main_sceneManager.MODE mode;
	public int index;
}
