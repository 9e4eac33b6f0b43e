/*
 * Handles the delete confirmation popup: confirming removes a whole group or one item from the
 * stored data, saves it, and reloads the list scene.
 */
using UnityEngine;
using System.Collections;

public class deleteUI_root : MonoBehaviour {



	void onClick_yes(){
		user_travel user = GameObject.Find("0_user").GetComponent<user_travel>();
		Main_sceneManager main_scene = GameObject.Find("1.SceneManager_main").GetComponent<Main_sceneManager>();
		int index = main_scene.delete_target_obj.GetComponent<ItemView_manager>().index;

			ArrayList totalData = user.dataList;
		if(main_scene.mode == Main_sceneManager.MODE.MAIN){
			totalData.RemoveAt(index);
		}
		if(main_scene.mode == Main_sceneManager.MODE.SPECIFIC){
			ArrayList specificData = (ArrayList)totalData[user.specific_index];
			// Keeping the return flag reopens the same group; if it is now empty, showingItems
			// removes it on reload.
			specificData.RemoveAt(index);
			user.is_returnTO_specificMODE = true;
		}
		DataControler dc = new DataControler();
		dc.saveTotalList(totalData);

		Resources.UnloadUnusedAssets();
		Application.LoadLevel(Application.loadedLevelName);

	}

	void onClick_no(){
		Resources.UnloadUnusedAssets();
		DestroyImmediate(gameObject);
	}
}
