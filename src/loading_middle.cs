using UnityEngine;

/// <summary>
/// loading middle class
/// </summary>
public class loading_middle : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Loads GameData.loadingMiddleIndex immediately, on the first frame.
		loading();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void loading()
	{
		 Application.LoadLevel(GameData.loadingMiddleIndex);
	}
}
