/*
 * Shows the item chosen in the list scene, decoding its Base64 title, content and optional picture
 * name from the shared data. It offers back and modify actions that return to the list or open the
 * add scene.
 */
using UnityEngine;
using System.Collections;

public class Content_sceneManager : MonoBehaviour {
	
	public UILabel labelTitle;
	public UILabel labelContent;
	public UITexture textureIMG;
	
	user_travel user;
	
	
	// Use this for initialization
	void Start () {
		user = GameObject.Find("0_user").GetComponent<user_travel>();
		int specific_index = user.specific_index;
		int item_index = user.item_index;
		
		ArrayList totalData = user.dataList;
		ArrayList specificData = (ArrayList)totalData[specific_index];
		ArrayList item_data = (ArrayList)specificData[item_index];
		string title = convertingSTR(item_data[0].ToString());
		string content = convertingSTR(item_data[1].ToString());
		// Only items with more than two fields have a picture; index 2 is the full-size image, not
		// the thumbnail.
		if(item_data.Count > 2){ // if thereis img
			string target_imgName = convertingSTR(item_data[2].ToString());
			StartCoroutine(get_texture(textureIMG, target_imgName));
		}
		labelTitle.text = title;
		labelContent.text = content;
		
	}
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)){
			onClick_back();
		}
	}
	void onClick_back(){
		// The flag makes the list scene reopen in the same group.
		user.is_returnTO_specificMODE = true;
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("1_main");
	}
	void onClick_modify(){
		print("modify");
		// The add scene consumes is_modify and reloads this item using the same group and item
		// indices.
		user.is_modify = true;
		user.is_newAdd_items = user.is_newAdd_specific = false;
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("3_add");
	}
	
	string convertingSTR(string inSTR){
		byte[] tempByteArray = System.Convert.FromBase64String(inSTR);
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
