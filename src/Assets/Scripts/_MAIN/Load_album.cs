/*
 * Starts an Android gallery pick. It deletes a temp file on the sd card, sets the picture
 * manager's flag, starts its Get_img coroutine and then calls a static Java method. If any of
 * these steps throws, the flag is cleared again.
 */
using UnityEngine;
using System.IO;

public class Load_album : MonoBehaviour {

	public GameObject get_pic_manager;
	private void load_album(){
		print ("load album");
		
		try{
			get_img_Android();
		}catch(System.Exception e){
			print(e);
			get_pic_manager.GetComponent<Get_Picture_android>().start_find_img = false;
		}
		
	}
	
	private void get_img_Android(){

		if(File.Exists("/mnt/sdcard/temp.a")){
			
			File.Delete("/mnt/sdcard/temp.a");
		}
		
		
		get_pic_manager.GetComponent<Get_Picture_android>().start_find_img=true;
		StartCoroutine( get_pic_manager.GetComponent<Get_Picture_android>().Get_img());
		using(AndroidJavaClass jc = new AndroidJavaClass("com.torrotia.load_img_project.Load_Img")){
			jc.CallStatic("Load_img");
		}
	}
}
