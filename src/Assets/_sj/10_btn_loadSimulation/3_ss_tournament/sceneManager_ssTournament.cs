/*
 * When the scene starts, calls Set_tournament on 0_user's target_simManager, resumes the
 * background animation, then runs the coroutine that makes history objects under tourna_obj.
 */
using UnityEngine;
using System.Collections;

public class sceneManager_ssTournament : MonoBehaviour 
{
	public GameObject tourna_obj;

	IEnumerator Start()
	{
		ss_user user = GameObject.Find ("0_user").GetComponent<ss_user>();
		user.target_simManager.Set_tournament ();

		//[배경 넘기기]
		GameObject.Find("UI Root_back").GetComponent<bgManager>().bgAni_resume();

		yield return StartCoroutine(GetComponent<ResultObj_manager>().IEnum_make_historyObjs(tourna_obj));
	}
}
