/*
 * Deactivates its own GameObject when falseActive is called.
 */
using UnityEngine;

public class BlackBackgroundControler_Practise : MonoBehaviour 
{
	public void falseActive(){
    	gameObject.active = false;
	}
}
