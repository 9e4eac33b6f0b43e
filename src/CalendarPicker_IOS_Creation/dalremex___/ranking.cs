/*
 * Collects integer points and ranks a value by its position after the list is sorted in descending
 * order by repeated adjacent swaps.
 */
using UnityEngine;
using System.Collections;

public class JRanking {
	private ArrayList arrayList;
	private ArrayList tempList;
	
	public JRanking(){
		
	}
	
	public void initialize(){
		arrayList = new ArrayList ();
	}
	
	public void addValue(int val){
		arrayList.Add (val);
	}
	
	public int getRanking(int val){
		
		//버블소트
		do{
			bool noSort = true;
			
			tempList = arrayList;
			for(int i = 0; i < arrayList.Count - 1; i++){
				int first = (int)arrayList[i];
				int second = (int)arrayList[i + 1];
				
				if(second > first){
					tempList[i] = second;
					tempList[i + 1] = first;
					noSort = false;
				}
			}
			
			if(noSort){
				break;
			}else{
				arrayList = tempList;
			}
		}while(true);
		
		// Returns the first matching index, so tied values share the better rank. Returns -1 if
		// the value was never added.
		for(int i = 0; i < arrayList.Count; i++){
			if((int)arrayList[i] == val){
				return i;
			}
		}
		
		return -1;
	}
}
