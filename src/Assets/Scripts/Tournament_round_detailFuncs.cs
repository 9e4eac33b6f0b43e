/*
 * Helpers for drawn knockout ties: simulate_overTime_match plays 30 minutes of extra time between
 * the same teams, and merge_match folds that result into the drawn match.
 */
using UnityEngine;

public class Tournament_round_detailFuncs {

	public Tournament_round_detailFuncs () {

	}

	//this function merge match in 90 min and over match
	public Match_manager merge_match (Match_manager match1, Match_manager overTime_match) {
		// The extra-time result replaces the old one and the goals are added to the old goals.
		// Winners are copied only when extra time set them; otherwise the earlier values stay.
		match1.result = overTime_match.result;
		match1.is_overTime = true;
		match1.is_pso = overTime_match.is_pso;
		
		//attention! append overTime stuffs
		match1.homeTeam_goal += overTime_match.homeTeam_goal;
		match1.awayTeam_goal += overTime_match.awayTeam_goal;
		if (overTime_match.pso_winner != null) {
			match1.pso_winner = overTime_match.pso_winner;
		}
		if (overTime_match.normal_winnner != null) {
			match1.normal_winnner = overTime_match.normal_winnner;
		}
		
		//time_events
		bool[] temp_home_goal = new bool[120]; 
		bool[] temp_away_goal = new bool[120]; 
		
		// Minutes 0-89 come from the match and 90-119 from extra time, so match1's arrays need at
		// least 90 entries and the extra-time arrays at least 30.
		for (int i = 0; i < 90; i++) {
			temp_home_goal[i] = match1.home_goal[i];
			temp_away_goal[i] = match1.away_goal[i];
		}
		for (int i = 0; i < 30; i++) {
			temp_home_goal[i + 90] = overTime_match.home_goal[i];
			temp_away_goal[i + 90] = overTime_match.away_goal[i];
		}
		
		match1.home_goal = temp_home_goal;
		match1.away_goal = temp_away_goal;
		
		return match1;
	}
	
	public Match_manager simulate_overTime_match (Team_manager teamHome, Team_manager teamAway) {
		Match_manager overTime_match = new Match_manager();
		One_Match_Simulator overTime_one_match_simulator = new One_Match_Simulator();
		
		overTime_match = new Match_manager();
		overTime_match.teamHome = teamHome;
		overTime_match.teamAway = teamAway;
		// The flags turn on the test check and the extra-time rules; this call also adds the
		// extra-time result to both teams' records.
		overTime_match = overTime_one_match_simulator.go_simulation(overTime_match, true, true);
		
		return overTime_match;	
	}
}
