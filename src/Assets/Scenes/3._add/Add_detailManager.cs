/*
 * Holds the fields of the item being edited and does its encoding and image saving. load_originDB
 * decodes the selected item's title, content and picture names; saveIMG writes a picture and its
 * square thumbnail to persistent data.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System;

public class Add_detailManager : MonoBehaviour {

	public string str_title;
	public string str_content;
	public string img_name;
	public string imgt_name;



		
		

	public void load_originDB(user_travel user){
		ArrayList totalData = user.dataList;
		ArrayList specificData = (ArrayList)totalData[user.specific_index];
		ArrayList itemData = (ArrayList)specificData[user.item_index];
		str_title = Base64Decoding(itemData[0].ToString());
		str_content = Base64Decoding(itemData[1].ToString());
		if(itemData.Count > 2){ // if thereis img
			img_name = Base64Decoding(itemData[2].ToString());
			imgt_name = Base64Decoding(itemData[3].ToString());
		}
		print(str_title);
		print(str_content);
	}
	/// <summary>
	/// Text is stored as Base64 of its UTF-8 bytes; decoding throws FormatException on input that
	/// is not valid Base64.
	/// </summary>
	public static string Base64Encoding(string str){
		
		byte[] tempByteArray = System.Text.Encoding.UTF8.GetBytes(str);
		return System.Convert.ToBase64String(tempByteArray);
	}
	public static string Base64Decoding(string str){
		
		byte[] tempByteArray = System.Convert.FromBase64String(str);
		return System.Text.Encoding.UTF8.GetString(tempByteArray);
	}

	public string saveIMG(Texture2D in_tex2d){

	// The name is the current time as a Windows file time, so each save gets a new base name.
	string file_name = System.DateTime.Now.ToFileTimeUtc().ToString();
		print("torrotia2, :" + file_name);
		byte[] temp_png = in_tex2d.EncodeToPNG();
		System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + file_name + ".a", temp_png);


		IMGPRO_texture2D_convertor px = new IMGPRO_texture2D_convertor();
		int[,] tempInt = px.Texture2D_to_IntArray(in_tex2d);

		int height_ = in_tex2d.height;
		int width_ = in_tex2d.width;

		// Portrait or square pictures are saved unchanged as the thumbnail <name>_t.a.
		if(height_ >= width_){
			System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + file_name + "_t.a", temp_png);
			return file_name;
		}
		int new_width = height_;
		// reCreate source
		int[,] temp_source = new int[height_, new_width];
		for(int i = 0; i < height_; i++){
			int new_index2 = 0;
			// Landscape pictures are cropped to a centred square: for 400 x 300, columns 50
			// through 349 are copied.
			for(int j = (width_ - height_)/2; j < (width_ - height_)/2 + height_; j++){
				temp_source[i,new_index2]= tempInt[i,j];
				new_index2++;
			}
		}
		Texture2D new_tex2d = px.intArray_to_Texture2D(temp_source, height_, new_width);
		new_tex2d.Apply();
		temp_png = new_tex2d.EncodeToPNG();
		System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + file_name + "_t.a", temp_png);
		print("finish all save");
		return file_name;
	}
}
