/*
 * Scales this GUI texture's inset by the global screen scale once, zeroing its offset.
 */
using UnityEngine;

public class UI_Image_Scaler : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		guiTexture.pixelInset = new Rect(0,0,guiTexture.pixelInset.width*GlobalDefine.ScreenScale.x,guiTexture.pixelInset.height*GlobalDefine.ScreenScale.y);
	}
}
