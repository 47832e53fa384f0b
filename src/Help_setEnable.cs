using UnityEngine;

public class Help_setEnable : MonoBehaviour {
	public GUI_Help gui_Help;
	public StartScenes1Starter s;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Called at the end of a swipe animation to accept swipes again, either on this screen or the
	/// start scene depending on GameData.helpIndex.
	/// </summary>
	public void setEnable()
	{
		
		if(GameData.helpIndex == 1)
		{
			gui_Help.helpClickFlag=true;
			gui_Help.helpFlag = false;
		}
		else
		{
			s.helpFlag = false;
			s.helpClickFlag = true;
		}
	}
}
