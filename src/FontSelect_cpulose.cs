/*
 * Picks one of six fonts for the attached GUIText from screen width in Awake: under 300 px index
 * 0, under 400 index 1, under 600 index 2, exactly 600 index 5, up to 950 index 3, wider index 4.
 * The array must follow these index values.
 */
using UnityEngine;

public class FontSelect_cpulose : MonoBehaviour {
	
    public const int MAX_FONTS_COUNT = 6;
    
    public const int FONT_MINI   = 0;
    public const int FONT_SMALL  = 1;
    public const int FONT_MIDDLE = 2;
    public const int FONT_LARGE  = 3;
    public const int FONT_LARGE_LARGE = 4;
    public const int FONT_MIDDLE_MIDDLE = 5;
    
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
        else if(Screen.width < 600){
			textSize = FONT_MIDDLE;
		}else if(Screen.width == 600){
		    textSize = FONT_MIDDLE_MIDDLE;
		}
		else if(Screen.width <= 950){
			textSize = FONT_LARGE;
		}
		else{
			textSize = FONT_LARGE_LARGE;
		}
		
		guiText.font = fonts[textSize];
    }
    
    public void setActive(bool newActivity)
    {
        gameObject.active = newActivity;
    }
}
