/*
 * Waits for a picked picture file, loads and trims it into target_tex, shows it, and sets
 * is_picture_changed for the add scene. Rotation_obj sets an object's z rotation while keeping x
 * and y.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class Get_Picture_android : MonoBehaviour {

	public IEnumerator Get_img(){
		while(true){
			yield return new WaitForSeconds(0.1f);
			// Polls every 0.1 seconds; exceptions are printed and polling continues, and the loop
			// ends only after a successful load.
			if(start_find_img){
				if(File.Exists("/mnt/sdcard/temp.a")){
					try{
						target_tex = new Texture2D(2, 2);
						byte[] temp = iss.load_memory_to_img("temp.a", true);
						
						target_tex.LoadImage(temp);
						start_find_img = false;
						Texture_Trimer tt = new Texture_Trimer();
						
						target_tex = tt.Start_trim(target_tex);
						target_texture.mainTexture = target_tex;
						is_picture_changed = true;
						break;
					}
					catch(System.Exception ew){
						print(ew);
					}
				}
			}
		}
	}
	
	
	public bool is_picture_changed = false;
	public UITexture target_texture;
	public bool start_find_img = false;
	public Texture2D target_tex;
	public Texture2D thumb_tex;
	Img_Save_System iss = new Img_Save_System();
	
	
	public void Rotation_obj(float rotation_z, GameObject obj){
		float x = obj.transform.rotation.eulerAngles.x;
		float y = obj.transform.rotation.eulerAngles.y;
		
		obj.transform.rotation = Quaternion.Euler(x, y, rotation_z);
	}
}
