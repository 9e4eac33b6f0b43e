/*
 * Repeats tournament-only test runs by reloading the scene. The first load creates the "0_user"
 * test_user. Each later load that finds that object with tests remaining runs onClick_go, which
 * sets the tournament, passes the qualified teams and winner to Vote, and reloads the scene when
 * Vote returns true.
 */
using UnityEngine;
using System.Collections;

public class SceneManager_test : MonoBehaviour 
{
	public	Simulation_Manager		simulation_manager;
	public	GameObject				prefab_testUser;

	public	int						tournament_test_count;

	private	test_user				user;

	IEnumerator Start()
	{
		GameObject	userObj = GameObject.Find ("0_user");
		if (userObj == null) 
		{
			userObj = Instantiate(prefab_testUser) as GameObject;


			if (simulation_manager.mode == Simulation_Manager.MODE.TOURNAMENT_ONLY)
			{
				userObj.GetComponent<test_user>().initialize(simulation_manager.qualified_team.Length, tournament_test_count);
				// This name lets the Find above locate the object after a reload; outside
				// tournament-only mode the object keeps its clone name and is not found.
				userObj.name = "0_user";
			}
		} 
		else
		{
			user = userObj.GetComponent<test_user>();
			
			if (user.tournament_test_index < user.tournament_test_count) 
			{
				yield return null;
				StartCoroutine (onClick_go ());				
			}
		}

		user = userObj.GetComponent<test_user> ();

		yield return null;
	}

	IEnumerator onClick_go()
	{

		if (simulation_manager.mode == Simulation_Manager.MODE.TOURNAMENT_ONLY)
		{
			simulation_manager.Set_tournament ();
			
			print ("ddd");
			if (user.Vote(simulation_manager.qualified_team, simulation_manager.winner_team))
			{
				print ("ddd2");
				Resources.UnloadUnusedAssets ();		
				Application.LoadLevel(Application.loadedLevelName);
			}
		}

		yield return null;
	}
}
