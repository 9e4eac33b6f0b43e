/*
 * Plays one group's fixture round by round. Start fetches the helpers and builds the match grid
 * from the parent Simulation_Manager's schedule. go_round simulates the next round's two matches,
 * and Get_result_untilNow ranks the teams. initialize resets the round counter and rebuilds the
 * matches before each new run.
 */
using UnityEngine;

public class Group_Manager : MonoBehaviour {

	public string groupName;

	public Team_manager[] teams;
	public Match_manager[,] matchs;
	public Team_manager[] ranking;

	private int round_count;
	private One_Match_Simulator oms;

	private Group_Manager_detailFuncs detailFuncs;
	private Simulation_Manager simulationManager;

	void Start(){
		detailFuncs = GetComponent<Group_Manager_detailFuncs>();
		simulationManager = transform.parent.gameObject.GetComponent<Simulation_Manager>();
		initialize_Matchs();
	}
	
	public void initialize(){
		round_count = 0;
		initialize_Matchs();
	}
	
	public bool go_round(){
		// Returns false once round_number rounds have been played, so callers can stop.
		if( round_count >= simulationManager.round_number){
			return false;
		}
		
		for(int j = 0; j < 2 ; j++){
			oms = new One_Match_Simulator();
			matchs[round_count,j]=oms.go_simulation(matchs[round_count,j], false , false);
		}
		
		round_count++;
		return true;
	}
	
	public Team_manager[] Get_result_untilNow(){
		ranking = detailFuncs.calculate_ranking(teams);
		return ranking;
	}

	/// <summary>
	/// Initializes the matchs from matchManager(simulationManager).. EX: "1 2" -> index0 => (teams[0].teams[1])
	/// </summary>
	private void initialize_Matchs(){
		matchs = detailFuncs.initialize_Matchs(simulationManager,this);
	}

}
