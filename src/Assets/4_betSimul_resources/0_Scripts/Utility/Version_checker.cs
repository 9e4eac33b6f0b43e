/*
 * Gates simulations by the user's target version. Both methods read the versionObj held by the
 * ss_user on this GameObject and test whether a simulation is in available_simulations.
 * set_btn_color matches the button label to simulation_title, while version_check matches
 * GameObject names.
 */
using UnityEngine;

using System.Xml.Serialization;

public class Version_checker : MonoBehaviour 
{
	public	string 	next_sceneName;

	public	string	afterBet_sceneName;
		
	public	string	message_for_donwload;

	public	void set_btn_color(GameObject btnObj)
	{
		ss_user 	user = gameObject.GetComponent<ss_user> ();
		versionObj	target_version = user.targetVersion;
		string		str = btnObj.transform.Find ("Label").GetComponent<UILabel> ().text;

		bool		is_target_sim = false;
		// The loop continues after a match; one match anywhere in the array is enough.
		for (int i = 0; i < target_version.available_simulations.Length; i++) 
		{
			string	str2 = target_version.available_simulations[i].GetComponent<Simulation_Manager>().simulation_title;
			if(str == str2)		is_target_sim = true;
		}

		if (is_target_sim == false) 
		{
			GameObject selectedSprite	= btnObj.transform.Find("Sprite").gameObject;
			// Unlisted buttons are dimmed to black at 0.25 alpha; listed ones get white at 0.88.
			selectedSprite.GetComponent<UIWidget>().color = new Color(0, 0, 0, 0.25f);
		}
		else
		{
			GameObject selectedSprite	= btnObj.transform.Find("Sprite").gameObject;
			selectedSprite.GetComponent<UIWidget>().color = new Color(1, 1, 1, 0.88f);
		}
	}

	public	bool version_check(Simulation_Manager target_sim)
	{
		ss_user 		user = gameObject.GetComponent<ss_user> ();
		versionObj		target_version = user.targetVersion;

		bool		is_target_sim = false;
		for(int i = 0; i < target_version.available_simulations.Length; i++)
		{
			if(target_version.available_simulations[i].name == target_sim.gameObject.name)		is_target_sim = true;
		}
		
		print (is_target_sim);

		// Modes other than NORMAL and TOURNAMENT_ONLY leave next_sceneName unchanged but still
		// return true.
		if (is_target_sim == true) {
			if(target_sim.mode == Simulation_Manager.MODE.NORMAL) 
			{
				next_sceneName	= "2_ss_group";
			}
			else if(target_sim.mode == Simulation_Manager.MODE.TOURNAMENT_ONLY)
			{
				next_sceneName	= "3_ss_tournament";
			}
			
			return true;
		}
		else return false;
	}
}
