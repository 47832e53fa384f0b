using UnityEngine;

/// <summary>
/// glas y.
/// </summary>
public class glasY : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Waits one second before loading the scene at GameData.yLoadingIndex.
		Invoke("loading",1.0f);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void loading()
	{
		 Application.LoadLevel(GameData.yLoadingIndex);
	}
}
