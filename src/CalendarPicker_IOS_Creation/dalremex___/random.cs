using UnityEngine;

public class JRandom {

	public JRandom(){

	}

	/// <summary>
	/// Returns random Value (counted overlayment)
	/// </summary>
	/// <returns>The randoms.</returns>
	/// <param name="totalNum">Total number.</param>
	/// <param name="count">Count.</param>
	public int[] getRandoms(int totalNum, int count){
		// Draws distinct values in 0..totalNum-1 by retrying repeats. count must be between 1 and
		// totalNum, or the loop never ends or indexes past the array.
		int[] returnValue;
		
		returnValue = new int[count];
		
		bool[] tempBool = new bool[totalNum];
		
		int now = 0;
		int target = -1;
		
		
		do{
			
			target = Random.Range(0, totalNum);
			if(tempBool[target] == false){
				tempBool[target] = true;
				returnValue[now] = target;
				now++;
				if(now == count){
					break;
				}
			}
			
		}while(true);
		
		return returnValue;
		
	}

	/// <summary>
	/// Returns random Value (counted overlayment) (target num includes offset // EX:(3 , 3, offset 2) => 2,3,4
	/// </summary>
	/// <returns>The randoms.</returns>
	/// <param name="totalNum">Total number.</param>
	/// <param name="count">Count.</param>
	public string[] getRandoms(int totalNum, int count , int offset){
		string[] returnValue;
		
		returnValue = new string[count];
		
		bool[] tempBool = new bool[totalNum];
		
		int now = 0;
		int target = -1;
		
		
		do{
			
			target = Random.Range(0, totalNum);
			if(tempBool[target] == false){
				tempBool[target] = true;
				// Example: (3, 3, 2) yields "2", "3" and "4" in random order.
				returnValue[now] = (target+offset).ToString();
				now++;
				if(now == count){
					break;
				}
			}
			
		}while(true);
		
		return returnValue;
		
	}
	
}
