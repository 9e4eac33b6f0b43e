/*
 * Persists across scenes to tally tournament winners by team index. Vote adds one to the winner's
 * slot and advances the run counter, returning false once tournament_test_count runs are done.
 */
using UnityEngine;

public class test_user : MonoBehaviour {

	public int[] votes;
	public int tournament_test_count;
	public int tournament_test_index;

	void Awake(){
		DontDestroyOnLoad (gameObject);
	}

	public void initialize(int arrayNum , int in_tournament_test_count){
		tournament_test_count = in_tournament_test_count;
		votes = new int[arrayNum];

		for (int index = 0; index < arrayNum; index++) {
			votes[index] = 0;
		}
	}

	public bool Vote(Team_manager[] teams ,Team_manager winner){
		for (int index = 0; index < teams.Length; index++) {
			if(teams[index] == winner){
				votes[index]+=1;
			}
		}
		tournament_test_index += 1;
		if(tournament_test_index >= tournament_test_count){
			
			return false;
		}
		return true;
	}
}
