/*
 * Runs the add/edit scene, where the user enters a title, content and optional picture. Start
 * picks ADD or MODIFY from the user object's is_modify flag and fills in the fields when editing.
 * onClick_ok checks the input, builds the Base64 item and places it in a new or existing group. It
 * then stores the whole list as JSON in PlayerPrefs and returns to the list scene inside that
 * group.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System;

public class Add_sceneManager : MonoBehaviour {

	public enum MODE{
		ADD,
		MODIFY,
	}
	public MODE mode;

	public Get_Picture_android getPicture_manager;

	Add_detailManager detailFunc;


	public GameObject warningObj;
	
	public UIInput input_title;
	public UIInput input_content;
	public UITexture uiTexture;
		
		
	// Use this for initialization
	user_travel user;
	void Start () {

		user = GameObject.Find("0_user").GetComponent<user_travel>();
		detailFunc = GetComponent<Add_detailManager>();
		if(user.is_modify){
			print("mode.modify");
			user.is_modify = false;
			mode = MODE.MODIFY;
		}
		else{
			mode = MODE.ADD;
		}
		if(mode == MODE.MODIFY){
			detailFunc.load_originDB(user);
			
			
			input_title.value = detailFunc.str_title;
			input_content.value = detailFunc.str_content;
			if(string.IsNullOrEmpty(detailFunc.img_name) == false){
				StartCoroutine(get_texture(uiTexture,detailFunc.img_name));
			}
		}
		else if(user.is_newAdd_specific == true || user.is_newAdd_items == true){
			print("torrotia: " + input_title.label.text);
			input_title.label.text = string.Empty;
			input_content.label.text = string.Empty;
		}
	}

	IEnumerator onClick_ok(){
		string title = input_title.label.text.Trim();
		string content = input_content.label.text.Trim();

		// Empty title or content is rejected only when adding without a picture. The warning
		// slides in from -1000, holds for 2 seconds and slides out to 1000, and nothing is saved.
		if(title == string.Empty || content == string.Empty){
			if(getPicture_manager.is_picture_changed == false && mode == MODE.ADD){
				warningObj.transform.localPosition = new Vector3(-1000,0,0f);
				LeanTweenJ.Move_local_x(warningObj,0f,0.6f, LeanTweenType.easeInSine);
				
				yield return new WaitForSeconds(2f);
				
				LeanTweenJ.Move_local_x(warningObj,1000f,0.6f, LeanTweenType.easeOutSine);
				yield break;
			}


		}



		ArrayList totalList = user.dataList;
		ArrayList specificList = null;
		// An empty list always starts a new group, even when adding an item.
		if(totalList.Count == 0 || user.is_newAdd_specific == true){
			specificList = new ArrayList();
		}
		else{
			specificList = (ArrayList)totalList[user.specific_index];
		}
		
		
		
		string new_imgName = string.Empty;
		string new_imgtName = string.Empty;
		// The saved picture uses <name>.a and its thumbnail <name>_t.a, matching the name pair
		// stored in the item.
		if(getPicture_manager.is_picture_changed == true){
			print("torrotia, save img");
			new_imgName = detailFunc.saveIMG(getPicture_manager.target_tex);
			new_imgtName = new_imgName + "_t";
		}
		
		
		
		
		// Item layout is [title, content] or [title, content, image, thumbnail], each Base64
		// encoded; readers test Count > 2 for a picture.
		ArrayList now_itemList = new ArrayList();
		now_itemList.Add(Base64Encoding(title));
		now_itemList.Add(Base64Encoding(content));
		
		if(getPicture_manager.is_picture_changed){
			now_itemList.Add(Base64Encoding(new_imgName));
			now_itemList.Add(Base64Encoding(new_imgtName));
		}
		else if(mode == MODE.MODIFY && string.IsNullOrEmpty(detailFunc.img_name) == false){
			now_itemList.Add(Base64Encoding(detailFunc.img_name));
			now_itemList.Add(Base64Encoding(detailFunc.imgt_name));
		}
		if(mode == MODE.MODIFY){
			specificList[user.item_index] = now_itemList;
		}
		else{
			specificList.Add(now_itemList);
		}
		
		
		if(totalList.Count == 0 || user.is_newAdd_specific){
			totalList.Add(specificList);
			// Pointing specific_index at the new group lets the list scene open it on return.
			user.specific_index = totalList.Count - 1;
		}
		else{
			totalList[user.specific_index] = specificList;
		}
		print(specificList.Count);
		
		string myJson = NGUIJson.jsonEncode(totalList);
		PlayerPrefs.SetString("data",myJson);

		user.is_returnTO_specificMODE = true;
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("1_main");


		yield return null;
	}

	void onClick_cancel(){
		// Cancelling a new group returns to the group list; otherwise the list reopens in the
		// current group.
		if(user.is_newAdd_specific){
			user.is_returnTO_specificMODE = false;
		}
		else{
			user.is_returnTO_specificMODE = true;
		}
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("1_main");
	}





	public static string Base64Encoding(string str){
		
		byte[] tempByteArray = System.Text.Encoding.UTF8.GetBytes(str);
		return System.Convert.ToBase64String(tempByteArray);
	}
	public static string Base64Decoding(string str){
		
		byte[] tempByteArray = System.Convert.FromBase64String(str);
		return System.Text.Encoding.UTF8.GetString(tempByteArray);
	}

	IEnumerator get_texture(UITexture uiTexutre, string file_name){
		string path = "file:///" + Application.persistentDataPath + "/" + file_name + ".a";
		print("torrotia, " + path);

		WWW www = new WWW(path);
		yield return www;
		uiTexutre.mainTexture = www.texture;
		www.Dispose();


	}
}
