/*
 * Builds the results popup at the end of a tournament. It shows the winner, creates one history
 * row per round with the winner's match and score, then slides the bracket out and the rows in one
 * by one. The rows are clones of a template that is destroyed once they exist, so the template is
 * gone after the first call.
 */
using UnityEngine;
using System.Collections;

public class ResultObj_manager : MonoBehaviour {

	public GameObject resultPopup;
	public UITexture tex_winner;
	public UILabel label_winner;
	public GameObject prefab_historyObj;

	private ss_user user;
	private int round_number;

	public IEnumerator IEnum_make_historyObjs(GameObject tourna_obj)
	{
		user = GameObject.Find ("0_user").GetComponent<ss_user>();
		round_number = user.target_simManager.tournament_rounds.Length;

		tex_winner.mainTexture = user.target_simManager.winner_team.logo;
		label_winner.text = "Champions:  " + user.target_simManager.winner_team.team_name;

		//history상자 띄우기
		GameObject[] historyObjs = make_historyObj(80);
		DestroyImmediate(prefab_historyObj);

		yield return StartCoroutine( IEnum_setAnimations(tourna_obj , historyObjs));

		yield return null;
	}

	/// <summary>
	/// History 스크롤 생성( Unity 에러로 인해 임시적으로 고안한 방식 )
	/// </summary>
	GameObject[] make_historyObj(float Ygap)
	{
		GameObject[] resultObj = new GameObject[round_number];
		Tournament_round_manager[] tourna_rounds = user.target_simManager.tournament_rounds;

		for(int i=0;i<round_number;i++)
		{
			bool isFinal = false;
			if(i == round_number-1) isFinal = true;

			//[1] 생성 및 위치조절
			GameObject obj = Instantiate(prefab_historyObj) as GameObject;
			obj.transform.parent = prefab_historyObj.transform.parent;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = prefab_historyObj.transform.localPosition;
			Vector3 pos = obj.transform.localPosition;
			pos.y -= (i) * Ygap;
			obj.transform.localPosition = pos;

			//[2] round에 있는 match데이터 가져와서 다시 할당
			Match_manager[] matchs = tourna_rounds[i].get_round_matchs1();


			// Finds this round's match that involved the winner; each row shows only that match.
			int index_myTeam = search_myIndex(user.target_simManager.winner_team , matchs);
			print(index_myTeam);

			Texture2D teamHomeLogo = matchs[index_myTeam].teamHome.logo;
			Texture2D teamAwayLogo = matchs[index_myTeam].teamAway.logo;
			int home_Goal = matchs[index_myTeam].homeTeam_goal;
			int away_Goal = matchs[index_myTeam].awayTeam_goal;

			// The final and single-leg rounds show one match's score. Otherwise the second-leg
			// goals at the same index are added to the first leg's, for example 2 - 1 and 1 - 0
			// shows 3 - 1. This assumes the second-leg list holds the same tie at the same index.
			if(user.target_simManager.is_twoMatch_inTournament == false || isFinal == true)
			{
			}
			else
			{
				Match_manager[] matchs2 = tourna_rounds[i].get_round_matchs2();

				home_Goal += matchs2[index_myTeam].homeTeam_goal;
				away_Goal += matchs2[index_myTeam].awayTeam_goal;
			}


			//History에 데이터 올리기
			obj.gameObject.GetComponent<historyObj_manager>().tex_teamA.mainTexture = teamHomeLogo;
			obj.gameObject.GetComponent<historyObj_manager>().tex_teamB.mainTexture = teamAwayLogo;
			obj.gameObject.GetComponent<historyObj_manager>().label_score.text = home_Goal.ToString() + "      -      " + away_Goal.ToString();
			
			resultObj[i] = obj;
		}
		return resultObj;
	}

	int search_myIndex(Team_manager winner_team , Match_manager[] matchs)
	{
		// Returns the index of the last match where the winner plays home or away, or -1 when none
		// does.
		int index = -1;
		for(int i=0; i<matchs.Length; i++)
		{
			if(matchs[i].teamHome == winner_team || matchs[i].teamAway == winner_team)
			{
				index = i;
			}
		}

		return index;
	}

	IEnumerator IEnum_setAnimations(GameObject tourna_obj , GameObject[] historyObjs)
	{
		//[1] 토너먼트 치우기
		LeanTweenJ.Move_local_x(tourna_obj ,	-800 , 0.7f , LeanTweenType.easeInBack);
		yield return new WaitForSeconds(0.15f);

		//[2] result 팝업 보여주기
		LeanTweenJ.Move_local_x(resultPopup ,	0 , 0.7f , LeanTweenType.easeOutBack);
		yield return new WaitForSeconds(0.2f);

		//[3] History Object 하나씩 보여주기
		for(int i=0; i<historyObjs.Length; i++)
		{
			LeanTweenJ.Move_local_x(historyObjs[i] ,	0 , 0.7f , LeanTweenType.easeOutBack);
			yield return new WaitForSeconds(0.2f);
		}

		yield return null;
	}
}
