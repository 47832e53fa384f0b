/*
 * Empty MonoBehaviour; its Start and Update do nothing.
 */
using UnityEngine;

public class CT_PickupPlayer : MonoBehaviour {

	void Start() {
	
	}
	
	void Update() {
	
	}
}
