/*
 * Multiplies a GUITexture's inset size by GlobalDefine.ScreenScale once at start, puts its corner
 * at the anchor, and keeps each side at least 1 pixel.
 */
using UnityEngine;

public class BW_GUI_Scaler : MonoBehaviour {
	 void Start () {
        guiTexture.pixelInset = new Rect(0,0,guiTexture.pixelInset.width * GlobalDefine.ScreenScale.x<1?1: guiTexture.pixelInset.width * GlobalDefine.ScreenScale.x , 
            guiTexture.pixelInset.height * GlobalDefine.ScreenScale.y<1?1: guiTexture.pixelInset.height * GlobalDefine.ScreenScale.y);
	}
}
