/*
 * Holds one simulation's settings and drives it: Go_round_all plays a round in every group, and
 * Set_tournament picks the qualified teams and runs the knockout stage through the
 * Tournament_Manager on the same GameObject.
 */
using UnityEngine;

public class Simulation_Manager : MonoBehaviour {

	//inner declaration
	public enum MODE {
		NORMAL,
		TOURNAMENT_ONLY
	};

	//variables you need to set
	public string simulation_title;
	public MODE mode;
	public int round_number;
	public bool is_twoMatch_inTournament;
	public bool is_random_tournament;
	public string[] round_schedule;
	public Group_Manager[]all_group;
	public Team_manager[] qualified_team;
	public Tournament_round_manager[] tournament_rounds;
	public Team_manager winner_team;
	
	private bool is_already_simulated;
	
	/// <summary>
	/// Returns false once any group's go_round returns false and skips the remaining groups;
	/// otherwise each group refreshes its standings and the method returns true.
	/// </summary>
	public bool Go_round_all () {
		bool return_value = false;
		for (int i = 0; i < all_group.Length; i ++) {
			if (!all_group[i].go_round()) {
				return_value = true;
				i = 99999;
			}
			else {
				all_group[i].Get_result_untilNow();
			}
		}
		
		//judge whether it is last round or not
		if (return_value) {
			print("round finish!");
			return false;
		}
		else {
			return true;
		}

	}
	
	public void Set_tournament () {
		// The guard makes the knockout stage run only once per component. Only the title "EURO
		// 2016" chooses teams here; any other title uses qualified_team as already set.
		if (is_already_simulated) {
			return;
		}
		is_already_simulated = true;
		if (simulation_title == "EURO 2016") {
			qualified_team = this.GetComponent<Qualifeid_manager_forEURO2016>().choose_qualifiedTeam(this, 16);
		}
		
		tournament_rounds = this.GetComponent<Tournament_Manager>().Set_all_tournaments(
		qualified_team,
		is_twoMatch_inTournament,
		is_random_tournament
		);
		winner_team = this.GetComponent<Tournament_Manager>().winner;
		this.GetComponent<Tournament_Manager>().winner.win_count ++;
	}
}
