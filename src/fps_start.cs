/*
 * Runs the same 45-frame block check as fps without its label and audio fields, also setting
 * voiceFlag to 1.
 */
using UnityEngine;

public class fps_start : MonoBehaviour {
	
	private int fpsCount;
	private float startTime;
	private int checkCount;
	private int overTime;
	
	
	// Use this for initialization
	void Start () {
		startTime=Time.time;
		GameData.voiceFlag=0;
	}
	
	// Update is called once per frame
	void Update () {
		if(checkCount < GameData.FPS_CHECK_COUNT){
		
			if(fpsCount == checkCount*45)
				startTime = Time.time;
			
			else if(fpsCount == (checkCount+1)*45-1){
				if((Time.time -startTime)>GameData.DELTA_TIME_MAX){
					overTime++;
					
					if(overTime >= GameData.ALLOW_OVER_TIMES){
						GameData.voiceFlag = 1;
						// Jumping to the limit, with the increment below, stops all further
						// checks.
						checkCount = GameData.FPS_CHECK_COUNT;
					}
				}			
				checkCount ++;
			}
			
			fpsCount ++;
		}
	}
}
