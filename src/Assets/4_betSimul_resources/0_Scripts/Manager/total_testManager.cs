/*
 * Counts tournament wins per team over repeated simulations. One persisting instance finds the
 * scene's Simulation_Manager, runs Go_round_all three times and then the tournament, adds one to
 * the winner's slot in winCount, and reloads the scene, stopping after 100001 runs.
 */
using UnityEngine;
using System.Collections;

public class total_testManager : MonoBehaviour
{
	public	int[]			winCount;

	public	Simulation_Manager		simManager;

	static	total_testManager		instance;

	void Awake()
	{
		// Each reload brings a second copy; destroying it keeps a single loop running.
		if (instance != null)
		{
			DestroyImmediate (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	// Use this for initialization
	IEnumerator Start()
	{
		int		count = 0;
		while(true)
		{
			yield return new WaitForSeconds (0.01f);

			simManager = GameObject.Find ("SimulationManager").GetComponent<Simulation_Manager>();
			simManager.Go_round_all ();
			simManager.Go_round_all ();
			simManager.Go_round_all ();
			
			simManager.Set_tournament ();
			int		index = 0;
			for(int i = 0; i < simManager.all_group.Length; i++)
			{
				for (int j = 0; j < 4; j++) 
				{
					if(simManager.winner_team == simManager.all_group [i].teams [j])
					{
						winCount [index]++;
					}
					// Slots are flattened four per group, so group 2, team 3 maps to slot 11;
					// winCount needs at least all_group.Length*4 entries.
					index++;
				}
			}

			print (simManager.winner_team.team_name);
			print (count);
			count++;
			if (count > 100000)
			{
				break;
			}
			
			Resources.UnloadUnusedAssets ();		
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
