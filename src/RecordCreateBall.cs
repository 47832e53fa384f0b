/*
 * Keeps the last ball name in one static field so compareLast can tell whether a new name repeats
 * it.
 */
using UnityEngine;

public class RecordCreateBall  {
	
	static private string oldBall = null;
	
	static public void setThisBall(string str) {
		oldBall = str;
	}
	
	static public bool compareLast(string str){
		if(compareTwoStr(oldBall, str)){
			return true;
		}
		return false;
	}
	
	static public void clear() {
		oldBall = null;
	}
	
	/// <summary>
	/// Null on either side, as after clear, counts as different; otherwise the names are compared
	/// by length, then character by character.
	/// </summary>
	static public bool compareTwoStr(string str1, string str2){
		if(str1 == null || str2 == null) {
			return false;
		}
		if(str1.Length != str2.Length) {
			return false;
		}
		for(int i = str1.Length, j = 0; j < i; j++) {
			if (str1[j] != str2[j]){
				return false;
			}
		}
		return true;
	}
}
