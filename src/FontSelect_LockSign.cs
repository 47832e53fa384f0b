/*
 * Picks a font for the attached GUIText in Awake from screen-width bands between under 300 and
 * above 900, then overrides the choice for four exact screen sizes. Indices come from the
 * constants, so the ten-slot fonts array must be ordered by their values, not by font size.
 */
using UnityEngine;

public class FontSelect_LockSign : MonoBehaviour {
	
    public const int MAX_FONTS_COUNT = 10;
    
    public const int FONT_MINI   = 0;
    public const int FONT_SMALL  = 1;
    public const int FONT_SMALL_SMALL = 9;
    public const int FONT_MIDDLE = 2;
    public const int FONT_MIDDLE_MIDDLE = 6;
    public const int FONT_MIDDLE_MIDDLE_MIDDLE = 7;
    public const int FONT_MIDDLE_MIDDLE_MIDDLE_MIDDLE = 8;
    public const int FONT_LARGE  = 3;
    public const int FONT_SPEC = 4;
    public const int FONT_LARGE_LARGE = 5;
    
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
        else if(Screen.width <= 600){
			textSize = FONT_MIDDLE;
		}else if(Screen.width < 730){
		    textSize = FONT_MIDDLE_MIDDLE;
		}
		else if(Screen.width <= 900){
			textSize = FONT_LARGE;
		}
		else{
			textSize = FONT_LARGE_LARGE;
		}
		// The exact-size checks run after the bands and the last match wins; for example, 600×1024
		// first gets index 2 from the band and then index 8, and 480×854 gets index 4.
		if(Screen.width == 480 && Screen.height == 854){
		    textSize = FONT_SPEC;
		}
		if(Screen.width == 540 && Screen.height == 960){
		    textSize = FONT_MIDDLE_MIDDLE_MIDDLE;
		}
		if(Screen.width == 600){
		    textSize = FONT_MIDDLE_MIDDLE_MIDDLE_MIDDLE;
		}
		if(Screen.width == 240 && Screen.height == 400){
		    textSize = FONT_SMALL_SMALL;
		}
		guiText.font = fonts[textSize];
    }
    
    public void setActive(bool newActivity)
    {
        gameObject.active = newActivity;
    }
}
