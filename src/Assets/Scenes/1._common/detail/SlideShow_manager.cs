/*
 * Plays a looping slideshow of the full-size pictures in the current group, using two texture
 * objects in turn. Start gathers the picture names and preloads the first two. In each step it
 * moves the hidden object to x -600, loads the next picture into it, slides it to 0 while the
 * other slides to 600, and waits 2.5 seconds. In test mode nothing is loaded and only the motion
 * runs.
 */
using UnityEngine;
using System.Collections;

public class SlideShow_manager : MonoBehaviour {

	public GameObject texObj1;
	public GameObject texObj2;

	public bool is_test;

	user_travel user;
	// Use this for initialization
	IEnumerator Start () {
		user = GameObject.Find("0_user").GetComponent<user_travel>();
		ArrayList totalData = user.dataList;
		ArrayList specificArrayList = (ArrayList)totalData[user.specific_index];

		string[] fileNames = new string[specificArrayList.Count];
		// Items with more than two fields carry a picture name at index 2; the names are packed to
		// the front and the array is trimmed to the count found.
		if(is_test == false){
			int picture_count = 0;
			for(int i = 0; i < fileNames.Length; i++){
				ArrayList itemList = (ArrayList)specificArrayList[i];
				if(itemList.Count > 2){ // if thereis img
					fileNames[picture_count++] = DataControler.Base64Decoding(itemList[2].ToString());
				}
			}
			System.Array.Resize(ref fileNames, picture_count);
		}
		if(fileNames.Length == 0){
			yield break;
		}


		if(is_test == false){
			yield return StartCoroutine(get_texture(texObj1.GetComponent<UITexture>(),fileNames[0]));
			// With one picture, 1 % 1 is 0, so both objects show the same image.
			yield return StartCoroutine(get_texture(texObj2.GetComponent<UITexture>(),fileNames[1 % fileNames.Length]));
		}

		LeanTweenJ.Move_local_x(texObj1, 0f, 0.7f, LeanTweenType.easeOutSine);
		yield return new WaitForSeconds(2.5f);
		LeanTweenJ.Move_local_x(texObj1, 600f, 0.7f, LeanTweenType.easeInSine);
		LeanTweenJ.Move_local_x(texObj2, 0f, 0.7f, LeanTweenType.easeOutSine);
		yield return new WaitForSeconds(2.5f);

		// With three pictures the order shown is 0, 1, then 2, 0, 1, 2 and so on, as the index
		// wraps after each step.
		int fileNAme_index = 2 % fileNames.Length;
		while(true){

			texObj1.transform.localPosition = new Vector3(-600f, 0f,0f); // reposion

			if(is_test == false){
				yield return StartCoroutine(get_texture(texObj1.GetComponent<UITexture>(),fileNames[fileNAme_index]));
			}

			LeanTweenJ.Move_local_x(texObj1, 0f, 0.7f, LeanTweenType.easeOutSine);
			LeanTweenJ.Move_local_x(texObj2, 600f, 0.7f, LeanTweenType.easeInSine);
			yield return new WaitForSeconds(2.5f);
			fileNAme_index++;
			if(fileNAme_index >= fileNames.Length){
				fileNAme_index = 0;
			}


			texObj2.transform.localPosition = new Vector3(-600f, 0f,0f); // reposition

			if(is_test == false){
				yield return StartCoroutine(get_texture(texObj2.GetComponent<UITexture>(),fileNames[fileNAme_index]));
			}

			LeanTweenJ.Move_local_x(texObj1, 600f, 0.7f, LeanTweenType.easeInSine);
			LeanTweenJ.Move_local_x(texObj2, 0f, 0.7f, LeanTweenType.easeOutSine);
			yield return new WaitForSeconds(2.5f);
			fileNAme_index++;
			if(fileNAme_index >= fileNames.Length){
				fileNAme_index = 0;
			}

		}

	}

	void onClick_x(){
		Resources.UnloadUnusedAssets();
		// Destroying the object also stops this running Start coroutine.
		DestroyImmediate(gameObject);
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
