/*
 * Builds the 16-team knockout list from six groups. The third-placed team of each group gets a
 * packed ranking score, and JRanking orders those teams. The groups of the teams at ranks 0 to 3
 * form a six-digit code, and that code decides which slot each of those four teams takes. The
 * group winners and runners-up fill the other twelve fixed slots. It needs at least six groups in
 * simulation_manager.all_group, a ranking of at least three teams in each, and a qualified_number
 * of at least 16.
 */
using UnityEngine;

public class Qualifeid_manager_forEURO2016 : MonoBehaviour {

	public Qualifeid_manager_forEURO2016 () {
	
	}
	
	public Team_manager [] choose_qualifiedTeam (
		Simulation_Manager simulation_manager,
		int qualified_number 
		) {
		//declare vars
		Team_manager[] temp_qualified_team = new Team_manager[qualified_number];
		// Every group contributes its ranking[2] entry, its third-placed team.
		int group_count = simulation_manager.all_group.Length;
		
		//temp_group_ranking collect third-placed team in each groups
		Team_manager[] temp_group_ranking = new Team_manager[group_count];
		for (int i = 0; i < group_count; i++) {
			temp_group_ranking[i] = simulation_manager.all_group[i].ranking[2];
		}
		
		//set point_for_ranking
		for (int i = 0; i < group_count; i++) {
			temp_group_ranking[i].teamRecord.point_for_ranking = temp_group_ranking[i].teamRecord.point_for_ranking/100*100;
		}
		
		//The ranking of "contry choose" uses by comparing each point_for_ranking
		//These codes below are for it
		Team_manager[] temp_group_ranking_copy = new Team_manager[group_count];
		JRanking jRanking = new JRanking();
		jRanking.initialize();
		
		for (int i = 0; i < group_count; i++) {
			// set_point_for_ranking packs points, goal difference, goals and away goals into one
			// int, with the group index as the lowest digits, so no two groups' values are equal.
			temp_group_ranking[i].teamRecord.set_point_for_ranking(i);
			jRanking.addValue(temp_group_ranking[i].teamRecord.point_for_ranking);
		}
		for (int i = 0; i < group_count; i++) {
			// The copy is indexed by the rank JRanking returns, so getRanking must give each value
			// a distinct index below group_count.
			int tempInt = jRanking.getRanking(temp_group_ranking[i].teamRecord.point_for_ranking);
			temp_group_ranking_copy[tempInt] = temp_group_ranking[i];
		}
		
		//extra ranking has own rules
		int test_extra_ranking = 0;
		// Encodes the groups of the teams at ranks 0-3 as one decimal digit each, group 0
		// leftmost: thirds from groups 0, 2, 3 and 5 give 100000 + 1000 + 100 + 1 = 101101.
		for (int i = 0; i < 4; i++) {
			if (temp_group_ranking_copy[i].myGroup == simulation_manager.all_group[0]) {
				test_extra_ranking += 100000;
			}
			if (temp_group_ranking_copy[i].myGroup == simulation_manager.all_group[1]) {
				test_extra_ranking += 10000;
			}
			if (temp_group_ranking_copy[i].myGroup == simulation_manager.all_group[2]) {
				test_extra_ranking += 1000;
			}
			if (temp_group_ranking_copy[i].myGroup == simulation_manager.all_group[3]) {
				test_extra_ranking += 100;
			}
			if (temp_group_ranking_copy[i].myGroup == simulation_manager.all_group[4]) {
				test_extra_ranking += 10;
			}
			if (temp_group_ranking_copy[i].myGroup == simulation_manager.all_group[5]) {
				test_extra_ranking += 1;
			}
		}
		
		// There is one branch for each way to choose four of the six groups, fifteen in all, and
		// each puts the four thirds into slots 13, 5, 9 and 3. For example, 101101 puts group 2's
		// third in slot 13, group 3's in 5, group 0's in 9 and group 5's in 3.
		if (test_extra_ranking == 111100) {
			temp_qualified_team[13] = simulation_manager.all_group[2].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[3].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[0].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[1].ranking[2];
		}
		if (test_extra_ranking == 111010) {
			temp_qualified_team[13] = simulation_manager.all_group[2].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[0].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[1].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[4].ranking[2];
		}
		if (test_extra_ranking == 111001) {
			temp_qualified_team[13] = simulation_manager.all_group[2].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[0].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[1].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[5].ranking[2];
		}
		if (test_extra_ranking == 110110) {
			temp_qualified_team[13] = simulation_manager.all_group[3].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[0].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[1].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[4].ranking[2];
		}
		if (test_extra_ranking == 110101) {
			temp_qualified_team[13] = simulation_manager.all_group[3].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[0].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[1].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[5].ranking[2];
		}
		if (test_extra_ranking == 110011) {
			temp_qualified_team[13] = simulation_manager.all_group[4].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[0].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[1].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[5].ranking[2];
		}
		if (test_extra_ranking == 101110) {
			temp_qualified_team[13] = simulation_manager.all_group[2].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[3].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[0].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[4].ranking[2];
		}
		if (test_extra_ranking == 101101) {
			temp_qualified_team[13] = simulation_manager.all_group[2].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[3].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[0].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[5].ranking[2];
		}
		if (test_extra_ranking == 101011) {
			temp_qualified_team[13] = simulation_manager.all_group[2].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[0].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[5].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[4].ranking[2];
		}
		if (test_extra_ranking == 100111) {
			temp_qualified_team[13] = simulation_manager.all_group[3].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[0].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[5].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[4].ranking[2];
		}
		// A leading zero does not make a C# literal octal, so 011110 is plain decimal 11110, the
		// code when group 0 is not among the four.
		if (test_extra_ranking == 011110) {
			temp_qualified_team[13] = simulation_manager.all_group[2].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[3].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[1].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[4].ranking[2];
		}
		if (test_extra_ranking == 011101) {
			temp_qualified_team[13] = simulation_manager.all_group[2].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[3].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[1].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[5].ranking[2];
		}
		if (test_extra_ranking == 011011) {
			temp_qualified_team[13] = simulation_manager.all_group[4].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[2].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[1].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[5].ranking[2];
		}
		if (test_extra_ranking == 010111) {
			temp_qualified_team[13] = simulation_manager.all_group[4].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[3].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[1].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[5].ranking[2];
		}
		if (test_extra_ranking == 001111) {
			temp_qualified_team[13] = simulation_manager.all_group[2].ranking[2];
			temp_qualified_team[5] = simulation_manager.all_group[3].ranking[2];
			temp_qualified_team[9] = simulation_manager.all_group[5].ranking[2];
			temp_qualified_team[3] = simulation_manager.all_group[4].ranking[2];
		}
		
		//temp_qualified_team
		temp_qualified_team[0] = simulation_manager.all_group[0].ranking[1];
		// The first round pairs neighbouring slots (0 with 1, 2 with 3), so these fixed positions
		// set the bracket; slot 0, group 0's runner-up, meets slot 1, group 2's runner-up.
		temp_qualified_team[1] = simulation_manager.all_group[2].ranking[1];
		temp_qualified_team[2] = simulation_manager.all_group[3].ranking[0];
		temp_qualified_team[4] = simulation_manager.all_group[1].ranking[0];
		temp_qualified_team[6] = simulation_manager.all_group[5].ranking[0];
		temp_qualified_team[7] = simulation_manager.all_group[4].ranking[1];
		temp_qualified_team[8] = simulation_manager.all_group[2].ranking[0];
		temp_qualified_team[10] = simulation_manager.all_group[4].ranking[0];
		temp_qualified_team[11] = simulation_manager.all_group[3].ranking[1];
		temp_qualified_team[12] = simulation_manager.all_group[0].ranking[0];
		temp_qualified_team[14] = simulation_manager.all_group[1].ranking[1];
		temp_qualified_team[15] = simulation_manager.all_group[5].ranking[1];
		
		return temp_qualified_team;
	}
}
