/*
 * Builds and drives the grid for the list scene. showingItems spawns one button per group, or per
 * item of the selected group, placed by getX/getY and wired to Main_sceneManager's onClick_item,
 * with thumbnails loaded from files in persistent data. Start launches two endless coroutines that
 * watch input: one turns a long press on an item into the delete popup, the other handles the
 * Escape key. Both read the mode and UI references from the Main_sceneManager on the same object.
 */
using UnityEngine;
using System.Collections;

public class detailMain : MonoBehaviour {
	Main_sceneManager sceneManager;
	// Use this for initialization
	void Start () {
		sceneManager = GetComponent<Main_sceneManager>();
		StartCoroutine(Ienum_delete_check(sceneManager.uiCam));
		StartCoroutine(Ienum_Update_back());
	}
	/// <summary>
	/// Tracking starts only when the press ray hits an object tagged ITEMBTN. Holding over that
	/// same object adds up time, and after more than 1.1 seconds it becomes the delete target and
	/// the popup opens. Moving onto anything else, or releasing, resets the timer.
	/// </summary>
	IEnumerator Ienum_delete_check(Camera ui_camera){
		bool is_clicked = false;
		GameObject tempObj = null;
		GameObject first_clickObj = null;
		float times = 0f;
		while(true){
			yield return null;
			DestroyImmediate(sceneManager.uiRoots.GetComponent<Rigidbody>());
			if(Input.GetMouseButtonDown(0) && is_clicked == false){
				Ray ray = ui_camera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				if(Physics.Raycast(ray,out hit)){
					tempObj = hit.transform.gameObject;
					print(tempObj);
					if(tempObj.tag == "ITEMBTN"){
						print("is_clicked - true");
						is_clicked = true;
						first_clickObj = tempObj;
					}
				}
			}
			if(is_clicked == true){
				print("clicked");
				Ray ray = ui_camera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				if(Physics.Raycast(ray,out hit)){
					tempObj = hit.transform.gameObject;
					if(tempObj.tag == "ITEMBTN" && tempObj == first_clickObj){
						times += Time.deltaTime;
						if(times > 1.1f){
							is_clicked = false;
							sceneManager.delete_target_obj = tempObj;
							show_deletePopup();
						}
					}
					else{
						is_clicked = false;
						times = 0f;
					}
				}
				
			}
			if(Input.GetMouseButtonUp(0)){
				is_clicked = false;
				times = 0f;
			}
		}

	}
	IEnumerator Ienum_Update_back(){
		while(true){
			yield return null;
			if(Input.GetKeyDown(KeyCode.Escape)){
				// In MAIN mode, a second Escape within about 0.7 seconds, after a 0.1 second
				// pause, quits the app; otherwise the wait ends and nothing happens.
				if(sceneManager.mode == Main_sceneManager.MODE.MAIN){
					float time = 0f;
					yield return new WaitForSeconds(0.1f);
					while(true){
						yield return null;

						time += Time.deltaTime;
						if(time > 0.7f){
							break;
						}
						if(sceneManager.mode == Main_sceneManager.MODE.MAIN){
							if(Input.GetKeyDown(KeyCode.Escape)){
								Application.Quit();
								print("Quit");
								break;
							}

						}
						
					}

				}
				// In SPECIFIC mode, Escape reloads the scene with the return flag cleared, so it
				// opens in MAIN mode.
				if(sceneManager.mode == Main_sceneManager.MODE.SPECIFIC){
					user_travel user = GameObject.Find("0_user").GetComponent<user_travel>();
					user.is_returnTO_specificMODE = false;
					Resources.UnloadUnusedAssets();
					Application.LoadLevel(Application.loadedLevelName);
				}
			}


		}
	}


	/// <summary>
	/// Main mode gets one entry per group, using the thumbnail name (index 3) of the group's first
	/// item; specific mode gets one entry per item of user.specific_index. Entries without a
	/// picture keep the prefab's texture.
	/// </summary>
	public void showingItems(GameObject parentObj, GameObject Item_prefab, user_travel user, bool is_main_mode){


		ArrayList totalData = user.dataList;
		float xPos = 0f;
		float yPos = 0f;


		if(is_main_mode){ // mainMODE
			if(totalData.Count>0){
				// sceneManager is fetched here because Main_sceneManager.Start calls this method,
				// and detailMain.Start may not have run yet.
				sceneManager = GetComponent<Main_sceneManager>();
				sceneManager.noPhoto_img.SetActive(false);
			}
			for(int i = 0; i < totalData.Count; i++){
				GameObject temp = Instantiate(Item_prefab) as GameObject;
				temp.transform.parent = parentObj.transform;
				temp.transform.localScale = new Vector3(1,1,1);
				xPos = getX(i);
				yPos = getY(i);
				temp.transform.localPosition = new Vector3(xPos,yPos,0f);
				
				
				temp.GetComponent<UIButtonMessage>().target = gameObject;
				temp.GetComponent<UIButtonMessage>().functionName = "onClick_item";
				
				temp.GetComponent<ItemView_manager>().index = i;
				temp.GetComponent<ItemView_manager>().mode = Main_sceneManager.MODE.MAIN;
				
				temp.name = "MAIN_" + i.ToString();
				
				ArrayList dataBase = (ArrayList)totalData[i];
				ArrayList titleDB = (ArrayList)dataBase[0];
				
				if(titleDB.Count > 2){ // if thereis img
					string tempSTR = DataControler.Base64Decoding(titleDB[3].ToString());
					print("torrotia, thumbName: " + tempSTR);
					StartCoroutine(get_texture(temp.GetComponent<UITexture>(),tempSTR));
				}
				
			}
		}
		else{ // specificMODE
			ArrayList dataBase = (ArrayList)totalData[user.specific_index];
			// A group left with no items is removed from the data and saved, and the scene reloads
			// in MAIN mode.
			if(dataBase.Count == 0){
				totalData.RemoveAt(user.specific_index);
				DataControler dc = new DataControler();
				dc.saveTotalList(totalData);
				user.is_returnTO_specificMODE = false;
				Resources.UnloadUnusedAssets();
				Application.LoadLevel(Application.loadedLevelName);
			}
			// The slideshow button appears only for groups with three or more items.
			if(dataBase.Count >= 3){
				sceneManager = GetComponent<Main_sceneManager>();
				sceneManager.btn_slideShow.SetActiveRecursively(true);
			}
			sceneManager = GetComponent<Main_sceneManager>();
			sceneManager.noPhoto_img.SetActive(false);
			for(int i = 0; i < dataBase.Count; i++){
				GameObject temp = Instantiate(Item_prefab) as GameObject;
				temp.transform.parent = parentObj.transform;
				temp.transform.localScale = new Vector3(1,1,1);
				xPos = getX(i);
				yPos = getY(i);
				temp.transform.localPosition = new Vector3(xPos,yPos,0f);
				
				
				temp.GetComponent<UIButtonMessage>().target = gameObject;
				temp.GetComponent<UIButtonMessage>().functionName = "onClick_item";
				
				temp.GetComponent<ItemView_manager>().index = i;
				temp.GetComponent<ItemView_manager>().mode = Main_sceneManager.MODE.MAIN;
				
				temp.name = "MAIN_" + i.ToString();
				
				ArrayList titleDB = (ArrayList)dataBase[i];

				if(titleDB.Count > 2){ // if thereis img
					string tempSTR = DataControler.Base64Decoding(titleDB[3].ToString());
					print("torrotia, thumbName: " + tempSTR);
					StartCoroutine(get_texture(temp.GetComponent<UITexture>(),tempSTR));
				}
				
			}
		}
	}
	public void show_deletePopup(){
		GameObject tempPrefab = sceneManager.popup_delte_root_prefab;
		sceneManager.popup_delte_root = Instantiate(tempPrefab) as GameObject;
		sceneManager.popup_delte_root.SetActiveRecursively(true);
	}

	public void test_set_items(GameObject parentObj, GameObject Item_prefab, int count){
		for(int i = 0; i < count; i++){
			GameObject temp = Instantiate(Item_prefab) as GameObject;
			temp.transform.parent = parentObj.transform;
			temp.transform.localScale = new Vector3(1,1,1);
			float xPos = 0f;
			float yPos = 0f;
			xPos = getX(i);
			yPos = getY(i);
			temp.transform.localPosition = new Vector3(xPos,yPos,0f);
		}
	}

	/// <summary>
	/// Columns follow i % 3: 0 is centre (0), 1 is right (157.5), 2 is left (-157.5).
	/// </summary>
	float getX(int i){
		float xPos = 0f;
		if(i % 3 == 0){
			xPos = 0f;
		}
		else if(i % 3 == 2){
			xPos = - 157.5f;
		}
		else if(i % 3 == 1){
			xPos = 157.5f;
		}
		return xPos;

	}
	float getY(int i){


		// The division is on ints before conversion, so the rows are {0,1}, {2,3,4}, {5,6,7} and
		// so on; for example i = 4 gives 5/3 = 1 and y = 262.3 - 158.3 = 104.0.
		float rowCount = (i+1)/3;
		return 262.3f - 158.3f * rowCount;
	}


	/// <summary>
	/// Loads &lt;name&gt;.a from persistentDataPath through a file URL and assigns the decoded
	/// texture once the request finishes.
	/// </summary>
	IEnumerator get_texture(UITexture uiTexutre, string file_name){
		string path = "file:///" + Application.persistentDataPath + "/" + file_name + ".a";
		print("torrotia, " + path);

		WWW www = new WWW(path);
		yield return www;
		uiTexutre.mainTexture = www.texture;
		www.Dispose();

	}
}
