/*
 * Runs the list scene, which shows either all groups (MAIN) or the items of one group (SPECIFIC).
 * Start loads the shared user_travel object and the stored data, then has detailMain build the
 * grid. Tapping an item either reloads this scene in SPECIFIC mode or opens the content scene.
 * State passes between scenes only through flags and indices on the user object, which is found by
 * the name "0_user" and created from the prefab if absent.
 */
using UnityEngine;

public class Main_sceneManager : MonoBehaviour {

	public enum MODE{
		MAIN,
		SPECIFIC,
	}
	public MODE mode;
	public bool showingTest;


	public GameObject user_prefab;
	public GameObject item_prefab;
	public GameObject items_parents;
	public Camera uiCam;
	public GameObject noPhoto_img;
	public GameObject uiRoots;

	public GameObject popup_delte_root_prefab;


	public GameObject btn_slideShow;
	public GameObject slideShow_prefab;

	public GameObject tutorial_obj;

	public GameObject popup_delte_root;
	public GameObject delete_target_obj;

	user_travel user;

	private detailMain detailFunc;
	// Use this for initialization
	void Start () {
		// The tutorial is shown only on the first run; the stored flag keeps it hidden afterwards.
		if(PlayerPrefs.GetString("tutorial","FALSE") == "FALSE"){
			tutorial_obj.SetActiveRecursively(true);
			PlayerPrefs.SetString("tutorial","TRUE");
		}

		detailFunc = GetComponent<detailMain>();

		//------- load user from DDOL
		GameObject user_obj = GameObject.Find("0_user");
		if(user_obj == null){
			user_obj = Instantiate(user_prefab) as GameObject;
			user_obj.name = "0_user";
		}
		user = user_obj.GetComponent<user_travel>();
		user.is_newAdd_items = user.is_newAdd_specific = false;

		//---- load DATA ----
		DataControler dc = new DataControler();

		user.dataList = dc.load_firstDB();
		// The flag is consumed here, so a later plain reload starts in MAIN mode.
		if(user.is_returnTO_specificMODE){
			user.is_returnTO_specificMODE = false;
			mode = MODE.SPECIFIC;
		}

		if(showingTest){
			detailFunc.test_set_items(items_parents,item_prefab,52);
		}
		else{
			if(mode == MODE.MAIN){
				detailFunc.showingItems(items_parents,item_prefab,user,true);
			}
			else{
				detailFunc.showingItems(items_parents,item_prefab,user,false);
			}
		}

		print(user.dataList.Count);


	}



	void onClick_item(GameObject itemObj){
		if(mode == MODE.MAIN){
			// The group index is kept on the user object, so the reloaded scene lists that group's
			// items.
			user.specific_index = itemObj.GetComponent<ItemView_manager>().index;
			user.is_returnTO_specificMODE = true;
			Resources.UnloadUnusedAssets();
			Application.LoadLevel(Application.loadedLevelName);

		}
		else if(mode == MODE.SPECIFIC){
			user.item_index = itemObj.GetComponent<ItemView_manager>().index;
			user.is_returnTO_specificMODE = true;
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("2_Contents");
		}
	}

	void onClick_Add(){
		if(mode == MODE.MAIN){
			// Adding from MAIN creates a new group; from SPECIFIC it appends an item to the
			// current group.
			user.is_newAdd_specific = true;
		}
		if(mode == MODE.SPECIFIC){
			user.is_newAdd_items = true;
		}
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("3_add");
		
	}

	void onClick_slideShow(){
		GameObject temp = Instantiate(slideShow_prefab) as GameObject;
		temp.transform.parent = btn_slideShow.transform.parent;
		temp.transform.localScale = new Vector3(1,1,1);
		temp.transform.localPosition = Vector3.zero;
	}

}
