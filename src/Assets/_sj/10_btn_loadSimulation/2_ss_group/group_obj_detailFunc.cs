/*
 * Fills one group panel's table rows from its Group_Manager. initialize hides the qualified
 * markers and zeroes every row. set_table_refresh rewrites the rows in results order with ranks
 * and stats, and IEnum_show_qualified slides in the markers of the flagged rows. Row i is paired
 * with team i, so the panel needs at least as many rows as the group has teams.
 */
using UnityEngine;
using System.Collections;

public class group_obj_detailFunc : MonoBehaviour {
	
	Team_manager[] teams;

	public void initialize()
	{
		group_obj_manager group_obj = GetComponent<group_obj_manager>();

		Group_Manager groupManager = group_obj.groupManager;

		//[1] qualfied 표시를 안보이도록 설정
		for(int i=0; i<groupManager.teams.Length; i++)
		{
			// Rows without a qualified marker are skipped. The markers are hidden and parked at x
			// = 800 so that IEnum_show_qualified can slide them in.
			if(group_obj.group_itemObjs[i].sprite_qualifed != null)
			{
				group_obj.group_itemObjs[i].sprite_qualifed.SetActive(false);
				Vector3 pos = group_obj.group_itemObjs[i].sprite_qualifed.transform.localPosition;
				pos.x = 800;
				group_obj.group_itemObjs[i].sprite_qualifed.transform.localPosition = pos;
			}
		}

		//[2] 팀정보 초기화
		for(int i=0; i<groupManager.teams.Length; i++)
		{
			// Rows start in the group's original team order, with a blank rank and zero stats.
			group_obj.group_itemObjs[i].tex_teamLogo.mainTexture = groupManager.teams[i].logo;
			group_obj.group_itemObjs[i].label_teamCode.text = groupManager.teams[i].team_name;
			group_obj.group_itemObjs[i].label_ranking.text = string.Empty;
			group_obj.group_itemObjs[i].label_win_count.text = "0";
			group_obj.group_itemObjs[i].label_draw_count.text = "0";
			group_obj.group_itemObjs[i].label_lost_count.text = "0";
			group_obj.group_itemObjs[i].label_goal_maden.text = "0";
			group_obj.group_itemObjs[i].label_goal_taken.text = "0";
			group_obj.group_itemObjs[i].label_goal_gap.text = "0";
			group_obj.group_itemObjs[i].label_point.text = "0";
		}
		
	}

	/// <summary>
	/// 진출한 팀 애니메이션
	/// </summary>
	/// <returns>The show qualified ani.</returns>
	public IEnumerator IEnum_show_qualified(bool[] qulified , float ani_gap)
	{
		group_obj_manager thisGroup_obj = GetComponent<group_obj_manager>();
		Group_Manager group_infos = thisGroup_obj.groupManager;
	

		for(int i=0; i<group_infos.teams.Length;i++)
		{
			// qulified must line up index by index with the table rows. The delay follows only the
			// markers that are shown, so unqualified rows add no wait.
			if(qulified[i])
			{
				thisGroup_obj.group_itemObjs[i].sprite_qualifed.SetActive(true);
				LeanTweenJ.Move_local_x(thisGroup_obj.group_itemObjs[i].sprite_qualifed , 1 ,0.7f, LeanTweenType.easeOutBack);
				yield return new WaitForSeconds(ani_gap);
			}
		}
	}

	/// <summary>
	/// 테이블 갱신
	/// </summary>
	public void set_table_refresh()
	{
		group_obj_manager group_obj = GetComponent<group_obj_manager>();

		
		Group_Manager groupManager = group_obj.groupManager;
		// teams is overwritten on each refresh with the current standings order, and row i then
		// shows rank i + 1.
		teams = groupManager.Get_result_untilNow();
		
		
		for(int i=0; i<groupManager.teams.Length; i++)
		{
			group_obj.group_itemObjs[i].tex_teamLogo.mainTexture = teams[i].logo;
			group_obj.group_itemObjs[i].label_teamCode.text = teams[i].team_name;
			group_obj.group_itemObjs[i].label_ranking.text = (i+1).ToString();
			group_obj.group_itemObjs[i].label_win_count.text = teams[i].teamRecord.win_count.ToString();
			group_obj.group_itemObjs[i].label_draw_count.text = teams[i].teamRecord.draw_count.ToString();
			group_obj.group_itemObjs[i].label_lost_count.text = teams[i].teamRecord.lose_count.ToString();
			group_obj.group_itemObjs[i].label_goal_maden.text = teams[i].teamRecord.goal_made.ToString();
			group_obj.group_itemObjs[i].label_goal_taken.text = teams[i].teamRecord.goal_taken.ToString();
			// Goal difference is computed here, not stored: 5 goals made and 2 taken shows 3.
			group_obj.group_itemObjs[i].label_goal_gap.text = (teams[i].teamRecord.goal_made - teams[i].teamRecord.goal_taken).ToString();
			group_obj.group_itemObjs[i].label_point.text = teams[i].teamRecord.point_gained.ToString();
		}
	}
}
