/*
 * Stores a three-level nested ArrayList as one JSON string in PlayerPrefs under "data", encoding
 * and decoding it with NGUIJson. load_firstDB reads it back, or starts an empty list if nothing
 * was saved, and passes the result through load_dbCheck, which prints every leaf string after
 * Base64 decoding. saveTotalList overwrites the stored value. Test round-trips a two-level sample
 * in the same way. Leaf strings are treated as Base64 of UTF-8 text, so they go through
 * Base64Encoding before saving and Base64Decoding after loading.
 */
using UnityEngine;
using System.Collections;
	
public class DataControler {

	public DataControler(){

	}

	public ArrayList load_firstDB(){

		ArrayList result = new ArrayList ();

		// "nothing" is the default that marks a missing key, so the first run yields an empty list
		// instead of decoding.
		string db = PlayerPrefs.GetString ("data", "nothing");

		if (db == "nothing") {
			result = new ArrayList();
		} else {
			// The cast requires the stored JSON to have an array at its top level.
			result = (ArrayList)NGUIJson.jsonDecode (db);
		}

		load_dbCheck (result);

		return result;
	}

	public void saveTotalList(ArrayList totalList){
		string saveData = NGUIJson.jsonEncode (totalList);
		PlayerPrefs.SetString ("data", saveData);
	}

	/// <summary>
	/// for check
	/// </summary>
	private void load_dbCheck( ArrayList totalList){

		//+ (0,0) --> scroll View
		for (int row = 0; row < totalList.Count; row++) {
			ArrayList stax_list = (ArrayList)totalList[row];

		//++(x,0) ---> box
			for ( int col = 0 ; col < stax_list.Count ; col++) {
				ArrayList matured_list = (ArrayList)stax_list[col];

		//+++(x,x) ---> matured string data.
				for (int index = 0 ; index < matured_list.Count; index++) {
					string text =  matured_list[index].ToString();
					// Each leaf must be valid Base64, or FromBase64String throws and the whole
					// load fails.
					text = Base64Decoding( text );
					
					MonoBehaviour.print( text );
				}
				
			}
			
		}
	}

	public void Test(){
		ArrayList firstRow = new ArrayList ();
		
		ArrayList secondRow = new ArrayList ();
		secondRow.Add(Base64Encoding("ㅋㅋㅋㅋㅋ 1"));
		secondRow.Add(Base64Encoding("ㅋㅋㅋㅋㅋ 2"));
		
		firstRow.Add (secondRow);
		
		
		ArrayList firstRow2 = new ArrayList ();
		firstRow2.Add(Base64Encoding("ㅎㅎㅎㅎㅎ 1"));
		firstRow2.Add(Base64Encoding("ㅎㅎㅎㅎㅎ 2"));
		
		firstRow.Add (firstRow2);

		string jsonReturn = NGUIJson.jsonEncode(firstRow);

		firstRow = (ArrayList)NGUIJson.jsonDecode(jsonReturn);
		
		//for checking
		for (int i = 0; i < firstRow.Count; i++) {
			ArrayList temp = (ArrayList)firstRow[i];
			for (int j = 0; j < temp.Count; j++) {
				string dd = temp[j].ToString();
				dd = Base64Decoding(dd);

				MonoBehaviour.print(dd);
			}
		}
	}


	public static string Base64Encoding(string str)

	{
		
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
		
		return System.Convert.ToBase64String(bytes);
		
	}

	

	public static string Base64Decoding(string str)

	{
		
		byte[] bytes = System.Convert.FromBase64String(str);
		
		return System.Text.Encoding.UTF8.GetString(bytes);
		
	}

}
