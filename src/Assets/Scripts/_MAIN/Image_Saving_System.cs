using UnityEngine;
using System.IO;
using System;

public class Img_Save_System {

	/// <summary>
	/// Saves the image to memory.
	/// you can save image to sdcard or internal storage
	/// Before that. You need to check if there is a sd card!!!!!
	/// usually there is a sdcard...but "Just in case...."
	/// </summary>
	/// <param name="img">Image.</param>
	/// <param name="filename">Filename.</param>
	/// <param name="is_sdcard">If set to <c>true</c> is_sdcard.</param>
	public void save_img_to_memory(byte[] img ,string filename, bool is_sdcard){

		// On internal storage the file is always persistentDataPath/face and filename is ignored;
		// filename names the file only on the sdcard path.
		if(is_sdcard==false){
			
			if (File.Exists(Application.persistentDataPath + "/face"))
			{
				File.Delete(Application.persistentDataPath + "/face");
			}
			// The byte count is kept in PlayerPrefs under "img_byte_length" next to the file.
			PlayerPrefs.SetInt("img_byte_length",img.Length);
			FileStream f=new FileStream(Application.persistentDataPath + "/face",FileMode.Create);
			BinaryWriter bw = new BinaryWriter(f);
			for (int i = 0; i < img.Length; i++)
			{
				bw.Write(img[i]);
			}
			bw.Close();
			f.Close();
			
			
		}else {
			// Errors on the sdcard path are only printed, so the caller is never told the write
			// failed.
			try{
				
				
				using(FileStream f=new FileStream("/mnt/sdcard/"+filename,FileMode.Create)){
					BinaryWriter bw = new BinaryWriter(f);
					for (int i = 0; i < img.Length; i++)
					{
						bw.Write(img[i]);
					}
					bw.Close();
					f.Close();
				}
			}
			catch(Exception e)
			{
				MonoBehaviour.print(e+" Writing Error for sdcard!!");
			}
		}

	}

	/// <summary>
	/// Loads the memory to img 1d byte array.
	/// </summary>
	/// <returns>The memory_ to_image.</returns>
	/// <param name="img_name">Image name.</param>
	/// <param name="is_sdcard">If set to <c>true</c> is_sdcard.</param>
	public byte[] load_memory_to_img( string img_name,bool is_sdcard){
		// Reads the whole file into one array sized by the file length; a missing file throws, and
		// nothing here catches it.
		FileStream f;
		if(is_sdcard==false){
			// To read back an internal save, img_name must be "face".
			f = new FileStream (Application.persistentDataPath + "/"+img_name, FileMode.Open, FileAccess.Read);
		}else{
			f = new FileStream ("/mnt/sdcard/"+img_name, FileMode.Open, FileAccess.Read);
		}

		byte[] line = new byte[f.Length];
		BinaryReader br = new BinaryReader(f);
		for (int i = 0; i < f.Length; i++)
		{
			line[i] = br.ReadByte();
		}
		br.Close();
		f.Close();
		
		return line;
	}
}
