/*
 * Holds the simulation objects one version offers; Version_checker matches against them.
 */
using UnityEngine;

public class versionObj : MonoBehaviour 
{
	public	GameObject[]		available_simulations;
}
