/*
 * Holds the widgets of one team row in a group table, which group_obj_detailFunc fills when the
 * table is reset or refreshed.
 */
using UnityEngine;

public class group_itemObj_manager : MonoBehaviour {

	public UILabel label_teamCode;
	public UILabel label_ranking;
	public UITexture tex_teamLogo;
	public GameObject sprite_qualifed;
	public UILabel label_win_count;
	public UILabel label_draw_count;
	public UILabel label_lost_count;
	public UILabel label_goal_maden;
	public UILabel label_goal_taken;
	public UILabel label_goal_gap;
	public UILabel label_point;
}
