using UnityEngine;

/// <summary>
/// A team's static data plus its running Team_record. It must sit under a GameObject that has a
/// Group_Manager.
/// </summary>
public class Team_manager : MonoBehaviour {

	public string team_name;
	public string team_code;
	public int teamPW;
	public Texture2D logo;
	[HideInInspector]
	public Group_Manager myGroup;
	public Team_record teamRecord;
	public int win_count;
	
	void Start () {
		refresh_teamRecord();
		search_myGroup();
	}
	
	//this fuction is for the reason that the team objects can decide his record from outside of the other class
	public void refresh_teamRecord () {
		teamRecord = new Team_record();
	}
	
	private void search_myGroup () {
		// This needs a parent transform. If the parent has no Group_Manager, myGroup is null.
		myGroup = gameObject.transform.parent.gameObject.GetComponent<Group_Manager>();
	}
}
