/*
 * Runs the simulation-selection screen. Start creates the shared background and user objects if
 * they are missing, labels and colours one button per simulation prefab, and slides the popup in.
 * A button click clones the matching prefab under the user object. If the version check passes,
 * the screen animates out and loads the scene the checker names; otherwise the clone is destroyed
 * straight away.
 */
using UnityEngine;
using System.Collections;

public class sceneManager_ssMain : MonoBehaviour 
{
	public GameObject userPrefab;
	public GameObject bgPrefab;
	public GameObject startPopup_obj;
	public GameObject[] sim_btns;
	public GameObject btnBack;

	private GameObject[] sim_Manager;
	private ss_user user;


	void Awake()
	{
		// Parks the popup off-screen at x = -800 so Start can slide it in. When the user object
		// already exists, Start moves it to +800 instead, so on a return visit the popup enters
		// from the other side.
		Vector3 pos = startPopup_obj.transform.localPosition;
		pos.x = -800;
		startPopup_obj.transform.localPosition = pos;
	}

	
	IEnumerator Start()
	{
		btnBack.GetComponent<UIButtonMessage>().enabled = false;

		//생성
		GameObject bgObj = GameObject.Find ("UI Root_back");
		// The background object is found by name, so it is created and tagged with dontDestroyMe
		// only when no object of that name is in the scene.
		if (bgObj == null) {
			bgObj = Instantiate(bgPrefab) as GameObject;
			bgObj.name = "UI Root_back";
			bgObj.AddComponent<dontDestroyMe>();

		}

		GameObject userObj = GameObject.Find ("0_user");
		if (userObj == null) {
			userObj = Instantiate (userPrefab) as GameObject;
			userObj.name = "0_user";
		}
		else
		{

			Vector3 pos = startPopup_obj.transform.localPosition;
			pos.x = 800;
			startPopup_obj.transform.localPosition = pos;
		}

		user = userObj.GetComponent<ss_user> ();
		user.tournament_index = 0;


		Version_checker versionChecker = user.gameObject.GetComponent<Version_checker> ();
		sim_Manager = user.sim_Manager;

		//라벨명 변경 theme color 변경
		for(int i=0; i<sim_Manager.Length; i++)
		{
			sim_btns[i].transform.Find("Label").gameObject.GetComponent<UILabel>().text = sim_Manager[i].GetComponent<Simulation_Manager>().simulation_title;
			versionChecker.set_btn_color(sim_btns[i]);
		}

		//애니메이션
		LeanTweenJ.Move_local_x(startPopup_obj, startPopup_obj.transform.localPosition.x + 1, 0.25f , LeanTweenType.easeOutBack);
		yield return new WaitForSeconds(0.3f);

		btnBack.GetComponent<UIButtonMessage>().enabled = true;
		GameObject.Find ("UI Root_back").GetComponent<bgManager>().bgAni_resume();
		LeanTweenJ.Move_local_x(startPopup_obj, 0 , 0.5f , LeanTweenType.easeOutBack);

		yield return null;
	}

	IEnumerator onClick_games(GameObject btnObj)
	{
		for(int i=0; i<sim_btns.Length; i++)
		{
			if(btnObj == sim_btns[i])
			{
				// The clone is parented to the persistent user object, which keeps it alive across
				// the scene load. The "(Clone)" suffix is then stripped from its name.
				GameObject temp =  Instantiate(sim_Manager[i]) as GameObject;
				temp.transform.parent = GameObject.Find("0_user").transform;
				temp.name = temp.name.Replace("(Clone)" ,string.Empty);
				user.target_simManager = temp.GetComponent<Simulation_Manager>();
			}
		}


		Version_checker versionChecker = user.gameObject.GetComponent<Version_checker> ();
		bool is_go_nextScene = false;

		//버전확인
		if(versionChecker.version_check(user.target_simManager))
		{
			is_go_nextScene = true;
		}


		//popup 닫기
		yield return null;



		//성공적으로 버전체크를 통과했을 경우
		if(is_go_nextScene)
		{

			//닫는 애니메이션
			LeanTweenJ.Move_local_x( startPopup_obj , 800 , 0.4f , LeanTweenType.easeInBack);
			GameObject.Find("UI Root_back").GetComponent<bgManager>().bgAni_pause();
			// Waits 0.41 s, just past the 0.4 s close tween, before unloading unused assets and
			// switching scenes.
			yield return new WaitForSeconds(0.41f);
			
			//다음씬 로드
			Resources.UnloadUnusedAssets ();
			Application.LoadLevel (versionChecker.next_sceneName);
		}
		//버전체크에 실패했을 경우 리셋
		else
		{
			// A failed check removes the clone, so a later click builds a fresh copy.
			DestroyImmediate(user.target_simManager.gameObject);
		}
	}

	void onClick_exit()
	{
		print ("exit");
		Application.Quit ();

	}



}
