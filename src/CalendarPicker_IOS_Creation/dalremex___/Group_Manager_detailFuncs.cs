/*
 * Builds a group's match grid from the schedule strings and ranks teams by the points from their
 * records.
 */
using UnityEngine;

public class Group_Manager_detailFuncs : MonoBehaviour {

	void Start(){

	}

	/// <summary>
	/// Initializes the matchs from matchManager(simulationManager).. EX: "1 2" -> index0 => (teams[0].teams[1])
	/// </summary>
	public Match_manager[,] initialize_Matchs(Simulation_Manager simulationManager , Group_Manager groupManager){
		
		int round_number = simulationManager.round_number;		
		// Row count comes from round_number, while rows are filled for each round_schedule entry,
		// so the two are expected to match.
		Match_manager[,] matchs = new Match_manager[round_number, 2];
		
		/////  make match_sets
		for (int row = 0; row < simulationManager.round_schedule.Length; row++) {
			string round = simulationManager.round_schedule[row];
			
			// Each schedule string holds 1-based, single-digit team numbers in pairs. For example,
			// "1234" gives match 0 = teams[0] vs teams[1] and match 1 = teams[2] vs teams[3].
			for (int col = 0; col < round.Length; col+=2 ) {
				int home = int.Parse(round[col].ToString());
				int away = int.Parse(round[col+1].ToString());
				
				matchs[row,col/2] = new Match_manager();
				matchs[row,col/2].teamHome = groupManager.teams[home-1]; // 2-1,   3-1
				matchs[row,col/2].teamAway = groupManager.teams[away-1];
			}
			
		}

		return matchs;
	}

	/// <summary>
	/// Calculates the ranking from ranking_point.
	/// </summary>
	/// <returns>The ranking.</returns>
	/// <param name="teams">Teams.</param>
	public Team_manager[] calculate_ranking(Team_manager[] teams){
		
		Team_manager[] new_teams = new Team_manager[teams.Length];
		
		JRanking ranking = new JRanking();
		ranking.initialize();
		
		for(int i = 0; i < teams.Length; i++){
			teams[i].teamRecord.set_point_for_ranking(i);  // i is timeIndex
			ranking.addValue(
				teams[i].teamRecord.point_for_ranking);
		}
		
		for( int i = 0 ; i < teams.Length ; i++){
			// A rank is the position of the team's points in descending order, starting at 0.
			// Equal points give equal ranks, so a later team takes the same new_teams slot.
			int r = ranking.getRanking(teams[i].teamRecord.point_for_ranking);
			new_teams[r] = teams[i];
			
			teams[i].teamRecord.ranking_inGroup = r;
		}
		
		return new_teams;
	}
}
