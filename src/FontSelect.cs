/*
 * Picks one of four fonts for the attached GUIText from screen width in Awake: under 300 px mini,
 * under 400 small, up to 600 middle, wider large. setActive switches the whole GameObject on or
 * off.
 */
using UnityEngine;

public class FontSelect : MonoBehaviour {
	
    public const int MAX_FONTS_COUNT = 4;
    
    public const int FONT_MINI   = 0;
    public const int FONT_SMALL  = 1;
    public const int FONT_MIDDLE = 2;
    public const int FONT_LARGE  = 3;
    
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
		}
		else {
			textSize = FONT_LARGE;
		}
		
		guiText.font = fonts[textSize];
    }
    
    public void setActive(bool newActivity)
    {
        gameObject.active = newActivity;
    }
}
