/*
 * Runs a touch-driven help screen whose three tabs show different runs of the twelve pages in
 * helpList: pages 0-4 for hitting, 5-9 for pitching and 10-11 for tips, chosen by the addHelp
 * offset and the helpLen count. helpInit opens it on the hitting tab and backClick closes it. In
 * between, Update reads the first touch every frame, feeding the back and tab buttons through
 * buttonBehaviour and page swipes through buttonHelpBehaviour into makeHelpDistance. A swipe plays
 * page animations and then locks further swipes through helpClickFlag until it is reset.
 * displayHelp lights the redSign dot of whichever page sits in the visible x band.
 */
using UnityEngine;

public class GUI_Help : MonoBehaviour
{
    /// <summary>
    /// Update handles input only in hit, pitch and tips; end and loading make it skip all input.
    /// </summary>
    public enum GUI_HelpState
    {
        wait,
        moveIn,
        display,
        moveOut,
        team,
        tips,
        pitch,
        hit,
        boosts,
        end,
        shop,
        transforming,
        practise,
        toShop,
        fans,
        purchase,
        confirm,
		loading
    }
    /// <summary>
    /// Number of tips text lines; signArr and signStr both hold this many entries.
    /// </summary>
    public const int SIGN_COUNT = 6;
	public CT_Audio ct_audio;
	public Camera helpCamera;
	private float oldX;
	/// <summary>
	/// Touch x from the previous swipe step; each makeHelpDistance call measures movement from it,
	/// and then it is replaced.
	/// </summary>
	private float helpOldX;
	/// <summary>
	/// Callbacks that the button dispatchers below invoke; their bool results are never read.
	/// </summary>
	private delegate bool PressMethod(GameObject button);
	private delegate bool NormalMethod(GameObject button);
	private delegate bool ClickMethod();
	private delegate bool PressChooseListMethod1(GameObject button,float OldX);
	private delegate bool PressChooseListMethod2(GameObject button,float NewX);
	private delegate bool NormalChooseListMethod(GameObject button, float NewX);
	private delegate bool ChooseClickMethod(int index);
	private delegate bool PressPitchMethod(GameObject button, int index);
	
	//tabButton
	public Texture TT_hitType_on;
	public Texture TT_hitType_off;
	public Texture TT_pitchTypes_on;
	public Texture TT_pitchTypes_off;
	public Texture TT_Tips_on;
	public Texture TT_Tips_off;
	
	public GameObject hitType_tab;
	public GameObject pitchType_tab;
	public GameObject tipsType_tab;
	
	public GameObject[] buttonList = new GameObject[listShopping.LIST_COUNT];
	/// <summary>
	/// Pressed flags for the hit, pitch and tips tabs, in that order.
	/// </summary>
	public bool[] bannerButtonPressed = new bool[3];
	
	
	public GUI_HelpState state;
	public GameObject help;
	public Texture tt_red;
	public Texture tt_yellow;
	/// <summary>
	/// Page dots: five-page tabs use all five, while the two-page tips tab uses only entries 1 and
	/// 3. Yellow marks the current page.
	/// </summary>
	public GameObject[] redSign = new GameObject[5];
	/// <summary>
	/// Touch areas for swipes, matching helpList by index.
	/// </summary>
	public GameObject[] helpBackGround = new GameObject[12];
	public GameObject helpFacher;
	public bool helpFlag = false;
	public GameObject[] helpList = new GameObject[12];
	/// <summary>
	/// The helpLen pages starting at helpList[addHelp] form the tab being shown.
	/// </summary>
	public int helpLen = 5;
	/// <summary>
	/// Page index within the current tab, from 0 to helpLen - 1, without addHelp added.
	/// </summary>
	public int currentHelpIndex;
	/// <summary>
	/// Cleared when a swipe turns a page; Update then ignores swipes until it is true again.
	/// </summary>
	public bool helpClickFlag = true;
	public int addHelp = 0;
	
	public struct listStruct
    {
        public int textureIndex;
        public float cost;
    }
	
	public GameObject teamTitle;
	public GameObject back;
	public bool backFlag = false;
	
	public GUIText[] signArr = new GUIText[SIGN_COUNT];
	string[] signStr = {
		"5. The number of base running is\n     determined by the time that the\n     ball flying in the air until it be caught.",
		"6. The player will be changed if he is\n      killed or on base.When the killed\n      players accumulate more than 3,\n      offensive and defensive will\n      exchange.",
		"1. The accuracy of hitting is affected\n     by completion speed, gesture type,\n     hitting timing and player’s abilities.",
		"2. It will produce QTE in a certain\n     chance. QTE produces special\n     effects. You need to click those\n     circles in 1s.",
		"3. It's more easier for your rival to\n     catch two continuous same types\n     of ball when you are pitcher.",
		"4. Completion speed of gesture will\n     affect the hit rate of NPC"
	};
	public GUI_Controler gui_control;
	// Use this for initialization
	void Start ()
	{
		// Keeps Update idle until helpInit is called.
		state = GUI_HelpState.end;
	}
	
	/// <summary>
	/// Opens the help on the hitting tab. Activating help recursively switches on every page, so
	/// the pitch pages 5-9 and tips pages 10-11 are switched off again after helpListInit has
	/// placed pages 0-4.
	/// </summary>
	public void helpInit()
	{
		state = GUI_HelpState.hit;
		hitType_tab.guiTexture.texture = TT_hitType_on;
		pitchType_tab.guiTexture.texture = TT_pitchTypes_off;
		tipsType_tab.guiTexture.texture = TT_Tips_off;
		help.SetActiveRecursively(true);
		// Help is shown under the pause time scale of 0.000001, so this speed plays the page
		// animations at about real speed.
		for(int i = 0;i<12;i++)
		{
			foreach(AnimationState curentState in helpList[i].animation)
		    	curentState.speed = 1000000;
		}
		// addHelp and helpLen must be set before helpListInit, which positions the pages from
		// helpList[addHelp] onward.
		addHelp = 0;
		helpLen = 5;
		helpListInit ();
		for(int i = 0;i<5;i++)
			helpList[i + 5].SetActiveRecursively(false);
		
		for(int i = 10;i<12;i++)
			helpList[i].SetActiveRecursively(false);
		for(int i = 0;i<SIGN_COUNT;i++)
		{
			// signStr pairs with signArr by index, whatever number opens each string.
			signArr[i].text = signStr[i];
		}
		helpCamera.gameObject.SetActiveRecursively(true);
	}
	
	private void init()
	{
		
		
		
	}
	// Update is called once per frame
	void Update () 
	{
		if(state != GUI_HelpState.end && state != GUI_HelpState.loading)
		{
			// Escape acts as the back button in every active state.
			if(Input.GetKeyDown(KeyCode.Escape) == true)
			{
				backClick ();
			}
			switch(state)
			{
			case GUI_HelpState.hit:
				displayHelp();
				// Only the first touch is read. All four buttons see it every frame, and swipes
				// are skipped while helpClickFlag is false.
				if(Input.touchCount > 0)
				{
					Touch mTouch = Input.touches[0];
					buttonBehaviour(mTouch,back,ref backFlag,new PressMethod(bannerTabPress),new NormalMethod(bannerTabUnpressed),new ClickMethod(backClick));
					buttonBehaviour(mTouch,hitType_tab,ref bannerButtonPressed[0],new PressMethod(bannerTabPress),new NormalMethod(bannerTabUnpressed),new ClickMethod(hitTypeClick));
					buttonBehaviour(mTouch,pitchType_tab,ref bannerButtonPressed[1],new PressMethod(bannerTabPress),new NormalMethod(bannerTabUnpressed),new ClickMethod(pitchTypeClick));
					buttonBehaviour(mTouch,tipsType_tab,ref bannerButtonPressed[2],new PressMethod(bannerTabPress),new NormalMethod(bannerTabUnpressed),new ClickMethod(tipsTypeClick));
					if(helpClickFlag==true)
					{
						buttonHelpBehaviour(mTouch,helpFacher,ref helpFlag,new PressChooseListMethod1(ChooseHelpPress1),new PressChooseListMethod2(ChooseHelpPress2),new NormalChooseListMethod(ChooseHelpUnpressed),new ChooseClickMethod(chooseHelpClick),mTouch.position.x);
					}
				}
				break;
			// Same handling as the hit case; only the tab state differs.
			case GUI_HelpState.pitch:
				displayHelp();
				if(Input.touchCount > 0)
				{
					Touch mTouch = Input.touches[0];
					buttonBehaviour(mTouch,back,ref backFlag,new PressMethod(bannerTabPress),new NormalMethod(bannerTabUnpressed),new ClickMethod(backClick));
					buttonBehaviour(mTouch,hitType_tab,ref bannerButtonPressed[0],new PressMethod(bannerTabPress),new NormalMethod(bannerTabUnpressed),new ClickMethod(hitTypeClick));
					buttonBehaviour(mTouch,pitchType_tab,ref bannerButtonPressed[1],new PressMethod(bannerTabPress),new NormalMethod(bannerTabUnpressed),new ClickMethod(pitchTypeClick));
					buttonBehaviour(mTouch,tipsType_tab,ref bannerButtonPressed[2],new PressMethod(bannerTabPress),new NormalMethod(bannerTabUnpressed),new ClickMethod(tipsTypeClick));
					if(helpClickFlag==true)
					{
						buttonHelpBehaviour(mTouch,helpFacher,ref helpFlag,new PressChooseListMethod1(ChooseHelpPress1),new PressChooseListMethod2(ChooseHelpPress2),new NormalChooseListMethod(ChooseHelpUnpressed),new ChooseClickMethod(chooseHelpClick),mTouch.position.x);
					}
				}
				break;
			case GUI_HelpState.tips:
				displayHelp();
				if(Input.touchCount > 0)
				{
					Touch mTouch = Input.touches[0];
					buttonBehaviour(mTouch,back,ref backFlag,new PressMethod(bannerTabPress),new NormalMethod(bannerTabUnpressed),new ClickMethod(backClick));
					buttonBehaviour(mTouch,hitType_tab,ref bannerButtonPressed[0],new PressMethod(bannerTabPress),new NormalMethod(bannerTabUnpressed),new ClickMethod(hitTypeClick));
					buttonBehaviour(mTouch,pitchType_tab,ref bannerButtonPressed[1],new PressMethod(bannerTabPress),new NormalMethod(bannerTabUnpressed),new ClickMethod(pitchTypeClick));
					buttonBehaviour(mTouch,tipsType_tab,ref bannerButtonPressed[2],new PressMethod(bannerTabPress),new NormalMethod(bannerTabUnpressed),new ClickMethod(tipsTypeClick));
					if(helpClickFlag==true)
					{
						buttonHelpBehaviour(mTouch,helpFacher,ref helpFlag,new PressChooseListMethod1(ChooseHelpPress1),new PressChooseListMethod2(ChooseHelpPress2),new NormalChooseListMethod(ChooseHelpUnpressed),new ChooseClickMethod(chooseHelpClick),mTouch.position.x);
					}
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Finds the first page of the tab whose x lies in the band from -0.6115 to 0.3915 and lights
	/// its dot; with no page in the band, index stays 0. For example, on the tips tab with page 10
	/// at x -3.0 and page 11 at x -0.11, index becomes 1 and dot 3 turns yellow.
	/// </summary>
	private void displayHelp()
	{
		int index = 0;
		for(int i = 0;i<helpLen;i++)
		{
			if(helpList[i + addHelp].transform.position.x <=0.3915f && helpList[i + addHelp].transform.position.x>=-0.6115f)
			{
				index = i;
				break;
			}
		}
		if(helpLen == 5)
		{
			// Dots are reactivated every frame here because the tips tab hides dots 0, 2 and 4.
			for(int i = 0;i<helpLen;i++)
			{
				redSign[i].active = true;
				if(i==index)
				{
					redSign[i].guiTexture.texture = tt_yellow;
				}
				else
				{
					redSign[i].guiTexture.texture = tt_red;
				}
			}
		}
		else
		{
			if(index==0)
			{
				redSign[1].guiTexture.texture = tt_yellow;
				redSign[3].guiTexture.texture = tt_red;
			}
			else
			{
				redSign[1].guiTexture.texture = tt_red;
				redSign[3].guiTexture.texture = tt_yellow;
			}
		}
	}
	
	/**********************help function***************/
	
	private void setHelpClickFlag()
	{
		// Re-enables swipes after a page turn; Help_setEnable.setEnable makes the same reset when
		// GameData.helpIndex is 1.
		helpClickFlag = true;
		helpFlag = false;
	}
	
	/// <summary>
	/// Turns one page when the touch has moved more than 8 * ScreenScale.x pixels since the last
	/// step: a rightward move goes back a page and a leftward move goes forward. At either end it
	/// plays the end or end1 animation instead. For example, with ScreenScale.x at 1, a move from x
	/// 300 to 290 exceeds 8, so on page index 2 of 5 it plays disappear on page 2 and appear on
	/// page 3 and sets currentHelpIndex to 3. Every turn clears helpClickFlag, so one swipe turns
	/// at most one page.
	/// </summary>
	private void makeHelpDistance(float NewX,float oldX)
	{
		if((NewX - oldX)>8.0f*GlobalDefine.ScreenScale.x)
		{
			
			if(currentHelpIndex!=0)
			{
				helpList[currentHelpIndex + addHelp].animation.Play("disappear1");
				helpList[currentHelpIndex - 1 + addHelp].animation.Play("appear1");
				currentHelpIndex--;
				helpClickFlag = false;
			}
			else
			{
				helpList[0 + addHelp].animation.Stop();
				helpList[0 + addHelp].animation.Play("end");
				helpClickFlag = false;
			}
		}
		if((oldX - NewX)>8.0f*GlobalDefine.ScreenScale.x)
		{
			
			if(currentHelpIndex!=helpLen-1)
			{
				helpList[currentHelpIndex + addHelp].animation.Play("disappear");
				helpList[currentHelpIndex + 1 + addHelp].animation.Play("appear");
				currentHelpIndex++;
				helpClickFlag = false;
			}
			else
			{
				helpList[helpLen - 1 + addHelp].animation.Stop();
				helpList[helpLen - 1 + addHelp].animation.Play("end1");
				helpClickFlag = false;
			}
		}
	}
	
	/// <summary>
	/// Records where a swipe starts.
	/// </summary>
	bool ChooseHelpPress1(GameObject button,float OldX)
	{
		helpOldX = OldX;
		return true;
	}
	
	/// <summary>
	/// Called on each move of a pressed swipe. Because helpOldX is replaced every call, only fast
	/// frame-to-frame motion turns a page, not the total distance dragged.
	/// </summary>
	bool ChooseHelpPress2(GameObject button,float NewX)
	{
		makeHelpDistance(NewX, helpOldX);
		helpOldX = NewX;
		return true;
	}
	
	/// <summary>
	/// Runs when the touch leaves the page areas mid-swipe, so that last movement can still turn a
	/// page.
	/// </summary>
	bool ChooseHelpUnpressed(GameObject button, float NewX)
	{
		makeHelpDistance(NewX, helpOldX);
		helpOldX = NewX;
		return true;
	}
	
	/// <summary>
	/// The tab and back buttons have no pressed look; both hooks do nothing.
	/// </summary>
	bool bannerTabPress(GameObject button)
	{
		return true;
	}
    
    bool bannerTabUnpressed(GameObject button)
    {
		return true;
	}
	
	/// <summary>
	/// Switches to the two tips pages: pages 0-9 are hidden and their animations stopped, and pages
	/// 10-11 are shown. addHelp 10 and helpLen 2 are then set before helpListInit lays them out.
	/// </summary>
	bool tipsTypeClick()
	{
		state = GUI_HelpState.tips;
		hitType_tab.guiTexture.texture = TT_hitType_off;
		tipsType_tab.guiTexture.texture = TT_Tips_on;
		pitchType_tab.guiTexture.texture = TT_pitchTypes_off;
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_CLICK);
		for(int i = 0;i<5;i++)
		{
			helpList[i].SetActiveRecursively(false);
			helpList[i].animation.Stop();
			helpList[i + 5].SetActiveRecursively(false);
			helpList[i + 5].animation.Stop();
		}
		for(int i = 10;i<12;i++)
		{
			helpList[i].SetActiveRecursively(true);
		}
		addHelp = 10;
		helpLen = 2;
		helpListInit();
		return true;
	}
	
	/// <summary>
	/// Shows pages 5-9, hides the other pages and stops their animations, and resets the layout
	/// with addHelp 5.
	/// </summary>
	bool pitchTypeClick()
	{
		state = GUI_HelpState.pitch;
		hitType_tab.guiTexture.texture = TT_hitType_off;
		tipsType_tab.guiTexture.texture = TT_Tips_off;
		pitchType_tab.guiTexture.texture = TT_pitchTypes_on;
		for(int i = 0;i<5;i++)
		{
			helpList[i].SetActiveRecursively(false);
			helpList[i + 5].SetActiveRecursively(true);
		}
		for(int i = 10;i<12;i++)
		{
			helpList[i].SetActiveRecursively(false);
			helpList[i].animation.Stop();
		}
		for(int i = 0;i<5;i++)
		{
			helpList[i].animation.Stop();
		}
		addHelp = 5;
		helpLen = 5;
		helpListInit();
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_CLICK);
		return true;
	}
	
	/// <summary>
	/// Closes the help and its camera and hands control back through gui_control.helpBackClick;
	/// state end stops Update from reading input.
	/// </summary>
	bool backClick()
	{

		state = GUI_HelpState.end;
		help.SetActiveRecursively(false);
		helpCamera.gameObject.SetActiveRecursively(false);
		gui_control.helpBackClick ();
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_CLICK);
		return true;
	}
	
	/// <summary>
	/// Same switch as pitchTypeClick, but for pages 0-4 with addHelp 0.
	/// </summary>
	bool hitTypeClick()
	{
		state = GUI_HelpState.hit;
		hitType_tab.guiTexture.texture = TT_hitType_on;
		pitchType_tab.guiTexture.texture = TT_pitchTypes_off;
		tipsType_tab.guiTexture.texture = TT_Tips_off;
		for(int i = 0;i<5;i++)
		{
			helpList[i].SetActiveRecursively(true);
			helpList[i + 5].SetActiveRecursively(false);
		}
		for(int i = 10;i<12;i++)
		{
			helpList[i].SetActiveRecursively(false);
			helpList[i].animation.Stop();
		}
		for(int i = 0;i<5;i++)
		{
			helpList[i + 5].animation.Stop();
		}
		helpLen = 5;
		addHelp = 0;
		helpListInit();
		ct_audio.playSound(STATE_AUDIO_NAME.GUI_BUTTON_CLICK);
		return true;
	}
	
	void helpListHitTtInit()
	{
		
	}
	
	void helpListPitchTtInit()
	{
		
	}
	
	/// <summary>
	/// Resets the shown tab to its first page. It lights the first dot (dot 1 for the two-page tab)
	/// and clears the swipe state. It moves the first page to x -0.11, inside displayHelp's band,
	/// and every other page to x -3.0, outside it.
	/// </summary>
	void helpListInit()
	{
		redSign[0].guiTexture.texture = tt_yellow;
		if(helpLen==5)
		{
			for(int i = 1;i<helpLen;i++)
				redSign[i].guiTexture.texture = tt_red;
		}
		else
		{
			redSign[0].active = false;
			redSign[2].active = false;
			redSign[4].active = false;
			redSign[1].guiTexture.texture = tt_yellow;
			redSign[3].guiTexture.texture = tt_red;
		}
		helpClickFlag = true;
		currentHelpIndex = 0;
		helpFlag = false;
		helpList[0 + addHelp].transform.position = new Vector3(-0.11f,helpList[0 + addHelp].transform.position.y,helpList[0 + addHelp].transform.position.z);
		for(int i = 1;i<helpLen;i++)
		{
			helpList[i + addHelp].transform.position = new Vector3(-3.0f,helpList[i + addHelp].transform.position.y,helpList[i + addHelp].transform.position.z);
		}
	}
	
	bool chooseHelpClick(int index)
	{
		return true;
	}
	
	/**********************the undertake function***************/
	private void buttonBehaviour(Touch touch,GameObject button,ref bool pressedFlag,PressMethod press,NormalMethod normal,ClickMethod click)
	{
		// Press fires when a touch begins on the button or slides onto it. Click fires on the
		// first frame the finger is stationary or lifted while still pressed, so holding a finger
		// still on a tab selects it without lifting. Sliding off clears the flag through normal
		// without clicking.
		if(inArea(touch,button) == true)
		{
			switch(touch.phase)
			{
				
			case TouchPhase.Began:
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Moved:
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Stationary:
				if(pressedFlag)
				{
					pressedFlag = false;
					click();
				}
				break;
			case TouchPhase.Ended:
				if(pressedFlag)
				{
					pressedFlag = false;
					click();
				}
				break;
			}
		}
		else
		{
			if(pressedFlag)
			{
				pressedFlag = false;
				normal(button);
			}
		}
	}
	
	/// <summary>
	/// Uses the same press and click rules, but click receives the given index.
	/// </summary>
	private void buttonBehaviour(Touch touch,GameObject button,ref bool pressedFlag,PressMethod press,NormalMethod normal,ChooseClickMethod click,int index)
	{
		if(inArea(touch,button) == true)
		{
			switch(touch.phase)
			{
				
			case TouchPhase.Began:
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Moved:
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button);
				}
				break;
			case TouchPhase.Stationary:
				if(pressedFlag)
				{
					pressedFlag = false;
					click(index);
				}
				break;
			case TouchPhase.Ended:
				if(pressedFlag)
				{
					pressedFlag = false;
					click(index);
				}
				break;
			}
		}
		else
		{
			if(pressedFlag)
			{
				pressedFlag = false;
				normal(button);
			}
		}
	}
	
	/// <summary>
	/// Drives swipes over the page backgrounds. Began stores the x through press1, Moved continues
	/// only a swipe that is already pressed through press2, and Stationary or Ended clears it with
	/// a click. A pause therefore ends the swipe, and later moves do nothing until a new touch
	/// begins.
	/// </summary>
	private void buttonHelpBehaviour(Touch touch,GameObject button,ref bool pressedFlag,PressChooseListMethod1 press1,PressChooseListMethod2 press2,NormalChooseListMethod normal,ChooseClickMethod click,float newX)
	{
		// index stays 1 when no background is under the touch, so normal then receives page 1 of
		// the tab.
		int index = 1;
		bool flag = false;
		// Scans the helpLen backgrounds of the shown tab, from addHelp.
		for(int i = 0;i < helpLen;i++)
		{
			if(inHelpArea(touch,helpBackGround[i + addHelp]) == true)
			{
				index = i;
				flag = true;
				break;
			}
		}
		if(flag==true)
		{
			if(inHelpArea(touch,helpBackGround[index + addHelp]) == true)
			{
				switch(touch.phase)
				{
					
				case TouchPhase.Began:
					if(!pressedFlag)
					{
						pressedFlag = true;
						press1(helpBackGround[index + addHelp],newX);
					}
					break;
				case TouchPhase.Moved:
					if(pressedFlag)
					{
						pressedFlag = true;
						press2(helpBackGround[index + addHelp],newX);
					}
					break;
				case TouchPhase.Stationary:
					if(pressedFlag)
					{
						pressedFlag = false;
						click(index + addHelp);
					}
					break;
				case TouchPhase.Ended:
					if(pressedFlag)
					{
						pressedFlag = false;
						click(index + addHelp);
					}
					break;
				}
			}
			else
			{
				if(pressedFlag)
				{
					pressedFlag = false;
					normal(helpBackGround[index + addHelp],newX);
				}
			}
		}
		else
		{
			// Leaving every page area mid-swipe ends the swipe through normal, which still
			// measures the last move.
			if(pressedFlag)
			{
				pressedFlag = false;
				normal(helpBackGround[index + addHelp],newX);
			}
		}
	}
	
	
	/// <summary>
	/// Tests only the y coordinate, against the rect widened above and below by a fifth of the
	/// screen width; the scaled x is not checked.
	/// </summary>
	private bool inListArea(Touch touch, GameObject mArea)
	{
		Vector2 nmTouch = new Vector2(touch.position.x * 1.25f - Screen.width * 0.10f,touch.position.y);
		return nmTouch.y > mArea.guiTexture.GetScreenRect().yMin-Screen.width*0.20f && nmTouch.y < mArea.guiTexture.GetScreenRect().yMax+Screen.width*0.20f;
	
	}
	
	/// <summary>
	/// Maps touch x through x * 0.8 - 0.11 * Screen.width before the rect test; on a
	/// 1000-pixel-wide screen, x 500 becomes 290.
	/// </summary>
	private bool inHelpArea(Touch touch, GameObject mArea)
	{
		Vector2 nmTouch = new Vector2(touch.position.x * 0.8f - Screen.width * 0.11f,touch.position.y);
		return nmTouch.y > mArea.guiTexture.GetScreenRect().yMin && nmTouch.y < mArea.guiTexture.GetScreenRect().yMax
		&& nmTouch.x > mArea.guiTexture.GetScreenRect().xMin && nmTouch.x < mArea.guiTexture.GetScreenRect().xMax;
	
	}
	
	bool inHelpAreaTrue(Touch touch,ref int index)
	{
		return false;
	}
	/// <summary>
	/// Bounds are strict, so a touch exactly on the rect edge counts as outside.
	/// </summary>
	private bool inArea(Touch touch, GameObject mArea)
	{
		return touch.position.x > mArea.guiTexture.GetScreenRect().xMin && touch.position.x < mArea.guiTexture.GetScreenRect().xMax
			&& touch.position.y > mArea.guiTexture.GetScreenRect().yMin && touch.position.y < mArea.guiTexture.GetScreenRect().yMax;
	
	}
	
	
	
}
