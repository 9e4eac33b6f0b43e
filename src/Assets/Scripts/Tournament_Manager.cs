/*
 * Runs a whole knockout bracket: each round is a Tournament_round_manager whose winners become the
 * next round's teams, until one team is left in winner.
 */
using UnityEngine;

public class Tournament_Manager : MonoBehaviour {
	
	public Team_manager winner;
	
	public Tournament_Manager () {
		
	}
	
	public Tournament_round_manager[] Set_all_tournaments (
		Team_manager[] qualifed_team,
		bool is_twoMatch_inTournament,
		bool is_random_tournament = false
	) {
		Tournament_round_manager[] new_tournament_rounds = null;
		
		//set how many rounds there will be
		int roundsNumber = 0;
		
		// Team counts of 32, 16, 8 and 4 give 5, 4, 3 and 2 rounds; any other count gives zero
		// rounds, an empty array and an unchanged winner.
		if (qualifed_team.Length == 32) {
			roundsNumber = 5;
		}
		if (qualifed_team.Length == 16) {
			roundsNumber = 4;
		}
		if (qualifed_team.Length == 8) {
			roundsNumber = 3;
		}
		if (qualifed_team.Length == 4) {
			roundsNumber = 2;
		}
		
		//set round rounds
		new_tournament_rounds = new Tournament_round_manager[roundsNumber];
		
		for (int i = 0; i < roundsNumber; i++) {
			//if it is a random tournament, shake teamlist order for second round and after
			if (is_random_tournament && i > 0) {
				// From the second round on, each team moves to the position given by
				// JRandom.getRandoms, so the pairings are redrawn.
				JRandom jRandom = new JRandom();
				int[] shake_number_indexes = jRandom.getRandoms(qualifed_team.Length, qualifed_team.Length);
				
				Team_manager[] temp_array = new Team_manager[qualifed_team.Length];
				
				for (int j = 0; j < shake_number_indexes.Length; j++) {
					temp_array[shake_number_indexes[j]] = qualifed_team[j];
				}
				
				qualifed_team = temp_array;
			}

			//final round is one-match anyway
			if (i == roundsNumber - 1) {
				is_twoMatch_inTournament = false;
			}
			
			new_tournament_rounds[i] = new Tournament_round_manager();
			new_tournament_rounds[i].set_intialize(qualifed_team, is_twoMatch_inTournament);
			qualifed_team = new_tournament_rounds[i].go_simulation();
			
			// Only the final's winner is left, at index 0.
			if (i == roundsNumber - 1) {
				winner = qualifed_team[0];
			}
		}
		
		return new_tournament_rounds;
	}
}
