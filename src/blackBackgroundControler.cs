/*
 * Lets a call to falseActive deactivate this object.
 */
using UnityEngine;

public class BlackBackgroundControler : MonoBehaviour {

	public void falseActive()
	{
		this.gameObject.active=false;
	}
	
}
