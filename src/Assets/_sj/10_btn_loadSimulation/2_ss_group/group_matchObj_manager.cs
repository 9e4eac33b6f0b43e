/*
 * Shows one fixture's logos and score. The simulation raises the goal counters, and the label is
 * rewritten after a delay.
 */
using UnityEngine;
using System.Collections;

public class group_matchObj_manager : MonoBehaviour {

	public UITexture texture_team1_logo;
	public UITexture texture_team2_logo;
	public UILabel label_vs;

	public int home_goal;
	public int away_goal;

	public IEnumerator IEnum_set_label_vs(float delay)
	{
		yield return new WaitForSeconds(delay);
		label_vs.text = home_goal.ToString() + "    -    " + away_goal.ToString();
	}

}
