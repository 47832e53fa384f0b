/*
 * Multiplies a GUITexture's inset by GlobalDefine.ScreenScale once at start and offsets it by half
 * the scaled size so it centres on its anchor; for example, a width of 100 at scale 1.5 becomes x
 * -75, width 150.
 */
using UnityEngine;

public class BW_GUI_Center_Scaler : MonoBehaviour {
	 void Start () {
        guiTexture.pixelInset = new Rect(-guiTexture.pixelInset.width * 0.5f * GlobalDefine.ScreenScale.x , -guiTexture.pixelInset.height * 0.5f * GlobalDefine.ScreenScale.y , guiTexture.pixelInset.width * GlobalDefine.ScreenScale.x , guiTexture.pixelInset.height * GlobalDefine.ScreenScale.y);
	}
}
