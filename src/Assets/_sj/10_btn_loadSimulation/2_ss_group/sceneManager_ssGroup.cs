/*
 * Drives the group-stage screen as a state machine that the play button advances. The order is
 * table, fixtures, simulated minutes, then back to the table for the next round. After the last
 * round it shows the qualifiers and then moves to the tournament scene. Start runs the setup from
 * detailFunc_ssGroup with the back button disabled. Each click disables its button until that
 * step's coroutine ends.
 */
using UnityEngine;
using System.Collections;

public class sceneManager_ssGroup : MonoBehaviour 
{
	public GameObject prefab_group_obj;
	public GameObject btn_back;
	public GameObject btn_play;
	/// <summary>
	/// Unless the inspector sets it, mode starts as SHOWING_TABLE, the first enum member.
	/// </summary>
	public MODE mode;

	//내부 변수
	[HideInInspector] public int index_round;
	public group_obj_manager[] group_objs;
	private detailFunc_ssGroup detailFuncs;

	#region Unity Callback

	IEnumerator Start()
	{
		btn_back.GetComponent<UIButtonMessage>().enabled = false;

		//[1] 초기화 과정
		detailFuncs = GetComponent<detailFunc_ssGroup> ();
		yield return StartCoroutine(detailFuncs.IENum_initialize());

		//[배경 넘기기]
		GameObject.Find("UI Root_back").GetComponent<bgManager>().bgAni_resume();
		btn_back.GetComponent<UIButtonMessage>().enabled = true;

	}

	#endregion

	#region Custom Func

	IEnumerator onClick_back(GameObject btnObj)
	{
		//버튼 눌렀을때는 못누르게 하기
		btnObj.GetComponent<UIButtonMessage>().enabled = false;

		//다음씬으로 이동
		yield return StartCoroutine(detailFuncs.IEnum_move_to_nextScene(group_objs , true , btn_play ,  "1_ss_main"));
	}


	/// <summary>
	/// 경기 진행( 페이지 넘기기 )
	/// </summary>
	/// <returns>The play.</returns>
	/// <param name="btnObj">Button object.</param>
	IEnumerator onClick_play(GameObject btnObj)
	{
		//버튼 눌렀을때는 못누르게 하기
		btnObj.GetComponent<UIButtonMessage>().enabled = false;


		ss_user user = get_user();
		sceneManager_ssGroup sceneManager = GetComponent<sceneManager_ssGroup> ();

		if(mode == MODE.SHOWING_TABLE)
		{

			//애니메이션 보여주기
			mode = MODE.SHOWING_MATCH;
			detailFuncs.set_match_infos(index_round);
			yield return StartCoroutine(detailFuncs.IEnum_setAni_toMatch());
		}
		else if (mode == MODE.SHOWING_MATCH)
		{
			//조이스틱 내리기
			LeanTweenJ.Move_local_y(btn_play, -800,  0.7f , LeanTweenType.easeInBack);

			//경기보여주기
			mode = MODE.SHOWING_SIMULATION;

			// Gives 5 seconds of animation to the 90 minutes of index_round.
			yield return StartCoroutine(detailFuncs.IEnum_setSimulation(5,index_round));

			//조이스틱 올리기
			LeanTweenJ.Move_local_y(btn_play, -480,  0.7f , LeanTweenType.easeOutBack);
		}
		else if (mode == MODE.SHOWING_SIMULATION)
		{

			//테이블 보여주기
			mode = MODE.SHOWING_TABLE;
			// index_round moves forward after each simulated round. With round_number = 3, the
			// third round makes it 3, so mode becomes FINAL instead of SHOWING_TABLE, while the
			// table still animates in.
			index_round++;
			if(index_round == user.target_simManager.round_number)
			{
				mode = MODE.FINAL;
			}
			
			detailFuncs.refresh_tableInfos();
			
			yield return StartCoroutine(detailFuncs.IEnum_setAni_toTable());
		}
		else if (mode == MODE.FINAL)
		{
			mode = MODE.READY_TO_NEXT;

			//진출 판별 및 애니메
			yield return StartCoroutine(detailFuncs.IEnum_show_qualifyingAni());
		}
		else if (mode == MODE.READY_TO_NEXT)
		{

			//다음씬으로 이동
			yield return StartCoroutine(detailFuncs.IEnum_move_to_nextScene(group_objs , false , btn_play , "3_ss_tournament"));
		}
		
		//정상적으로 마쳤을 시
		btnObj.GetComponent<UIButtonMessage>().enabled = true;
		yield return null;
	}
	#endregion

	#region private Func

	/// <summary>
	/// user 데이터 가져오기
	/// </summary>
	/// <returns>The user.</returns>
	private ss_user get_user()
	{
		ss_user user = GameObject.Find ("0_user").GetComponent<ss_user>();
		return user;
	}
	#endregion

	#region Enum Class
	public enum MODE
	{
		SHOWING_TABLE,
		SHOWING_MATCH,
		SHOWING_SIMULATION,
		FINAL,
		READY_TO_NEXT
	}
	#endregion
}
