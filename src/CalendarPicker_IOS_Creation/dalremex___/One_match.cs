using UnityEngine;


public class Match_manager {

	public enum RESULT{
		HOMETEAM_WIN = 0,
		HOMETEAM_DRAW,
		HOMETEAM_LOSE
	}

	//result for a normal game.   if is_overtime or pso , it dose not matter. it is for point system
	public RESULT result;

	public bool is_overTime;  //no point
	public bool is_pso;		//no point

	public Team_manager teamHome;
	public Team_manager teamAway;

	public Team_manager normal_winnner; //if there is no overtime, it is null

	public Team_manager pso_winner; // if there is no pso, it is null

	public Team_manager point_winnner;

	public Team_manager ultimate_winner;

	public int homeTeam_goal;
	public int awayTeam_goal;

	public bool[] home_goal; // for checking each goal of home
	public bool[] away_goal; // for checking each goal of away

	public int homeTeam_pointTournament;
	public int awayTeam_pointTournament;

	/// <summary>
	/// A win is 3,000,000 and a draw 1,000,000, plus goal difference times 10,000. Then goals are
	/// added: the away side's in round 1, the home side's in round 2. Example: home wins 2-1 in
	/// round 1, so home gets 3,010,000 and away gets -10,000 + 1 = -9,999.
	/// </summary>
	public void calculate_point_for_tournament (bool is_round2){
		homeTeam_pointTournament = 0;
		awayTeam_pointTournament = 0;

		if (result == Match_manager.RESULT.HOMETEAM_WIN) {
			homeTeam_pointTournament = 3000000;
		} else if (result == Match_manager.RESULT.HOMETEAM_DRAW) {
			homeTeam_pointTournament = 1000000;
			awayTeam_pointTournament = 1000000;
		} else {
			awayTeam_pointTournament = 3000000;
		}
		
		homeTeam_pointTournament += (homeTeam_goal - awayTeam_goal) * 10000;
		awayTeam_pointTournament += (awayTeam_goal - homeTeam_goal) * 10000;
		
		if(!is_round2){
			awayTeam_pointTournament += awayTeam_goal;
		}else{
			homeTeam_pointTournament += homeTeam_goal;
		}
		
	}

	/// <summary>
	/// Precedence is pso_winner, then point_winnner, then normal_winnner, which is used only when
	/// neither other is set. With both normal and pso set, "error" is printed but pso still wins.
	/// </summary>
	public void caluculate_ultimate_winner(){
		if (normal_winnner != null && pso_winner != null) {
			MonoBehaviour.print("error");
		}

		if (normal_winnner != null && pso_winner == null && point_winnner == null) {
			ultimate_winner = normal_winnner;

		}if (point_winnner != null) {
			ultimate_winner = point_winnner;
		}
		if( pso_winner != null){
			ultimate_winner = pso_winner;
		}
	}
}
