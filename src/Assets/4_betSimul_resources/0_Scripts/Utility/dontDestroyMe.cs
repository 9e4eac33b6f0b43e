/*
 * Keeps its GameObject alive across scene loads from its first Awake.
 */
using UnityEngine;

public class dontDestroyMe : MonoBehaviour 
{
	void Awake()
	{
		DontDestroyOnLoad (gameObject);
	}
}
