/*
 * Turns face_tex a further 90 degrees by subtracting 90 from its z angle and swaps its x and y
 * scale. It then saves the angle, the scale and a rotation counter to PlayerPrefs.
 */
using UnityEngine;

public class Rotation_img : MonoBehaviour {


	public UITexture face_tex;
	void Rotation(){
	
		int rotation_change = PlayerPrefs.GetInt("rotation_changed",0);
		
		float z = face_tex.transform.rotation.eulerAngles.z;
		
		Rotation_obj(z - 90.0f);
		rotation_change ++;
		change_height_width();
		
		// eulerAngles reports 0 to 360, so turning from 0 stores 270.
		PlayerPrefs.SetInt("face_rotation" , (int)face_tex.transform.rotation.eulerAngles.z);
		PlayerPrefs.SetInt("face_x",(int)face_tex.transform.localScale.x);
		PlayerPrefs.SetInt("face_y",(int)face_tex.transform.localScale.y);
		PlayerPrefs.SetInt("rotation_changed",rotation_change);
		
	}
	
	
	public void Rotation_obj(float rotation_z){
		
		float x = transform.rotation.eulerAngles.x;
		float y =transform.rotation.eulerAngles.y;
		
		// Keeps this object's x and y angles and changes only z on face_tex.
		face_tex.transform.rotation = Quaternion.Euler(x,y,rotation_z); 
		
	}
	
	public void change_height_width(){
		float x = face_tex.transform.localScale.x;
		float y = face_tex.transform.localScale.y;
		float z = face_tex.transform.localScale.z;
		
		Vector3 new_size = new Vector3(y,x,z);
		face_tex.transform.localScale= new_size;
	}
	
}
