/*
 * Carries out each step of the group-stage screen for sceneManager_ssGroup, which calls them in a
 * cycle. The steps are: build one panel per group, show the round's fixtures, replay 90 simulated
 * minutes, refresh the tables, then mark the qualifiers and leave. Every step reads the persistent
 * user object's target simulation and the scene manager's group_objs array, so IENum_initialize
 * must run first to fill that array. Most steps start LeanTween moves and then wait about as long
 * as those moves last.
 */
using UnityEngine;
using System.Collections;

public class detailFunc_ssGroup : MonoBehaviour {


	/// <summary>
	/// 초기화
	/// </summary>
	public IEnumerator IENum_initialize()
	{
		sceneManager_ssGroup sceneManager = GetComponent<sceneManager_ssGroup> ();
		ss_user user = get_user ();
		Simulation_Manager simManager = user.target_simManager;
		int group_num = simManager.all_group.Length;
		
		
		// step #1. 보여줄 그룹 object들 생성 및 위치 잡기
		sceneManager.group_objs = new group_obj_manager[group_num];
		// Each panel is a clone of the scene's template placed under the template's parent. Panels
		// are stacked 430 units apart starting at y = 300, so group 0 sits at 300, group 1 at -130
		// and group 2 at -560.
		for(int i=0; i<group_num; i++)
		{
			GameObject temp = Instantiate(sceneManager.prefab_group_obj as GameObject) as GameObject;
			temp.GetComponent<group_obj_manager>().groupManager = simManager.all_group[i];
			
			sceneManager.group_objs[i] = temp.GetComponent<group_obj_manager>();
			sceneManager.group_objs[i].group_index = i;
			
			temp.transform.parent = sceneManager.prefab_group_obj.transform.parent;
			temp.transform.localScale = new Vector3(1,1,1);
			
			Vector3 pos = new Vector3(0,300,0);
			pos.y -= 430*i;
			temp.transform.localPosition = pos;
			
			
			//group의 이름 설정
			for(int j=0; j<2; j++)
			{
				// Both entries of label_groupNames get the name, so every panel needs at least two
				// of these labels.
				sceneManager.group_objs[i].label_groupNames[j].text = simManager.all_group[i].groupName;
			}
		}
		// The template is destroyed only after all clones exist, because each clone takes its
		// parent from the template.
		DestroyImmediate (sceneManager.prefab_group_obj);
		
		
		//step #2. 그룹 오브젝트를 초기화 시킨다 (테이블 )
		for(int i=0; i<group_num; i++)
		{
			sceneManager.group_objs[i].initailize();
		}
		
		yield return null;
		
		
		// step #3. group_obj animation
		for(int i=0; i<group_num; i++)
		{
			// Tables slide in to x = 0 one group at a time, 0.1 s apart; the play button then
			// rises to y = -480.
			LeanTweenJ.Move_local_x( sceneManager.group_objs[i].tableOBJs , 0, 0.75f , LeanTweenType.easeOutBack);
			yield return new WaitForSeconds(0.1f);
		}
		
		//Joy stick
		LeanTweenJ.Move_local_y(sceneManager.btn_play, -480,  0.6f, LeanTweenType.easeOutBack);
		yield return new WaitForSeconds (0.7f);
	}

	/// <summary>
	/// 매치정보 갱신
	/// </summary>
	/// <param name="index_round">Index_round.</param>
	public void set_match_infos(int index_round)
	{
		sceneManager_ssGroup sceneManager = GetComponent<sceneManager_ssGroup>();

		// Each group shows two fixtures per round, read from matchs[index_round, 0] and
		// matchs[index_round, 1]. Scores are shown as 0 - 0 until the simulation fills them in.
		for(int i=0; i<sceneManager.group_objs.Length; i++)
		{
			for(int j=0; j<2; j++)
			{
				Team_manager team1 = 	sceneManager.group_objs[i].groupManager.matchs[index_round,j].teamHome;
				Team_manager team2 = 	sceneManager.group_objs[i].groupManager.matchs[index_round,j].teamAway;
				
				sceneManager.group_objs[i].group_matchObjs[j].label_vs.text = "0    -    0";
				sceneManager.group_objs[i].group_matchObjs[j].texture_team1_logo.mainTexture = team1.logo;
				sceneManager.group_objs[i].group_matchObjs[j].texture_team2_logo.mainTexture = team2.logo;
			}
		}
		
		
	}

	/// <summary>
	/// 매치화면으로 애니메이션
	/// </summary>
	/// <returns>The ani to match.</returns>
	public IEnumerator IEnum_setAni_toMatch()
	{
		sceneManager_ssGroup sceneManager = getSceneManager ();
		ss_user user = get_user ();
		int group_num = user.target_simManager.all_group.Length;

		yield return null;

		// Tables leave to x = -800 while the match panels enter to x = 0, staggered 0.1 s per
		// group. The final 0.7 s wait lets the last tweens finish.
		for(int i=0; i<group_num; i++)
		{
			sceneManager.group_objs[i].label_time_match.text = string.Empty;
			LeanTweenJ.Move_local_x(sceneManager.group_objs[i].tableOBJs, -800, 0.75f , LeanTweenType.easeInBack);
			LeanTweenJ.Move_local_x(sceneManager.group_objs[i].matchOBJs, 0, 1.1f , LeanTweenType.easeOutBack);
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.7f);
	}


	/// <summary>
	/// 테이블 화면으로 애니메이션
	/// </summary>
	/// <returns>The ani to table.</returns>
	public IEnumerator IEnum_setAni_toTable()
	{
		sceneManager_ssGroup sceneManager = getSceneManager();
		ss_user user = get_user ();
		int group_num = user.target_simManager.all_group.Length;

		yield return null;

		for(int i=0; i<group_num; i++)
		{
			// This mirrors IEnum_setAni_toMatch: match panels leave to x = 800 and tables return
			// to x = 0.
			LeanTweenJ.Move_local_x(sceneManager.group_objs[i].matchOBJs, 800, 0.75f , LeanTweenType.easeInBack);
			LeanTweenJ.Move_local_x(sceneManager.group_objs[i].tableOBJs, 0, 1.1f , LeanTweenType.easeOutBack);
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds (0.7f);
	}


	/// <summary>
	/// 테이블 정보 갱신
	/// </summary>
	public void refresh_tableInfos()
	{
		sceneManager_ssGroup sceneManager = getSceneManager();
		ss_user user = get_user ();
		int group_num = user.target_simManager.all_group.Length;

		for(int i=0; i<group_num; i++)
		{
			// Each panel rebuilds its rows from its group's Get_result_untilNow order.
			sceneManager.group_objs[i].set_table_refresh();
		}
	}

	/// <summary>
	/// next_round 시뮬레이션
	/// </summary>
	/// <returns>The set simulation.</returns>
	/// <param name="aniSec">Ani sec.</param>
	/// <param name="index_round">Index_round.</param>
	public IEnumerator IEnum_setSimulation(int aniSec , int index_round)
	{
		sceneManager_ssGroup sceneManager = getSceneManager();
		ss_user user = get_user ();
		int group_num = user.target_simManager.all_group.Length;

		yield return null;

		// Spreads aniSec over 90 match minutes. With aniSec = 5, gap = 5 / 90 ≈ 0.056 s per
		// minute, so a round plays in about 5 s plus frame time.
		float gap = (aniSec*1.0f)/90f;

		//match생성
		for(int g=0; g<sceneManager.group_objs.Length; g++)
		{
			// go_round produces the round's results for every group before any minute is shown.
			// The loop below only replays the per-minute goal flags stored in matchs.
			sceneManager.group_objs[g].groupManager.go_round();
		}

		//그래프 그림
		for(int t=0; t<90; t++)
		{
			for(int i=0; i<sceneManager.group_objs.Length; i++)
			{
				//[1]. 시간표시
				sceneManager.group_objs[i].label_time_match.text = (t+1).ToString() + "\'";
				// The last minute (t = 89) shows END instead of 90'.
				if( t==89 ) sceneManager.group_objs[i].label_time_match.text = "END";


				for(int j=0; j<2; j++)
				{	
					//[2]. 골셋팅
					if(t==0)
					{
						// The counters are reset on the first minute so that each replayed round
						// counts from 0.
						sceneManager.group_objs[i].group_matchObjs[j].home_goal = 0;
						sceneManager.group_objs[i].group_matchObjs[j].away_goal = 0;
					}


					if(sceneManager.group_objs[i].groupManager.matchs[index_round , j].home_goal[t])
					{
						sceneManager.group_objs[i].group_matchObjs[j].home_goal++;
						StartCoroutine(IEnum_Show_goalEffect(sceneManager.group_objs[i].group_matchObjs[j].texture_team1_logo.gameObject ));
					}
					if(sceneManager.group_objs[i].groupManager.matchs[index_round , j].away_goal[t])
					{
						sceneManager.group_objs[i].group_matchObjs[j].away_goal++;
						StartCoroutine(IEnum_Show_goalEffect(sceneManager.group_objs[i].group_matchObjs[j].texture_team2_logo.gameObject ));
					}



					//[3] 골 셋팅
					StartCoroutine(sceneManager.group_objs[i].group_matchObjs[j].IEnum_set_label_vs(0.5f));
				}

			}

			yield return new WaitForSeconds(gap);
		}
	}
	
	
	/// <summary>
	/// 진출 애니메이션
	/// </summary>
	/// <returns>The show qualifying ani.</returns>
	public IEnumerator IEnum_show_qualifyingAni()
	{
		sceneManager_ssGroup sceneManager = getSceneManager();
		ss_user user = get_user ();
		
		// Picks 16 qualifiers across all groups using the Qualifeid_manager_forEURO2016 component,
		// which must be on the simulation object.
		Team_manager[] qualified_teams = user.target_simManager.gameObject.GetComponent<Qualifeid_manager_forEURO2016>().choose_qualifiedTeam(user.target_simManager , 16);
		
		for(int i=0; i<sceneManager.group_objs.Length; i++)
		{
			//[1] 팀들 순위
			Team_manager[] teams_ranking = sceneManager.group_objs[i].groupManager.Get_result_untilNow();
			
			
			//[2] 선택된 팀 애니메이션 표시
			bool[] qualified = new bool[teams_ranking.Length];
			
			// A row is marked true when its team is among the qualifiers. Rows follow
			// Get_result_untilNow order, which matches the table drawn by set_table_refresh.
			for(int j=0; j<teams_ranking.Length; j++)
			{
				//결과가 참여한 팀중 매치될 경우 목록에 추가
				bool is_qualified = false;
				
				for(int k=0; k<qualified_teams.Length; k++)
				{
					if(qualified_teams[k] == teams_ranking[j])
					{
						is_qualified = true;
					}
				}
				
				qualified[j] = is_qualified;
			}
			
			
			// Groups start their marker animations 0.2 s apart without waiting for each other to
			// finish.
			StartCoroutine(sceneManager.group_objs[i].IEnum_show_qualified(qualified , 0.3f));
			yield return new WaitForSeconds(0.2f);
		}
		yield return null;
	}

	/// <summary>
	/// 다음씬으로 가기
	/// </summary>
	/// <returns>The move to nextScene.</returns>
	public IEnumerator IEnum_move_to_nextScene(group_obj_manager[] group_objs , bool is_del_simManager , GameObject btn_play ,  string targetScene)
	{
		ss_user user = get_user();
		int group_num = user.target_simManager.all_group.Length;
		
		
		// group_num is read before this destroy, so the exit loop still knows how many panels
		// there are after the simulation object is gone.
		if(is_del_simManager)  DestroyImmediate(user.target_simManager.gameObject);
		
		//다음씬 이동
		for(int i=0; i<group_num; i++)
		{
			LeanTweenJ.Move_local_x(group_objs[i].tableOBJs , -800 , 0.4f , LeanTweenType.easeInBack);
			LeanTweenJ.Move_local_x(group_objs[i].matchOBJs , 800 , 0.4f , LeanTweenType.easeInBack);
		}
		LeanTweenJ.Move_local_y(btn_play, -815,  0.4f, LeanTweenType.easeInBack);
		
		GameObject.Find("UI Root_back").GetComponent<bgManager>().bgAni_pause();
		// The 0.41 s wait outlasts the 0.4 s exit tweens before the scene changes.
		yield return new WaitForSeconds(0.41f);
		
		Resources.UnloadUnusedAssets ();
		Application.LoadLevel(targetScene);
	}

	#region User Func


	/// <summary>
	/// 사용자 가져오기
	/// </summary>
	/// <returns>The user.</returns>
	private ss_user get_user()
	{
		// Looks up the user object by name on every call; the main screen must have created it.
		ss_user user = GameObject.Find ("0_user").GetComponent<ss_user>();
		return user;
	}

	/// <summary>
	/// 골 이펙트 보여주기
	/// </summary>
	/// <returns>The show goal effect.</returns>
	/// <param name="flagObj">Flag object.</param>
	private IEnumerator IEnum_Show_goalEffect(GameObject flagObj)
	{
		// Turns the logo a half turn and grows it 20 % over 0.25 s, then turns it back and shrinks
		// it again, about 0.51 s in total.
		LeanTweenJ.Rotate_y(flagObj 	,180 , 0.25f , LeanTweenType.easeOutBack);
		LeanTween.scale(flagObj , new Vector3(1.2f, 1.2f, 1.2f) , 0.25f);

		yield return new WaitForSeconds(0.26f);

		LeanTweenJ.Rotate_y(flagObj 	,0 , 0.25f , LeanTweenType.easeInBack);
		LeanTween.scale(flagObj , new Vector3(1f, 1f, 1f) , 0.25f);
	}

	private sceneManager_ssGroup getSceneManager()
	{
		return GetComponent<sceneManager_ssGroup> ();
	}

	#endregion
}
