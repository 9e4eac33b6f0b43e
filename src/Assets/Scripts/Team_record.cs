/*
 * Plain per-team tally of results, points and goals, filled by One_Match_Simulator, plus a single
 * sortable number built from it.
 */
using UnityEngine;

public class Team_record {	
	
	public int win_count;
	public int draw_count;
	public int lose_count;
	public int point_gained;
	public int point_for_ranking;
	
	public int goal_made;
	public int goal_taken;
	public int goal_home_made;
	public int goal_away_made;
	
	public int ranking_inGroup;
	
	public Team_record () {
		
	}
	
	public void test_print_result () {
		MonoBehaviour.print("win_count: " + win_count);
		MonoBehaviour.print("draw_count: " + draw_count);
		MonoBehaviour.print("lose_count: " + lose_count);
		MonoBehaviour.print("point_gained: " + point_gained);
		MonoBehaviour.print("point_for_ranking: " + point_for_ranking);
		MonoBehaviour.print("goal_made: " + goal_made);
		MonoBehaviour.print("goal_taken: " + goal_taken);
		MonoBehaviour.print("goal_home_made: " + goal_home_made);
		MonoBehaviour.print("goal_away_made: " + goal_away_made);
	}
		
	/// <summary>
	/// Packs the tie-breakers into decimal bands, most important highest. For example, 7 points, +3
	/// goal difference, 5 goals, away-minus-home of -1 and index 2 give 703049902. The order holds
	/// only while each lower term stays inside its band, and the int range allows at most 21
	/// points.
	/// </summary>
	public int set_point_for_ranking (int indexValue) {
		//ex) 867200963
		//priority is from left to right
		int temp = point_gained * 100000000;
		temp += (goal_made - goal_taken) * 1000000;
		temp += goal_made * 10000;
		temp += (goal_away_made - goal_home_made) * 100;
		temp += indexValue;//sorted order

		point_for_ranking = temp;
		
		return point_for_ranking;
	}
}
