/*
 * Picks one of eight fonts for the attached GUIText from screen width in Awake: under 300 px index
 * 0, under 400 index 1, under 500 index 2, under 600 index 5, exactly 600 index 4, under 750 index
 * 6, under 1000 index 3, and wider index 7. The fonts array must follow these index values.
 */
using UnityEngine;

public class FontSelect_help : MonoBehaviour {
	
    public const int MAX_FONTS_COUNT = 8;
    
    public const int FONT_MINI   = 0;
    public const int FONT_SMALL  = 1;
    public const int FONT_MIDDLE = 2;
    public const int FONT_LARGE  = 3;
    public const int FONT_MIDDLE_MIDDLE = 4;
    public const int FONT_MIDDLE_540 = 5;
    public const int FONT_MIDDLE_720 = 6;
    public const int FONT_LARGE_1200 = 7;

    public Font[] fonts = new Font[MAX_FONTS_COUNT];
    
    private int textSize;
    // Use this for initialization
    
    public void Awake()
    {
		if (Screen.width < 300) {
            textSize = FONT_MINI;
        }
        else if (Screen.width < 400) {
            textSize = FONT_SMALL;
        }
		else if(Screen.width < 500){
			textSize = FONT_MIDDLE;
		}else if(Screen.width < 600){
			textSize = FONT_MIDDLE_540;
		}else if(Screen.width == 600){
		    textSize = FONT_MIDDLE_MIDDLE;
		}
		else if(Screen.width < 750){
			textSize = FONT_MIDDLE_720;
		}
		else if(Screen.width < 1000){
			textSize = FONT_LARGE;
		}
		else{
			textSize = FONT_LARGE_1200;
		}
		
		guiText.font = fonts[textSize];
    }
    
    public void setActive(bool newActivity)
    {
        gameObject.active = newActivity;
    }
}
