/*
 * Holds the choices for one run and keeps them across scene loads. Awake resets the tournament
 * index and marks the object persistent, and the screens look it up by the name "0_user".
 */
using UnityEngine;

public class ss_user : MonoBehaviour 
{
	public MODE mode;
	public GameObject[] sim_Manager;

	public versionObj targetVersion;
	public Simulation_Manager target_simManager;

	//parents
	public Team_manager winnerTeam;
	public int tournament_index;


	#region Unity Callback
	void Awake()
	{
		tournament_index = 0;
		DontDestroyOnLoad(gameObject);
	}
	#endregion
	#region Enum Class
	public enum MODE
	{
		TOTAL_SIMULATION_MODE,
		EURO2016_SIMULATION_MODE,
		CHAMPS_SIMULATION_MODE,
		EUROPA_SIMULATION_MODE
	}
	#endregion
}
