/*
 * Deactivates its own GameObject when disappear is called, hiding the object.
 */
using UnityEngine;

public class qte_behaviour : MonoBehaviour {
	public void disappear()
	{  gameObject.active = false;
	}
}
