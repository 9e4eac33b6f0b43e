/*
 * Estimates group outcomes by repeated simulation. After a short delay, each of simulation_count
 * runs resets the matches and records, plays three rounds and ranks the teams. It then tallies how
 * often each team finished first or in the top two. Finally it prints counts and rates. All runs
 * happen before the single yield.
 */
using UnityEngine;
using System.Collections;

public class group_game_simulator : MonoBehaviour {

	public int simulation_count;
	private int now_simulation_count;

	private int[] team_win_count;
	private int[] team_qualified_count;

	IEnumerator Start () {
		// Gives Group_Manager's Start a chance to fetch the helpers that initialize relies on.
		yield return new WaitForSeconds (0.1f);
		StartCoroutine (IEnum_go_simulation ());
	}

	private IEnumerator IEnum_go_simulation(){
		Group_Manager groupManager = GetComponent<Group_Manager>();
		
		team_win_count = new int[groupManager.teams.Length];
		team_qualified_count = new int[groupManager.teams.Length];
		for (int index = 0; index < simulation_count; index++) {
			groupManager.initialize();
			
			for(int i = 0; i < groupManager.teams.Length; i++)
			{ 
				groupManager.teams[i].refresh_teamRecord();
			}
			
			// Plays exactly three rounds. go_round does nothing once round_number is reached.
			groupManager.go_round();
			groupManager.go_round();
			groupManager.go_round();
			
			groupManager.Get_result_untilNow();
			voting(groupManager);
			
		}
		
		yield return null;
		
		get_result();
	}
	private void voting(Group_Manager groupManager){
		
		//group win team
		for(int i = 0; i < groupManager.teams.Length; i++)
		{
			if( groupManager.teams[i].teamRecord.ranking_inGroup  == 0){ //ranking_inGroup ->  0 is wining team
			
				team_win_count[i] ++;
			}
		}
		
		//group qualifed team
		for (int i = 0; i < groupManager.teams.Length; i++) {
			// Ranks 0 and 1 both count as qualified, so a group winner appears in both tallies.
			if( groupManager.teams[i].teamRecord.ranking_inGroup  <= 1 ){ //ranking_inGroup ->  0 is wining team
				
				team_qualified_count[i] ++;
			}
		}
		
	}

	private void get_result(){
		for( int i = 0; i <team_win_count.Length ;i++){
			// For example, 250 wins in 1000 runs gives 0.25.
			float rate = (float)team_win_count[i] / (float)simulation_count;
			print("team"+(i+1).ToString()+": "+team_win_count[i]+"  , "+rate);
			
			rate = (float)team_qualified_count[i] / (float)simulation_count;
			print("team qualified"+(i+1).ToString()+": "+team_qualified_count[i]+"  , "+rate);
		}
	}


}
