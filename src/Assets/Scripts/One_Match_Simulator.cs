/*
 * Simulates one football match for a Match_manager. go_simulation first draws a home win, away win
 * or draw, weighted by the two teams' teamPW. set_goals then picks a scoreline that fits that
 * outcome, set_goals_time spreads those goals over the minutes, and set_teamRecord_infos adds the
 * goals, counts and points to both teams' Team_record. The outcome passes between these steps in
 * the homeTeam_result field, not in the match, so the helpers are correct only when go_simulation
 * calls them after the draw. In extra time the clock is 30 minutes and narrow scores are favoured.
 */
using UnityEngine;

public class One_Match_Simulator {
	
	//local inner enumerations
	private enum GOAL_GAP {
		/// <summary>
		/// Margin band chosen in set_goals: GAP1 gives one-goal wins (1-0, 2-1, 3-2), GAP2 gives
		/// 2-0 or 3-1, GAP3 gives 3-0 or 4-1, and GAP4 gives only 4-0.
		/// </summary>
		GAP1,
		GAP2,
		GAP3,
		GAP4
	};
	
	/// <summary>
	/// Outcome from the home side's view, kept beside Match_manager.RESULT because set_goals and
	/// set_teamRecord_infos branch on this copy.
	/// </summary>
	private enum HOMETEAM_RESULT {
		WIN,
		DRAW,
		LOSE
	};

	//local inner variants
	//these all are for temporary in equations
	private int homeTeam_pw;
	private int awayTeam_pw;
	/// <summary>
	/// temp1, temp2 and temp3 are the home-win, away-win and draw weights, sum is their total, and
	/// random is the roll over that total; random is later reused for the scoreline rolls.
	/// </summary>
	private int temp1;
	private int temp2;
	private int temp3;
	private int sum;
	private int random;
	private int gap;

	//for score
	private int winner_team_score;
	private int loser_team_score;
	/// <summary>
	/// Set by go_simulation and read by set_goals and set_teamRecord_infos, so it must be assigned
	/// before either of them runs.
	/// </summary>
	private HOMETEAM_RESULT homeTeam_result;
	private GOAL_GAP goalGap;
	
	//functions below
	public One_Match_Simulator () {	
		
	}
	
	//entrance
	public Match_manager go_simulation (Match_manager inMatch, bool is_testCheck_data = false, bool is_overTime_match = false) {
		//get values to be compared firstly
		this.homeTeam_pw = inMatch.teamHome.teamPW;
		this.awayTeam_pw = inMatch.teamAway.teamPW;
		
		//calculate percentages
		this.temp1 = homeTeam_pw*homeTeam_pw*homeTeam_pw*homeTeam_pw/1000000;
		// Each win weight is power to the fourth over 1,000,000 in integer math, and the draw
		// weight is the smaller win weight minus the power difference; powers 80 and 70 give 40
		// and 24, and a draw weight of 24 - 10 = 14. The fourth power fits in an int only for
		// powers up to 215.
		this.temp2 = awayTeam_pw*awayTeam_pw*awayTeam_pw*awayTeam_pw/1000000;
		this.temp3 = Mathf.Min(this.temp1, this.temp2) - Mathf.Abs(this.homeTeam_pw - this.awayTeam_pw);
		
		//fix if over match
		if (is_overTime_match) {
			// In extra time the weights are the raw powers and the draw weight is the larger
			// power, so draws become far likelier: 80 against 70 gives weights 80, 70 and 80 out
			// of 230.
			this.temp1 = this.homeTeam_pw;
			this.temp2 = this.awayTeam_pw;
			this.temp3 = Mathf.Max(this.temp1, this.temp2);
		}
		
		//fix minimum value
		if (this.temp3 < 10) {
			// This floor keeps a draw possible between very unequal teams: powers 90 and 40 give
			// min(65, 2) - 50 = -48, which is raised to 10.
			this.temp3 = 10;
		}
		
		this.sum = temp1 + temp2 + temp3;
		
		//decide winner by random
		this.random = Random.Range(0, this.sum);
		
		// Random.Range with ints excludes its upper bound, so random falls in 0..sum-1; with
		// weights 40, 24 and 14, rolls 0-39 are a home win, 40-63 an away win and 64-77 a draw.
		if (random < temp1) {
			this.homeTeam_result = HOMETEAM_RESULT.WIN;
			inMatch.result = Match_manager.RESULT.HOMETEAM_WIN;
			inMatch.normal_winnner = inMatch.teamHome;
		}
		else if (random < temp1 + temp2) {
			this.homeTeam_result = HOMETEAM_RESULT.LOSE;
			inMatch.result = Match_manager.RESULT.HOMETEAM_LOSE;
			inMatch.normal_winnner = inMatch.teamAway;
		}
		else {
			// A draw assigns no normal_winnner, so the match keeps whatever it already held.
			this.homeTeam_result = HOMETEAM_RESULT.DRAW;
			inMatch.result = Match_manager.RESULT.HOMETEAM_DRAW;
		}
		
		// Only an extra-time draw goes to penalties; the home side wins the shootout when the 0-99
		// roll is below 53, i.e. 53 times in 100.
		if (inMatch.result == Match_manager.RESULT.HOMETEAM_DRAW && is_overTime_match) {
			random = Random.Range(0, 100);
			if (random < 53) {
				inMatch.is_pso = true;
				inMatch.pso_winner = inMatch.teamHome;
			}
			else {
				inMatch.is_pso = true;
				inMatch.pso_winner = inMatch.teamAway;
			}
		}
		
		//set goals fitting this result
		inMatch = set_goals(inMatch, is_overTime_match);
		// Goal minutes are placed per goal, so this step needs the counts from set_goals first.
		inMatch = set_goals_time(inMatch, is_overTime_match);
		
		if (is_testCheck_data) {
			testCheck_goals(inMatch);
		}
		
		// Every call, extra-time ones included, adds its result to both teams' records.
		inMatch  = set_teamRecord_infos(inMatch);
		
		return inMatch;
	}
	
	/// <summary>
	/// Adds this match to both Team_record objects: goals for and against, home goals for the home
	/// side, away goals for the away side, and points of 3 for a win and 1 each for a draw. It
	/// branches on homeTeam_result, so an extra-time shootout is still recorded as a draw.
	/// </summary>
	private Match_manager set_teamRecord_infos (Match_manager inMatch) {
		inMatch.teamHome.teamRecord.goal_made += inMatch.homeTeam_goal;
		inMatch.teamHome.teamRecord.goal_taken += inMatch.awayTeam_goal;
		inMatch.teamHome.teamRecord.goal_home_made += inMatch.homeTeam_goal;
		inMatch.teamAway.teamRecord.goal_made += inMatch.awayTeam_goal;
		inMatch.teamAway.teamRecord.goal_taken += inMatch.homeTeam_goal;
		inMatch.teamAway.teamRecord.goal_away_made += inMatch.awayTeam_goal;
		
		if (homeTeam_result == HOMETEAM_RESULT.WIN) {
			inMatch.teamHome.teamRecord.win_count ++;
			inMatch.teamHome.teamRecord.point_gained += 3;
			inMatch.teamAway.teamRecord.lose_count ++;
		}
		if (homeTeam_result == HOMETEAM_RESULT.DRAW) {
			inMatch.teamHome.teamRecord.draw_count ++;
			inMatch.teamHome.teamRecord.point_gained ++;
			inMatch.teamAway.teamRecord.draw_count ++;
			inMatch.teamAway.teamRecord.point_gained ++;
		}
		if (homeTeam_result == HOMETEAM_RESULT.LOSE) {
			inMatch.teamAway.teamRecord.win_count ++;
			inMatch.teamAway.teamRecord.point_gained += 3;
			inMatch.teamHome.teamRecord.lose_count ++;
		}
		
		return inMatch;
	}
	
	/// <summary>
	/// Picks a scoreline for homeTeam_result in two rolls. A 0-99 roll maps the absolute power gap
	/// to a margin band, so a gap of 15 with a roll of 95 gives GAP3. A second roll then picks a
	/// score within that band.
	/// </summary>
	private Match_manager set_goals (Match_manager inMatch, bool is_overMatch = false) {
		//choose goal gap from power gaps
		homeTeam_pw = inMatch.teamHome.teamPW;
		awayTeam_pw = inMatch.teamAway.teamPW;
		
		gap = Mathf.Abs(homeTeam_pw - awayTeam_pw);
		random = Random.Range(0, 100);
		
		// With a gap of 10 or less GAP4 never occurs, and beyond gaps of 20 and 30 the odds shift
		// toward larger margins.
		if (gap <= 10) {
			if (random < 65) {
				goalGap = GOAL_GAP.GAP1;
			}
			else if (random < 99) {
				goalGap = GOAL_GAP.GAP2;
			}
			else {
				goalGap = GOAL_GAP.GAP3;
			}
		}
		else if (gap <= 20) {
			if (random < 40) {
				goalGap = GOAL_GAP.GAP1;
			}
			else if (random < 90) {
				goalGap = GOAL_GAP.GAP2;
			}
			else if (random < 99) {
				goalGap = GOAL_GAP.GAP3;
			}
			else {
				goalGap = GOAL_GAP.GAP4;
			}
		}
		else if (gap <= 30) {
			if (random < 17) {
				goalGap = GOAL_GAP.GAP1;
			}
			else if (random < 77) {
				goalGap = GOAL_GAP.GAP2;
			}
			else if (random < 97) {
				goalGap = GOAL_GAP.GAP3;
			}
			else {
				goalGap = GOAL_GAP.GAP4;
			}
		}	
		else {
			if (random < 10) {
				goalGap = GOAL_GAP.GAP1;
			}
			else if (random < 65) {
				goalGap = GOAL_GAP.GAP2;
			}
			else if (random < 95) {
				goalGap = GOAL_GAP.GAP3;
			}
			else {
				goalGap = GOAL_GAP.GAP4;
			}
		}
		
		//if overmatch, gap is more clear
		if (is_overMatch) {
			// In extra time this replaces the band chosen above, reusing the same roll: 99 in 100
			// become GAP1, so the gap table has no effect.
			if (random < 99) {
				goalGap = GOAL_GAP.GAP1;
			}
			else {
				goalGap = GOAL_GAP.GAP2;
			}
		}
		
		//set home team scores
		if (homeTeam_result == HOMETEAM_RESULT.WIN || homeTeam_result == HOMETEAM_RESULT.LOSE) {
			if (goalGap == GOAL_GAP.GAP1) {
				// Three equally likely scores, 1-0, 2-1 and 3-2; in extra time it is 1-0 90 times
				// in 100 and 2-1 otherwise.
				random = Random.Range(0, 3);
				if (is_overMatch) {
					random = Random.Range(0, 100);
					if (random < 90) {
						random = 0;
					}
					else {
						random = 1;
					}
				}
				if (random == 0) {
					if (homeTeam_result == HOMETEAM_RESULT.WIN) {
						inMatch.homeTeam_goal = 1;
						inMatch.awayTeam_goal = 0;
					}
					else if (homeTeam_result == HOMETEAM_RESULT.LOSE) {
						inMatch.homeTeam_goal = 0;
						inMatch.awayTeam_goal = 1;
					}
				}
				else if (random == 1) {
					if (homeTeam_result == HOMETEAM_RESULT.WIN) {
						inMatch.homeTeam_goal = 2;
						inMatch.awayTeam_goal = 1;
					}
					else if (homeTeam_result == HOMETEAM_RESULT.LOSE) {
						inMatch.homeTeam_goal = 1;
						inMatch.awayTeam_goal = 2;
					}
				}
				else {
					if (homeTeam_result == HOMETEAM_RESULT.WIN) {
						inMatch.homeTeam_goal = 3;
						inMatch.awayTeam_goal = 2;
					}
					else if (homeTeam_result == HOMETEAM_RESULT.LOSE) {
						inMatch.homeTeam_goal = 2;
						inMatch.awayTeam_goal = 3;
					}
				}
			}
			
			if (goalGap == GOAL_GAP.GAP2) {
				// 2-0 and 3-1 are equally likely; in extra time 98 in 100 rolls give 2-0.
				random = Random.Range(0, 2);
				
				if (is_overMatch) {
					random = Random.Range(0, 100);
					if (random < 98) {
						random = 0;
					}
					else {
						random = 1;
					}
				}
				
				if (random == 0) {
					if (homeTeam_result == HOMETEAM_RESULT.WIN) {
						inMatch.homeTeam_goal = 2;
						inMatch.awayTeam_goal = 0;
					}
					else if (homeTeam_result == HOMETEAM_RESULT.LOSE) {
						inMatch.homeTeam_goal = 0;
						inMatch.awayTeam_goal = 2;
					}
				}
				else {
					if (homeTeam_result == HOMETEAM_RESULT.WIN) {
						inMatch.homeTeam_goal = 3;
						inMatch.awayTeam_goal = 1;
					}
					else if (homeTeam_result == HOMETEAM_RESULT.LOSE) {
						inMatch.homeTeam_goal = 1;
						inMatch.awayTeam_goal = 3;
					}
				}
			}
			
			if (goalGap == GOAL_GAP.GAP3) {
				// There is no extra-time table here, because extra time only ever picks GAP1 or
				// GAP2.
				random = Random.Range(0, 2);
				if (random == 0) {
					if (homeTeam_result == HOMETEAM_RESULT.WIN) {
						inMatch.homeTeam_goal = 3;
						inMatch.awayTeam_goal = 0;
					}
					else if (homeTeam_result == HOMETEAM_RESULT.LOSE) {
						inMatch.homeTeam_goal = 0;
						inMatch.awayTeam_goal = 3;
					}
				}
				else {
					if (homeTeam_result == HOMETEAM_RESULT.WIN) {
						inMatch.homeTeam_goal = 4;
						inMatch.awayTeam_goal = 1;
					}
					else if (homeTeam_result == HOMETEAM_RESULT.LOSE) {
						inMatch.homeTeam_goal = 1;
						inMatch.awayTeam_goal = 4;
					}
				}
			}	
			
			if (goalGap == GOAL_GAP.GAP4) {
				if (homeTeam_result == HOMETEAM_RESULT.WIN) {
					inMatch.homeTeam_goal = 4;
					inMatch.awayTeam_goal = 0;
				}
				else if (homeTeam_result == HOMETEAM_RESULT.LOSE) {
					inMatch.homeTeam_goal = 0;
					inMatch.awayTeam_goal = 4;
				}
			}
		}
		if (homeTeam_result == HOMETEAM_RESULT.DRAW) {
			// Draw scores from a 0-99 roll are 0-0 30%, 1-1 40%, 2-2 29% and 3-3 1%. In extra time
			// the roll is 0-34, giving 0-0 in 30 of 35 cases and 1-1 otherwise.
			random = Random.Range(0, 100);
			if (is_overMatch) {
				random = Random.Range(0, 35);
			}
			if (random < 30) {
				inMatch.homeTeam_goal = 0;
				inMatch.awayTeam_goal = 0;
			}
			else if (random < 70) {
				inMatch.homeTeam_goal = 1;
				inMatch.awayTeam_goal = 1;
			}
			else if (random < 99) {
				inMatch.homeTeam_goal = 2;
				inMatch.awayTeam_goal = 2;
			}
			else {
				inMatch.homeTeam_goal = 3;
				inMatch.awayTeam_goal = 3;
			}
		}
		
		return inMatch;
	}
	
	/// <summary>
	/// Goal minutes are flags in home_goal and away_goal, 90 entries long, or 30 in extra time.
	/// Each placed goal blocks its minute and the two on either side in a mask shared by both
	/// teams, so no two goals fall within two minutes of each other. A roll on a blocked minute is
	/// retried by stepping i back. The loop ends only while free minutes remain, which holds for
	/// the scores set_goals produces: at most six goals in 90 minutes, or four in 30.
	/// </summary>
	private Match_manager set_goals_time (Match_manager inMatch, bool is_over_match) {
		//set time the goal happens from a bolean-type array
		//if try to check the time, you need only check each array statues
		//true: scored at that time, false: scored nothing

		int matchTime = 90;
		if (is_over_match) {
			matchTime = 30;
		}
		
		//set declaration
		inMatch.home_goal = new bool[matchTime];
		inMatch.away_goal = new bool[matchTime];
		bool[] set_markAroundGoal = new bool[matchTime];
		
		//set each score
		//set home score
		for (int i = 0; i < inMatch.homeTeam_goal; i++) {
			int tempScoreIs = Random.Range(0, matchTime);
			if (!set_markAroundGoal[tempScoreIs]) {
				set_markAroundGoal = set_markAround(set_markAroundGoal, tempScoreIs, 2);
				inMatch.home_goal[tempScoreIs] = true;
			}
			else {
				//mark as same as "no score"
				i--;
			}
		}
		for (int i = 0; i < inMatch.awayTeam_goal; i++) {
			int tempScoreIs = Random.Range(0, matchTime);
			if (!set_markAroundGoal[tempScoreIs]) {
				set_markAroundGoal = set_markAround(set_markAroundGoal, tempScoreIs, 2);
				inMatch.away_goal[tempScoreIs] = true;
			}
			else {
				//mark as same as "no score"
				i--;
			}
		}
		
		return inMatch;
	}
	
	/// <summary>
	/// Sets inMark from standard - range to standard + range, skipping indexes outside the array;
	/// with range 2 and standard 0 only entries 0, 1 and 2 are set. It changes the array in place
	/// and returns the same array.
	/// </summary>
	private bool[] set_markAround (bool[] inMark, int standard, int range) {
		for (int i = standard - range; i <= standard + range; i++) {
			if (i < 0 || i >= inMark.Length) {
				continue;
			}
			inMark[i] = true;
		}
		
		return inMark;
	}
	
	private void testCheck_goals (Match_manager inMatch) {
		for (int i = 0; i < inMatch.home_goal.Length; i++) {
			if (inMatch.home_goal[i]) {
			}
			if (inMatch.away_goal[i]) {
			}
		}
	}
}
