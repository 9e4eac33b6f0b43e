/*
 * Plays one knockout round: set_intialize pairs the teams, then go_simulation plays each tie in
 * one or two legs, settles level ties with extra time, and returns the winners. set_intialize must
 * run first, because go_simulation uses the match arrays it builds.
 */
using UnityEngine;

public class Tournament_round_manager {
	
	public bool is_twoMatch_inTournament;

	private Match_manager[] this_round_matchs1;
	private Match_manager[] this_round_matchs2;
	private Match_manager[] this_overtime_match;

	public Tournament_round_manager () {
		
	}
	
	/// <summary>
	/// Pairs teams in list order, 0 against 1 and 2 against 3, so the list should have an even
	/// length; with an odd length the last team is dropped.
	/// </summary>
	public void set_intialize (Team_manager[] qualifed_team, bool in_is_twoMatch_inTournament) {	
		is_twoMatch_inTournament = in_is_twoMatch_inTournament;
		
		int halfQualified_team_Length = qualifed_team.Length/2;
		this_round_matchs1 = new Match_manager[halfQualified_team_Length];
		this_round_matchs2 = new Match_manager[halfQualified_team_Length];
		this_overtime_match = new Match_manager[halfQualified_team_Length];

		int count = 0;
		
		//set each match managers in rounds
		for (int i = 0; i < halfQualified_team_Length; i++) {
			this_round_matchs1[i] = new Match_manager();
			this_round_matchs1[i].teamHome = qualifed_team[count];
			count ++;
			this_round_matchs1[i].teamAway = qualifed_team[count];
			count ++;
			
			if (is_twoMatch_inTournament) {
				this_round_matchs2[i] = new Match_manager();
				// The second leg keeps the same home and away sides as the first.
				this_round_matchs2[i].teamHome = this_round_matchs1[i].teamHome;
				this_round_matchs2[i].teamAway = this_round_matchs1[i].teamAway;
			}
		}
	}
	
	public Team_manager[] go_simulation () {
		// Winners are returned in tie order, so the next round pairs the winners of ties 0 and 1,
		// 2 and 3, and so on.
		Team_manager[] this_round_winners = new Team_manager[this_round_matchs1.Length];
		One_Match_Simulator one_match_simulator;
		for (int i = 0; i < this_round_matchs1.Length; i ++) {
			//simulate match
			if (!is_twoMatch_inTournament) {
				one_match_simulator = new One_Match_Simulator();
				one_match_simulator.go_simulation(this_round_matchs1[i], true);
			}
		
			if (is_twoMatch_inTournament) {
				one_match_simulator = new One_Match_Simulator();
				one_match_simulator.go_simulation(this_round_matchs1[i], true);
				one_match_simulator = new One_Match_Simulator();
				one_match_simulator.go_simulation(this_round_matchs2[i], true);
			}

			//when it is over match
			set_overTime_matches_n_mergeIt(i);
		
			//set each round winners
			if (!is_twoMatch_inTournament) {
				// A single-leg tie is settled on the first match; a two-leg tie keeps its winner
				// on the second leg.
				this_round_winners[i] = this_round_matchs1[i].ultimate_winner;
			}
			else {
				this_round_winners[i] = this_round_matchs2[i].ultimate_winner;
			}
		}
		
		return this_round_winners;
	}
	
	private void set_overTime_matches_n_mergeIt (int i) {
		if (!is_twoMatch_inTournament) {
			//over match
			if (this_round_matchs1[i].result == Match_manager.RESULT.HOMETEAM_DRAW) {
				//over match
				this_overtime_match[i] = new Tournament_round_detailFuncs().simulate_overTime_match(this_round_matchs1[i].teamHome, this_round_matchs1[i].teamAway);
				//merge over match result with (i)th match
				this_round_matchs1[i] = new Tournament_round_detailFuncs().merge_match(this_round_matchs1[i], this_overtime_match[i]);
			}
			// Runs after any extra time has been merged in, so it sees the final result.
			this_round_matchs1[i].caluculate_ultimate_winner();
		}
				
		if (is_twoMatch_inTournament) {
			//calculate match results in points
			this_round_matchs1[i].calculate_point_for_tournament(false);
			this_round_matchs2[i].calculate_point_for_tournament(true);
			// Points are summed per side over both legs, and the home team is the same team in
			// both legs. If the totals are equal, extra time is played and merged into the second
			// leg.
			int home_points = this_round_matchs1[i].homeTeam_pointTournament + 
				this_round_matchs2[i].homeTeam_pointTournament;
			int away_points = this_round_matchs1[i].awayTeam_pointTournament + 
				this_round_matchs2[i].awayTeam_pointTournament;
			
			//set point winner
			if (home_points > away_points) {
				this_round_matchs2[i].point_winnner = this_round_matchs1[i].teamHome;
			}
			else if (home_points < away_points) {
				this_round_matchs2[i].point_winnner = this_round_matchs1[i].teamAway;
			}
			else {
				//over match
				this_overtime_match[i] = new Tournament_round_detailFuncs().simulate_overTime_match(this_round_matchs1[i].teamHome, this_round_matchs1[i].teamAway);
				//merge over match result with (i)th match
				this_round_matchs2[i] = new Tournament_round_detailFuncs().merge_match(this_round_matchs2[i], this_overtime_match[i]);
			}
			
			//determine ultimate winner
			this_round_matchs2[i].caluculate_ultimate_winner();
		}
	}
	
	public Match_manager[] get_round_matchs1 () {
		return this_round_matchs1;
	}
	
	public Match_manager[] get_round_matchs2 () {
		// In single-leg rounds the array is allocated but its entries stay null, so a warning is
		// printed.
		if (!is_twoMatch_inTournament) {
			MonoBehaviour.print("torrotia, it seems to be a wrong calling!!!!!!!!!!!!!!!!!!!!!!!!!");
		}
		return this_round_matchs2;
	}
	
	//mark for test
	public void test () {
		for (int i = 0; i < this_round_matchs1.Length; i++) {
			MonoBehaviour.print (this_round_matchs1[i].teamHome.team_name);
			MonoBehaviour.print (this_round_matchs1[i].teamAway.team_name);
		}
	}
}
