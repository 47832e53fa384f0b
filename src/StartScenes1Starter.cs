/*
 * Runs a menu scene as one state machine: Start opens the fans, team upgrade or help screen, and
 * Update passes only the first touch each frame to the handlers of the current StartState. The
 * buttonBehaviour helpers turn touch phases into press, leave and click callbacks, each keyed by a
 * pressed flag that the caller owns. The back, next and shop banner buttons move between screens,
 * and oldState lets a closed shop restore the screen it was opened from. On the boosts screen the
 * player scrolls a list and fills up to three slots; next then charges their summed cost, sets
 * GameData extras and loads another scene.
 */
using UnityEngine;
public class StartScenes1Starter : MonoBehaviour
{
	/// <summary>
	/// Index 0 is power, 1 contact and 2 speed, matching the GameData getter that
	/// bannerUpgradeClick reads and the decimal digit of yellowCount that each one increments.
	/// </summary>
	private const int BUTTON_BANNER_UPGRADE_COUNT = 3;
	public const int BUTTON_YES = 0;
	public const int BUTTON_NO = 1;
	private const int BUTTON_UPGRADE_TEXTURE = 2;
	private const int BUTTON_SIGN_COUNT = 3;
	/// <summary>
	/// Five points per upgrade row: yellowPoints 0 to 4 show the power digit, 5 to 9 contact and 10
	/// to 14 speed, as laid out in yellowPointDisplay.
	/// </summary>
	private const int YELLOW_POINTS_COUNT = 15;
	private const int LOCK_BUTTON_NUM = 5;
	private const int LOCK_BUTTON_TEXTURE_NUM = 6;
	private const int BUTTON_CHOOSE_LIST_COUNT = 3;
	private const int BUTTON_LIST_COUNT = 4;
	private const int BUTTON_BANNER_COUNT = 2;
	/// <summary>
	/// Viewport x range in which a list entry or cost label stays active. displayList deactivates
	/// anything whose x falls outside it, and only entries inside it are hit-tested.
	/// </summary>
	private const float DISPLAY_RIGHT = 1f;
	private const float DISPLAY_LEFT = -0.2387f;
	/// <summary>
	/// Scroll clamps used by makeDistance: the first entry may not move right past LIMIT_LEFT, and
	/// the last entry may not move left past LIMIT_RIGHT.
	/// </summary>
	private const float LIMIT_RIGHT = 0.76126f;
	private const float LIMIT_LEFT = 0.01115f;
	private const float HELP_LIMIT = -0.11f;
	private const int CHOOSE_LIST_COUNT = 3;
	private const float MOVE_DURING_MAX_TIME = 0.8f;
	private const float TOUCH_LIMIT_LEFT = 5f;
	private const float TOUCH_LIMIT_RIGHT = 475f;
	private const int SHOP_BUY = 6;
	#region boosts组件
	/// <summary>
	/// Looked up by listShopping.listMessage[i].textureIndex, both for the scrolling entries and
	/// for the slot that a chosen or randomly drawn entry is shown in.
	/// </summary>
	public Texture[] listTexture = new Texture[listShopping.LIST_TEXTURE];
	public CT_Audio ct_audio = null;
	private const float BUTTON_MOVE_IN_STEP = 0.05f;
	public GameObject[] bannerUpgradeButtons = new GameObject[BUTTON_BANNER_UPGRADE_COUNT];
	/// <summary>
	/// Pressed flags sit beside their buttons at the same index. The buttonBehaviour overloads flip
	/// them through ref, so each button tracks its own touch between frames.
	/// </summary>
	public bool[] bannerUpgradeButtonPressed = new bool[BUTTON_BANNER_UPGRADE_COUNT];
	public Texture[] bannerUpgradeButtonTexture = new Texture[BUTTON_UPGRADE_TEXTURE];
	public const int RECNUM = 3;
	public GameObject[] signButtons = new GameObject[BUTTON_SIGN_COUNT];
	public bool[] signButtonPressed = new bool[BUTTON_SIGN_COUNT];
	public GameObject nextButtonWord;
	public GameObject nextButtonSign;
	public GameObject[] yellowPoints = new GameObject[YELLOW_POINTS_COUNT];
	public Texture[] lockButtonsTexture = new Texture[LOCK_BUTTON_TEXTURE_NUM];
	public GameObject[] buttonChooseList = new GameObject[BUTTON_CHOOSE_LIST_COUNT];
	public bool[] buttonChooseListPressed = new bool[BUTTON_CHOOSE_LIST_COUNT];
	public bool[] buttonListPressed = null;
	/// <summary>
	/// True for list entries that currently lie inside the DISPLAY range. displayList sets it, and
	/// it limits which entries buttonListBehaviour and inListAreaTrue test.
	/// </summary>
	private bool[] isListChoose = null;
	public GameObject[] buttonList = null;
	public GameObject[] costList = null;
	/// <summary>
	/// True for list entries that have been placed into one of the three slots. Chosen entries are
	/// drawn dark, and a tap on one only shows its description.
	/// </summary>
	public bool[] listIsChoose = null;
	/// <summary>
	/// Its text doubles as the running total of the slot costs: chooseListClick and
	/// chooseUpListClick parse it back as a float, add or subtract, and write it again.
	/// </summary>
	public GUIText costSum = null;
	public GameObject costFather = null;

	public GameObject chooseFather = null;
	private bool chooseFatherFlag;

	public Camera main = null;
	public Camera list = null;
	public Camera helpCamera = null;

	public Texture TT_BOOSTS = null;
	public Texture TT_hitType_on = null;
	public Texture TT_hitType_off = null;
	public Texture TT_pitchTypes_on = null;
	public Texture TT_pitchTypes_off = null;
	public Texture TT_Tips_on = null;
	public Texture TT_Tips_off = null;

	public GameObject hitType_tab = null;
	public GameObject pitchType_tab = null;
	public GameObject tipsType_tab = null;
	public GameObject ground1 = null;
	public GameObject ground2 = null;
	public GameObject guiGround = null;

	/// <summary>
	/// Screen width divided by 480, set in Start. inListAreaTrue multiplies its edge margins by it;
	/// on an 800 pixel wide screen it is about 1.667.
	/// </summary>
	private float scale = 0;
	/// <summary>
	/// Per slot, the cost and the list index of the entry that slot holds. They are meaningful only
	/// while chooseFlag for that slot is true.
	/// </summary>
	private float[] chooseCost = new float[BUTTON_CHOOSE_LIST_COUNT];
	private int[] chooseIndex = new int[BUTTON_CHOOSE_LIST_COUNT];
	/// <summary>
	/// Shape of one list entry: an index into listTexture, a coin cost and a description text.
	/// </summary>
	public struct listStruct
	{
		public int textureIndex;
		public float cost;
		public string destribe;
	}

	/// <summary>
	/// Slot occupancy. chooseListClick leaves the slot free while its entry flies in, and
	/// transformHandle sets the flag afterwards, so makeList counts the entry only once the
	/// animation has ended.
	/// </summary>
	private bool[] chooseFlag = new bool[BUTTON_CHOOSE_LIST_COUNT];
	private int listCount = 0;
	/// <summary>
	/// Horizontal viewport spacing between list entries. With listPrePostition x at -0.1245, entry
	/// 2 starts at -0.1245 + 2 * 0.25 = 0.3755.
	/// </summary>
	private float deltaX = 0.25f;
	public GameObject list_pre;
	public GameObject cost_pre;
	private Vector3 listPrePostition = new Vector3(-0.1245f,0.295f,5);
	public bool[] bannerButtonPressed = new bool[3];
	/// <summary>
	/// Bar size in pixels for a 480 pixel wide layout; Start multiplies both values by scale.
	/// </summary>
	public float PROGRESS_LENGTH = 281f;
	public float PROGRESS_WIDTH = 20f;

	bool nextFlag = true;
	#endregion
	#region buys组件
	public GUIText coinNum = null;
	public GameObject[] buyChoose = new GameObject[6];
	public GameObject[] buyChoosePic = new GameObject[6];
	public bool[] buyChoosePressed = new bool[6];
	public bool[] buyChoosePressedPic = new bool[6];
	public GameObject shopDestribe = null;
	#endregion
	#region commom组件
	public enum StartState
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
	/// Current screen or transition. Update switches on it every frame and ignores touches while it
	/// is end or loading.
	/// </summary>
	public StartState state = StartState.wait;
	#endregion
	#region buysList
	/// <summary>
	/// Viewport positions of the three slots that a chosen entry animates to; they are filled in by
	/// listInit.
	/// </summary>
	private Vector2[] listPosition = new Vector2[BUTTON_CHOOSE_LIST_COUNT];
	/// <summary>
	/// The fly-in lasts transformTime seconds and is built in chooseListClick from len keyframes
	/// per axis.
	/// </summary>
	private float transformTime = 0.2f;
	private float len = 5;
	#endregion
	#region help
	public const int SIGN_COUNT = 6;
	
	/// <summary>
	/// Texts shown under the three upgrade buttons by totalInit, in array order.
	/// </summary>
	private string[] destribe =
	{
		"The larger the value,\nthe easier to hit the ball.",
		"The larger the value,\nthe greater the power to hit the ball.",
		"The larger the value,\nthe faster the fielders run."
	};
	/// <summary>
	/// Copied into signArr in array order by helpInit, so signArr[0] shows the entry that starts
	/// with 5.
	/// </summary>
	private string[] signStr = 
	{
		"5. The number of base running is\n     determined by the time that the\n     ball flying in the air until it be caught.",
		"6. The player will be changed if he is\n      killed or on base.When the killed\n      players accumulate more than 3,\n      offensive and defensive will\n      exchange.",
		"1. The accuracy of hitting is affected\n     by completion speed, gesture type,\n     hitting timing and player鈥檚 abilities.",
		"2. It will produce QTE in a certain\n     chance. QTE produces special\n     effects. You need to click those\n     circles in 1s.",
		"3. It's more easier for your rival to\n     catch two continuous same types\n     of ball when you are pitcher.",
		"4. Completion speed of gesture will\n     affect the hit rate of NPC"
	};
	public GameObject[] destribeObj = new GameObject[BUTTON_BANNER_UPGRADE_COUNT];
	public GUIText[] coinNumUpgradeLevel = new GUIText[BUTTON_BANNER_UPGRADE_COUNT];
	public GameObject[] coinSign = new GameObject[BUTTON_BANNER_UPGRADE_COUNT];
	public GameObject[] confirmButton = new GameObject[BUTTON_BANNER_COUNT];
	public bool[] confirmFlag = new bool[BUTTON_BANNER_COUNT];
	public int helpLen = 5;

	private string signString = "Not enough coins. Would\nyou like to go to the store?";
	/// <summary>
	/// listInit instantiates the entries, so signButtonsClick2 runs it only on the first
	/// team-to-boosts transition and reuses the entries after that.
	/// </summary>
	private bool firstListInitFlag = true;
	public Texture[] buy = new Texture[2];
	#endregion
	#region fans
	public GameObject[] recTime = new GameObject[RECNUM];
	public GameObject[] recSocre = new GameObject[RECNUM];
	public GameObject[] recHrNum = new GameObject[RECNUM];
	public GameObject allCoin;
	public GameObject allHr;
	public GameObject allWin;
	public GameObject fansLevel;
	public GameObject minFans;
	public GameObject maxFans;
	
	public GameObject progress;
	public GameObject gay;
	/// <summary>
	/// Viewport x range of the marker that rides along the fans progress bar; fansInit interpolates
	/// between these two values.
	/// </summary>
	private float minGayX = 0.185f;
	private float maxGayX = 0.765f;
	
	public GameObject[] youFansCount = new GameObject[6];
	/// <summary>
	/// Digit textures indexed by digit value 0 to 9, used to draw the fans count.
	/// </summary>
	public Texture[] fansCountTt = new Texture[10];
	#endregion

	#region help
	
	/// <summary>
	/// Touch x at the previous help drag step; makeHelpDistance measures each swipe from it.
	/// </summary>
	private float helpOldX = 0;
	public GameObject[] redSign = new GameObject[5];
	public GameObject[] helpBackGround = new GameObject[12];
	/// <summary>
	/// Pages of all three help tabs in one array: 0 to 4 for hitting, 5 to 9 for pitching, 10 and
	/// 11 for tips. addHelp and helpLen select the range of the visible tab.
	/// </summary>
	public GameObject[] helpList = new GameObject[12];
	public bool helpFlag = false;
	public int currentHelpIndex = 0;
	/// <summary>
	/// While this is false, Update stops feeding touches to the help pager. makeHelpDistance clears
	/// it after each page turn, and setHelpClickFlag restores it shortly after.
	/// </summary>
	public bool helpClickFlag = false;
	public GUIText[] signArr = new GUIText[SIGN_COUNT];
	/// <summary>
	/// Offset of the current tab's first page in helpList and helpBackGround: 0 for hit, 5 for
	/// pitch, 10 for tips.
	/// </summary>
	public int addHelp = 0;

	#endregion
	#region buyscommom
	/// <summary>
	/// Touch x recorded at the previous list drag step; makeDistance compares each new x with it.
	/// </summary>
	private float oldX = 0;
	
	private int dir = 0;
	private float startX;
	private float endX;
	
	private float moveDuringTime = 0;
	private float moveStartTime = 0;
	private float acc = 0;
	public GameObject loadingGround;
	public GameObject shop;
	/// <summary>
	/// Screen the shop was opened from. signButtonsClick1 restores it when the shop closes, and
	/// confirmYesClick sets it to team.
	/// </summary>
	private StartState oldState = StartState.wait;
	public GameObject tab;
	public GameObject listTab;
	/// <summary>
	/// Slot that holds list entry 0. makeList writes it, and signButtonsClick2 uses it to show the
	/// drawn texture.
	/// </summary>
	private int randomIndex = -1;
	/// <summary>
	/// firstTimeIndex is the unchosen entry highlighted by a first tap (-1 for none), and
	/// unChooseIndex is the entry most recently removed from a slot. chooseListClick uses both to
	/// require two taps before an entry moves into a slot.
	/// </summary>
	private int firstTimeIndex = -1;
	private int unChooseIndex = -1;
	public GameObject obj_transform;
	public GameObject selectTitle;
	/// <summary>
	/// Sum of the costs of the filled slots, recomputed by makeList every frame on the boosts
	/// screen.
	/// </summary>
	public int costCoin = 0;
	public GUIText bounsBall;
	public GameObject all_confirm;
	public GUIText signGui;
	public GameObject grayBackGround;
	public GameObject shopAllConfirm;
	public GameObject shopConfirmButton;
	public bool shopConfirmFlag = false;
	/// <summary>
	/// Release sound timer. A click sets it to 1, Update raises it to 2 in the same frame, and the
	/// next frame plays the release sound and resets it to 0.
	/// </summary>
	private int fps = 0;
	public GameObject lockBallGrayBackground;
	public GameObject fansAllBackground;
	public GameObject singleFansBackGround;
	public GameObject singleListBackGround;
	public GameObject singleChooseBackround;
	public GameObject singleHelpBackGround;
	public GameObject fansSign;
	public GameObject listSign;
	public GameObject help;
	public Texture tt_red, tt_yellow;
	public GameObject helpFacher;
	public GameObject teamTitle;
	public UICoin uiCoin;
	// 消息回调 -- 代理模式实现方法回调
	#endregion

	#region delegate
	private delegate bool PressMethod(GameObject button);
	/// <summary>
	/// Callback types for the touch helpers. Press runs when a touch first enters a button, Normal
	/// runs when the touch leaves while pressed, and Click runs on release inside; the index
	/// variants also receive the button's position in its array.
	/// </summary>
	private delegate bool PressPitchMethod(GameObject button, int index);
	private delegate bool PressListMethod(GameObject button, int index);

	/// <summary>
	/// The two list-press callbacks receive the touch x: the first records where a drag starts, and
	/// the second applies one drag step.
	/// </summary>
	private delegate bool PressChooseListMethod1(GameObject button, float OldX);
	private delegate bool PressChooseListMethod2(GameObject button, float NewX);
	private delegate bool NormalChooseListMethod(GameObject button,float NewX);
	private delegate bool NormalMethod(GameObject button);
	private delegate bool NormalPitchMethod(GameObject button, int index);

	private delegate bool NormalListMethod(GameObject button, int index);
	private delegate bool ClickMethod();
	private delegate bool ChooseClickMethod(int index);
	#endregion
	// Use this for initialization
	void Start()
	{	
		GameData.init(1);
		GameData.voiceFlag = 0;
		ct_audio.playSound(STATE_AUDIO_NAME.STARTGROUND);
		state = StartState.wait;
		// The per-entry arrays are sized from listShopping.LIST_COUNT here, so every later loop
		// over listCount relies on Start having run first.
		listCount = listShopping.LIST_COUNT;
		buttonList = new GameObject[listCount];
		costList = new GameObject[listCount];
		buttonListPressed = new bool[listCount];
		isListChoose = new bool[listCount];
		listIsChoose = new bool[listCount];
		coinNum.text = GameData.coin.ToString();
		// Help mode opens on the hit tab. Otherwise DIFF 1 opens the team upgrade screen, and any
		// other value opens the fans screen.
		if (!GameData.isHelp)
		{
			if (GameData.DIFF == 1)
			{
				totalInit();
				state = StartState.team;
				// scale is the width ratio to a 480 pixel layout. On an 800 pixel wide screen the
				// bar becomes 281 * 1.667, about 468.3 by 33.3 pixels.
				scale = (float)Screen.width / 480f;
				PROGRESS_LENGTH = PROGRESS_LENGTH * scale;
				PROGRESS_WIDTH = PROGRESS_WIDTH * scale;
			}
			else
			{
				scale = (float)Screen.width / 480;
				// Same scaling, but truncated to whole pixels, so 468.3 becomes 468.
				PROGRESS_LENGTH = (int)(PROGRESS_LENGTH * scale);
				PROGRESS_WIDTH = (int)(PROGRESS_WIDTH * scale);
				
				fansAllBackground.SetActiveRecursively(true);
				fansInit();
				state = StartState.fans;
			}
		}
		else
		{
			helpInit();
			state = StartState.hit;
			
		}
		// The feature view request is delayed until 0.3 s after the scene starts.
		Invoke("featureShow", 0.3f);
	}

	/// <summary>
	/// Asks the activity object held in GameData.currentActivity to run internalShowFeatureView,
	/// unless no activity is set or GameData.isAddFree is true.
	/// </summary>
	private void featureShow()
	{
		if( GameData.currentActivity != null && !GameData.isAddFree )
		{
			GameData.currentActivity.Call( "internalShowFeatureView" );
		}
	}

	/// <summary>
	/// Prepares the help screen on the hit tab: pages 5 to 11 are hidden, the next button and its
	/// parts are hidden, the tip texts are filled and the help camera is shown. helpListInit resets
	/// page positions and dots for the five-page range that starts at 0.
	/// </summary>
	private void helpInit()
	{
		hitType_tab.guiTexture.texture = TT_hitType_on;
		pitchType_tab.guiTexture.texture = TT_pitchTypes_off;
		tipsType_tab.guiTexture.texture = TT_Tips_off;
		help.SetActiveRecursively(true);
		signButtons[1].active = false;
		nextButtonSign.active = false;
		nextButtonWord.active = false;
		addHelp = 0;
		helpLen = 5;
		helpListInit();
		
		// With helpLen 5, this hides the pitch pages 5 to 9.
		for(int i = 0;i < helpLen; i++)
		{
			helpList[i + helpLen].SetActiveRecursively(false);
		}
		
		for(int i = 10;i < 12; i++)
		{
			helpList[i].SetActiveRecursively(false);
		}
		
		for(int i = 0;i < SIGN_COUNT; i++)
		{
			signArr[i].text = signStr[i];
		}
		helpCamera.gameObject.SetActiveRecursively(true);
	}

	private void practiseInit()
	{
		// Shows the first background and the selection title, and refreshes the coin label from
		// GameData.coin.
		ground1.SetActiveRecursively(true);
		ground2.SetActiveRecursively(false);
		selectTitle.active = true;
		coinNum.text = GameData.coin.ToString();
		difficultyButton();
	}

	/// <summary>
	/// Fills the fans screen: recent records, lifetime totals, the current rank's lower and upper
	/// fan counts, a progress bar and a marker placed by how far playFans lies between those
	/// counts, and the fans count drawn as digit images.
	/// </summary>
	private void fansInit()
	{
		for(int i = 0; i < GameData.NOW_RECORD_NUM; i++)
		{
			recTime[i].guiText.text = GameData.recordRes[i].time + "";
			recHrNum[i].guiText.text = "HR:" + GameData.recordRes[i].HRNum + "";
			recSocre[i].guiText.text = GameData.recordRes[i].score + "";
		}
		
		// Rows from NOW_RECORD_NUM up to RECNUM are blanked.
		for(int i = GameData.NOW_RECORD_NUM; i < RECNUM; i++)
		{
			recTime[i].guiText.text = string.Empty;
			recHrNum[i].guiText.text = string.Empty;
			recSocre[i].guiText.text = string.Empty;
		}
		allWin.guiText.text = "WIN:" + GameData.allWin + string.Empty;
		allCoin.guiText.text = "COIN:" + GameData.allCoin + string.Empty;
		allHr.guiText.text = "HOMERUN:" + GameData.allHr + string.Empty;
		fansLevel.guiText.text = "LEVEL:" + GameData.nowFansRank;
		int minFansNum = 0;
		int maxFansNum;
		// Rank bounds: a middle rank spans its own count up to the next rank's count, rank 0
		// starts at zero, and any other rank tops out at MAX_PANS.
		if(GameData.nowFansRank > 0 && GameData.nowFansRank < GameData.FANS_RANK_SUM)
		{
			minFansNum = GameData.getFansCount(GameData.nowFansRank);
			maxFansNum = GameData.getFansCount(GameData.nowFansRank+1);
		}
		else if(GameData.nowFansRank == 0)
		{
			minFansNum = 0;
			maxFansNum = GameData.getFansCount(GameData.nowFansRank+1);
		}
		else 
		{
			maxFansNum = GameData.MAX_PANS;
			minFansNum = GameData.getFansCount(GameData.nowFansRank);
		}
		minFans.guiText.text = string.Empty + minFansNum;
		maxFans.guiText.text = string.Empty + maxFansNum;
		
		float deltaLength;
		// The fraction of the way from minFansNum to maxFansNum, scaled to the bar length and
		// capped at the full bar.
		deltaLength = (GameData.playFans-minFansNum)/(maxFansNum-minFansNum)*PROGRESS_LENGTH;
		if(deltaLength > PROGRESS_LENGTH)
		{
			deltaLength = PROGRESS_LENGTH;
		}
		progress.guiTexture.pixelInset = new UnityEngine.Rect(0f,0f, deltaLength, PROGRESS_WIDTH);
		
		float currentGayX;
		// The marker is placed by the same fraction between minGayX and maxGayX, and is pinned to
		// maxGayX once playFans exceeds the upper bound.
		currentGayX = (GameData.playFans-minFansNum)/(maxFansNum-minFansNum)*(maxGayX-minGayX)+minGayX;
		
		if(GameData.playFans > maxFansNum)
		{
			currentGayX = maxGayX;
		}
		gay.transform.position = new Vector3(currentGayX,gay.transform.position.y,gay.transform.position.z);
		for(int i = 0; i < 6; i++)
		{
			youFansCount[i].active = false;
		}
		// Digits are emitted from the 100000 place downward, skipping leading zeros. Once Flag is
		// set, every later place is shown even when it is 0, so 3072 appears as 3, 0, 7, 2 in
		// youFansCount 0 to 3.
		bool Flag = false;
		
		int fansNum = (int)GameData.playFans;
		int j = 0;
		for(int i = 5; i >= 0; i--)
		{
			int n = fansNum/(int)Mathf.Pow(10,i);
			if(n > 10)
			{
				n = n%10;
			}
			if(n != 0 || Flag == true)
			{
				Flag = true;
				youFansCount[j].active = true;
				youFansCount[j].guiTexture.texture = fansCountTt[n];
				fansNum = fansNum%(int)Mathf.Pow(10,i);
				j++;
			}
		}
		// No digit shown means the count was 0, so a single 0 image is shown instead.
		if(j == 0)
		{
			youFansCount[j].active = true;
			youFansCount[j].guiTexture.texture = fansCountTt[0];
		}
	}
	
	/// <summary>
	/// Creates one entry and one cost label per listShopping entry, laid out left to right from
	/// listPrePostition and parented under chooseFather and costFather. It then clears the slots
	/// and the selection, and displayList hides entries that lie outside the view.
	/// </summary>
	private void listInit()
	{
		for (int i = 0; i < listCount; i++)
		{
			buttonList[i] = (GameObject)Instantiate(list_pre);
			buttonList[i].guiTexture.texture = listTexture[listShopping.listMessage[i].textureIndex];
			// Entry i sits at x = -0.1245 + 0.25 * i; its cost label sits 0.03 further right and
			// 0.008 lower.
			buttonList[i].transform.position = new Vector3(listPrePostition.x + i * deltaX, listPrePostition.y + 0.008f, listPrePostition.z);
			buttonList[i].transform.parent = chooseFather.transform;
			buttonListPressed[i] = false;
			listIsChoose[i] = false;

			costList[i] = (GameObject)Instantiate(cost_pre);
			costList[i].guiText.text = listShopping.listMessage[i].cost.ToString();
			costList[i].transform.position = new Vector3(listPrePostition.x + 0.03f + i * deltaX, listPrePostition.y, listPrePostition.z);
			costList[i].transform.parent = costFather.transform;

		}
		for (int i = 0; i < BUTTON_CHOOSE_LIST_COUNT; i++)
		{
			chooseFlag[i] = false;
		}
		shopDestribe.guiText.text = string.Empty;
		firstTimeIndex = unChooseIndex = -1;

		// Slot targets, 0.245 apart in viewport x.
		listPosition[0] = new Vector2(0.16f,0.625f);
		listPosition[1] = new Vector2(0.405f,0.625f);
		listPosition[2] = new Vector2(0.65f,0.625f);
		displayList();
	}
	
	/// <summary>
	/// Sets up the team upgrade screen: single-touch input, loading screen hidden, upgrade points
	/// and prices drawn by yellowPointDisplay, and descriptions filled in. Start and the back and
	/// next buttons call it when they enter the team state.
	/// </summary>
	private void totalInit()
	{
		Input.multiTouchEnabled = false;
		nextFlag = true;
		loadingGround.SetActiveRecursively(false);
		ground1.SetActiveRecursively(true);
		// Marks the first four entries as visible; displayList overwrites these flags from the
		// entry positions once the list exists.
		for(int i = 0;i < 4;i++)
		{
			isListChoose[i] = true;
		}
		yellowPointDisplay();
		for(int i = 0;i < BUTTON_BANNER_UPGRADE_COUNT; i++)
		{
			destribeObj[i].guiText.text = destribe[i];
		}
	}
	
	private void init()
	{
		
	}
	
	/// <summary>
	/// Runs the screen state machine. Escape acts as the back button in every state, then only the
	/// first touch is dispatched to the buttons of the current state, and the fps counter plays the
	/// delayed release sound.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			signButtonsClick1();
		}
		if(state != StartState.end && state != StartState.loading)
		{
			switch(state)
			{
			// The three help tabs share one handler: the page dots follow the page in view, next
			// stays disabled, and the pager receives touches only while helpClickFlag allows it.
			case StartState.hit:
				displayHelp();
				nextFlag = false;
				if(Input.touchCount > 0)
				{
					Touch touch = Input.touches[0];
					base_common_android(touch);
					
					buttonBehaviour(touch, hitType_tab, ref bannerButtonPressed[0], new PressMethod(bannerTabPress), new NormalMethod(bannerTabUnpressed), new ClickMethod(hitTypeClick));
					buttonBehaviour(touch, pitchType_tab, ref bannerButtonPressed[1], new PressMethod(bannerTabPress), new NormalMethod(bannerTabUnpressed), new ClickMethod(pitchTypeClick));
					buttonBehaviour(touch, tipsType_tab, ref bannerButtonPressed[2], new PressMethod(bannerTabPress), new NormalMethod(bannerTabUnpressed), new ClickMethod(tipsTypeClick));
					if(helpClickFlag == true)
					{
						buttonHelpBehaviour(touch, helpFacher, ref helpFlag, new PressChooseListMethod1(ChooseHelpPress1), new PressChooseListMethod2(ChooseHelpPress2), new NormalChooseListMethod(ChooseHelpUnpressed), new ChooseClickMethod(chooseHelpClick),touch.position.x);
					}
					
				}
				break;
			case StartState.pitch:
				displayHelp();
				nextFlag = false;
				if(Input.touchCount > 0)
				{
					Touch touch = Input.touches[0];
					base_common_android(touch);
					
					buttonBehaviour(touch, hitType_tab, ref bannerButtonPressed[0], new PressMethod(bannerTabPress), new NormalMethod(bannerTabUnpressed), new ClickMethod(hitTypeClick));
					buttonBehaviour(touch, pitchType_tab, ref bannerButtonPressed[1], new PressMethod(bannerTabPress), new NormalMethod(bannerTabUnpressed), new ClickMethod(pitchTypeClick));
					buttonBehaviour(touch, tipsType_tab, ref bannerButtonPressed[2], new PressMethod(bannerTabPress), new NormalMethod(bannerTabUnpressed), new ClickMethod(tipsTypeClick));
					if(helpClickFlag == true)
					{
						buttonHelpBehaviour(touch, helpFacher, ref helpFlag, new PressChooseListMethod1(ChooseHelpPress1), new PressChooseListMethod2(ChooseHelpPress2), new NormalChooseListMethod(ChooseHelpUnpressed), new ChooseClickMethod(chooseHelpClick),touch.position.x);
					}
					
				}
				break;
			case StartState.tips:
				displayHelp();
				nextFlag = false;
				if(Input.touchCount > 0)
				{
					Touch touch = Input.touches[0];
					base_common_android(touch);
					
					buttonBehaviour(touch, hitType_tab, ref bannerButtonPressed[0], new PressMethod(bannerTabPress), new NormalMethod(bannerTabUnpressed), new ClickMethod(hitTypeClick));
					buttonBehaviour(touch, pitchType_tab, ref bannerButtonPressed[1], new PressMethod(bannerTabPress), new NormalMethod(bannerTabUnpressed), new ClickMethod(pitchTypeClick));
					buttonBehaviour(touch, tipsType_tab, ref bannerButtonPressed[2], new PressMethod(bannerTabPress), new NormalMethod(bannerTabUnpressed), new ClickMethod(tipsTypeClick));
					if(helpClickFlag == true)
					{
						buttonHelpBehaviour(touch, helpFacher, ref helpFlag, new PressChooseListMethod1(ChooseHelpPress1), new PressChooseListMethod2(ChooseHelpPress2), new NormalChooseListMethod(ChooseHelpUnpressed), new ChooseClickMethod(chooseHelpClick),touch.position.x);
					}
					
				}
				break;
			// Only the shop confirm button reacts in this state.
			case StartState.confirm:
				if(Input.touchCount > 0)
				{
					Touch touch = Input.touches[0];
					buttonBehaviour(touch, shopConfirmButton, ref shopConfirmFlag, new PressMethod(confirmButtonPress), new NormalMethod(confirmButtonUnpressed), new ClickMethod(shopConfirmClick));
				}
				break;
			// The not-enough-coins dialog: yes opens the shop, and no returns to the team screen.
			case StartState.toShop:
				if(Input.touchCount > 0)
				{
					Touch touch = Input.touches[0];
					
					buttonBehaviour(touch, confirmButton[0], ref confirmFlag[0], new PressMethod(confirmButtonPress), new NormalMethod(confirmButtonUnpressed), new ClickMethod(confirmYesClick));
					buttonBehaviour(touch, confirmButton[1], ref confirmFlag[1], new PressMethod(confirmButtonPress), new NormalMethod(confirmButtonUnpressed), new ClickMethod(confirmNoClick));
					
				}
				
				break;
			case StartState.shop:
				// The shop button is dimmed while the shop is open; closing the shop restores its
				// colour.
				signButtons[2].guiTexture.color = new Color(0.2f,0.2f,0.2f,0.502f);
				if(Input.touchCount > 0)
				{
					Touch touch = Input.touches[0];
					buttonBehaviour(touch, signButtons[0], ref signButtonPressed[0], new PressMethod(bannerButtonPress), new NormalMethod(bannerButtonUnpressed), new ClickMethod(signButtonsClick1));
					// Each product has a button and a picture, and both trigger buyClick with the
					// same index.
					for(int i = 0; i < 6; i++)
					{
						buttonBehaviour(touch, buyChoose[i], ref buyChoosePressed[i], new PressMethod(bannerButtonPress), new NormalMethod(bannerButtonUnpressed), new ChooseClickMethod(buyClick), i);
					}
					for(int i = 0; i < 6; i++)
					{
						buttonBehaviour(touch, buyChoosePic[i], ref buyChoosePressedPic[i], new PressMethod(bannerButtonPress), new NormalMethod(bannerButtonUnpressed), new ChooseClickMethod(buyClick),i);
					}
				}
				break;
			case StartState.fans:
				nextFlag = true;
				// A 0.502 grey gives the next button parts their normal look; the 0.2 grey used in
				// other states shows them as disabled.
				signButtons[1].guiTexture.color = new Color(0.502f,0.502f,0.502f,0.502f);
				nextButtonSign.guiTexture.color = new Color(0.502f,0.502f,0.502f,0.502f);
				nextButtonWord.guiTexture.color = new Color(0.502f,0.502f,0.502f,0.502f);
				if(Input.touchCount > 0)
				{
					
					Touch touch = Input.touches[0];
					base_common_android(touch);
					
				}				break;
			case StartState.team:
				nextFlag = true;
				signButtons[1].guiTexture.color = new Color(0.502f,0.502f,0.502f,0.502f);
				nextButtonSign.guiTexture.color = new Color(0.502f,0.502f,0.502f,0.502f);
				nextButtonWord.guiTexture.color = new Color(0.502f,0.502f,0.502f,0.502f);
				
				if(Input.touchCount > 0)
				{
					Touch touch = Input.touches[0];
					base_common_android(touch);
					for(int i = 0; i < BUTTON_BANNER_UPGRADE_COUNT; i++)
					{
						buttonBehaviour(touch, bannerUpgradeButtons[i], ref bannerUpgradeButtonPressed[i], new PressMethod(bannerUpgradePress), new NormalMethod(bannerUpgradeUnpressed), new ChooseClickMethod(bannerUpgradeClick), i);
					}
					
				}
				
				break;
			case StartState.practise:
				bool flag = false;
				// 31 - ballType differs from 31 only when ballType is not 0, so next is enabled
				// exactly when ballType is nonzero.
				if(31-GameData.ballType != 31)
				{
					flag = true;
				}
				if(!flag)
				{//锁定的情况下不可以任意点击
					nextFlag = false;
					signButtons[1].guiTexture.color = new Color(0.2f,0.2f,0.2f,0.502f);
					nextButtonSign.guiTexture.color = new Color(0.2f,0.2f,0.2f,0.502f);
					nextButtonWord.guiTexture.color = new Color(0.2f,0.2f,0.2f,0.502f);
				}
				else
				{
					nextFlag = true;
					signButtons[1].guiTexture.color = new Color(0.502f,0.502f,0.502f,0.502f);
					nextButtonSign.guiTexture.color = new Color(0.502f,0.502f,0.502f,0.502f);
					nextButtonWord.guiTexture.color = new Color(0.502f,0.502f,0.502f,0.502f);
				}
				if(Input.touchCount > 0)
				{	
					Touch touch = Input.touches[0];
					base_common_android(touch);
					
				}
				break;
			case StartState.boosts:
				// makeList recomputes costCoin and the GameData extras from the filled slots every
				// frame, so the next button greys out as soon as the chosen entries cost more than
				// the coins held.
				makeList();
				if(costCoin > GameData.coin)
				{
					nextFlag = false;
					signButtons[1].guiTexture.color = new Color(0.2f,0.2f,0.2f,0.502f);
					nextButtonSign.guiTexture.color = new Color(0.2f,0.2f,0.2f,0.502f);
					nextButtonWord.guiTexture.color = new Color(0.2f,0.2f,0.2f,0.502f);
				}
				else
				{
					nextFlag = true;
					signButtons[1].guiTexture.color = new Color(0.502f,0.502f,0.502f,0.502f);
					nextButtonSign.guiTexture.color = new Color(0.502f,0.502f,0.502f,0.502f);
					nextButtonWord.guiTexture.color = new Color(0.502f,0.502f,0.502f,0.502f);
				}
				if(Input.touchCount > 0)
				{	
					Touch touch = Input.touches[0];
					base_common_android(touch);
					// Tapping a filled slot removes its entry; chooseFlag decides whether the slot
					// plays its press animation.
					for(int i = 0; i < BUTTON_CHOOSE_LIST_COUNT; i++)
					{
						buttonBehaviour(touch, buttonChooseList[i], ref buttonChooseListPressed[i], new PressListMethod(bannerButtonListPress), new NormalListMethod(bannerButtonListUnpressed), new ChooseClickMethod(chooseUpListClick), i);
					}
					
					// The list row receives drags and taps together: a drag scrolls it, and a
					// release on an entry selects that entry.
					buttonListBehaviour(touch, chooseFather, ref chooseFatherFlag, new PressChooseListMethod1(ChooseListPress1), new PressChooseListMethod2(ChooseListPress2), new NormalChooseListMethod(ChooseListUnpressed), new ChooseClickMethod(chooseListClick),touch.position.x);
					
				}
				break;
			// While an entry flies into its slot, the list still gets touches, but the drag
			// handlers scroll only in the boosts state.
			case StartState.transforming:
				if(Input.touchCount > 0)
				{	
					Touch touch = Input.touches[0];
					base_common_android(touch);
					buttonListBehaviour(touch, chooseFather, ref chooseFatherFlag, new PressChooseListMethod1(ChooseListPress1), new PressChooseListMethod2(ChooseListPress2), new NormalChooseListMethod(ChooseListUnpressed), new ChooseClickMethod(chooseListClick),touch.position.x);
				}
				break;
			}
		}
		// Clicks set fps to 1. This frame raises it to 2, and the next frame plays the release
		// sound and returns it to 0.
		if (fps >= 1)
		{
			if (fps < 2)
			{
				fps++;
			}
			else
			{
				ct_audio.playSound(
					STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED
				);
				fps = 0;
			}
			
		}
	}
	
	private void base_common_unity(int tmpPhase)
	{
	}
	
	/// <summary>
	/// Handles the back, next and shop banner buttons that most screens share. Next is skipped
	/// entirely while nextFlag is false, so a greyed next button cannot be pressed.
	/// </summary>
	private void base_common_android(Touch touch)
	{
		buttonBehaviour(touch, signButtons[0], ref signButtonPressed[0], new PressMethod(bannerButtonPress), new NormalMethod(bannerButtonUnpressed), new ClickMethod(signButtonsClick1));
		if(nextFlag)
		{
			buttonBehaviour(touch, signButtons[1], ref signButtonPressed[1], new PressMethod(bannerNextPress), new NormalMethod(bannerNextUnpressed), new ClickMethod(signButtonsClick2));
		}
		buttonBehaviour(touch, signButtons[2], ref signButtonPressed[2], new PressMethod(bannerButtonPress), new NormalMethod(bannerButtonUnpressed), new ClickMethod(signButtonsClick3));
	}
	
	/// <summary>
	/// Finds the first page of the current tab whose x lies between -0.6115 and 0.3915 and
	/// highlights its dot; if no page qualifies, page 0's dot is used. Five-page tabs use all five
	/// dots, while the two-page tips tab uses only dots 1 and 3.
	/// </summary>
	private void displayHelp()
	{
		int n = 0;
		for(int i = 0; i < helpLen; i++)
		{
			if(helpList[i + addHelp].transform.position.x <= (0.5f-0.1085f))
			{
				if(helpList[i + addHelp].transform.position.x >= (-0.5f-0.1115f)
				   )
				{
					n = i;
					break;
				}
			}
		}
		if(helpLen == 5)
		{
			for(int i = 0; i < helpLen; i++)
			{
				redSign[i].active = true;
				if(i == n)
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
			if(n == 0)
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
	
	/// <summary>
	/// Invoked after a page turn so the pager can react again. Clearing helpFlag means the next
	/// turn needs a fresh Began touch.
	/// </summary>
	private void setHelpClickFlag()
	{
		helpClickFlag = true;
		helpFlag = false;
	}
	/// <summary>
	/// Turns one page when the finger moved more than 8 * ScreenScale.x since the last step: a
	/// rightward move shows the previous page, a leftward move the next. At either end, the edge
	/// page plays its end bounce instead. The pager is then disabled for 0.10 s after a turn or
	/// 0.15 s after a bounce.
	/// </summary>
	private void makeHelpDistance(float NewX, float oldX)
	{
		if(NewX - oldX > (8 * GlobalDefine.ScreenScale.x))
		{
			if(currentHelpIndex != 0)
			{
				helpList[currentHelpIndex + addHelp].animation.Play("disappear1");
				helpList[currentHelpIndex - 1 + addHelp].animation.Play("appear1");
				currentHelpIndex--;
				helpClickFlag = false;
				Invoke("setHelpClickFlag", 0.10f);
			}
			else
			{
				helpList[0 + addHelp].animation.Stop();
				helpList[0 + addHelp].animation.Play("end");
				helpClickFlag = false;
				Invoke("setHelpClickFlag", 0.15f);
			}
			
		}
		if(oldX - NewX > (8 * GlobalDefine.ScreenScale.x))
		{
			if(currentHelpIndex != helpLen-1)
			{
				
				helpList[currentHelpIndex + addHelp].animation.Play("disappear");
				helpList[currentHelpIndex + 1 + addHelp].animation.Play("appear");
				currentHelpIndex++;
				helpClickFlag = false;
				Invoke("setHelpClickFlag", 0.10f);
			}
			else
			{
				helpList[helpLen-1 + addHelp].animation.Stop();
				helpList[helpLen-1 + addHelp].animation.Play("end1");
				helpClickFlag = false;
				Invoke("setHelpClickFlag", 0.15f);
			}
			
		}
	}
	
	/// <summary>
	/// Activates each entry and cost label whose x lies strictly between DISPLAY_LEFT and
	/// DISPLAY_RIGHT and deactivates the rest. For entries it also records the result in
	/// isListChoose, so hidden entries cannot be tapped.
	/// </summary>
	private void displayList()
	{
		for(int i = 0;i < listCount;i++)
		{
			if(buttonList[i].transform.position.x > DISPLAY_LEFT && buttonList[i].transform.position.x < DISPLAY_RIGHT)
			{
				buttonList[i].SetActiveRecursively(true);
				isListChoose[i] = true;
			}
			else
			{
				isListChoose[i] = false;
				buttonList[i].SetActiveRecursively(false);
			}
			if(costList[i].transform.position.x > DISPLAY_LEFT && costList[i].transform.position.x < DISPLAY_RIGHT)
			{
				costList[i].gameObject.SetActiveRecursively(true);
			}
			else
			{
				costList[i].gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	/// <summary>
	/// Scrolls the whole list by 0.07 for each drag step longer than 8 * ScreenScale.x pixels,
	/// clamped to the limits. For a rightward drag, a first entry at -0.1 moves to -0.03. On the
	/// next step, -0.03 + 0.07 would pass LIMIT_LEFT, so the list moves by 0.04115 to exactly
	/// 0.01115, and further steps move it by 0.
	/// </summary>
	private void makeDistance(float NewX, float oldX)
	{
		if(NewX - oldX > (8 * GlobalDefine.ScreenScale.x))
		{
			float distance = 0.07f;
			if(buttonList[0].transform.position.x + distance < LIMIT_LEFT)
			{
				for(int i = 0; i < listCount; i++)
				{
					buttonList[i].transform.position = new Vector3(buttonList[i].transform.position.x + distance, buttonList[i].transform.position.y, buttonList[i].transform.position.z);
					costList[i].transform.position = new Vector3(costList[i].transform.position.x + distance, costList[i].transform.position.y, costList[i].transform.position.z);
				}
			}
			else if(buttonList[0].transform.position.x <= LIMIT_LEFT)
			{
				distance = LIMIT_LEFT - buttonList[0].transform.position.x;
				for(int i = 0; i < listCount; i++)
				{
					buttonList[i].transform.position = new Vector3(buttonList[i].transform.position.x + distance, buttonList[i].transform.position.y, buttonList[i].transform.position.z);
					costList[i].transform.position = new Vector3(costList[i].transform.position.x + distance, costList[i].transform.position.y, costList[i].transform.position.z);
				}
			}
			
		}
		// The leftward case mirrors this on the last entry and LIMIT_RIGHT.
		if(oldX - NewX > (8 * GlobalDefine.ScreenScale.x))
		{
			float distance = 0.07f;
			if(buttonList[listShopping.LIST_COUNT-1].transform.position.x - distance > LIMIT_RIGHT)
			{
				for(int i = 0; i < listCount; i++)
				{
					buttonList[i].transform.position = new Vector3(buttonList[i].transform.position.x - distance, buttonList[i].transform.position.y, buttonList[i].transform.position.z);
					costList[i].transform.position = new Vector3(costList[i].transform.position.x - distance, costList[i].transform.position.y, costList[i].transform.position.z);
				}
			}
			else if(buttonList[listShopping.LIST_COUNT-1].transform.position.x >= LIMIT_RIGHT)
			{
				distance = buttonList[listShopping.LIST_COUNT-1].transform.position.x - LIMIT_RIGHT;
				for(int i = 0; i < listCount; i++)
				{
					buttonList[i].transform.position = new Vector3(buttonList[i].transform.position.x - distance, buttonList[i].transform.position.y, buttonList[i].transform.position.z);	
					costList[i].transform.position = new Vector3(costList[i].transform.position.x - distance, costList[i].transform.position.y, costList[i].transform.position.z);	
				}
			}
			
		}
	}
	/// <summary>
	/// Records the x where a help drag starts.
	/// </summary>
	private bool ChooseHelpPress1(GameObject button, float OldX)
	{
		helpOldX = OldX;
		return true;
	}

	/// <summary>
	/// Records the drag start for the list, but only in the boosts state.
	/// </summary>
	private bool ChooseListPress1(GameObject button, float OldX)
	{
		if(state == StartState.boosts)
		{
			oldX = OldX;
		}
		return true;
	}
	/// <summary>
	/// Each move step turns at most one page, then measures the next step from the new x.
	/// </summary>
	private bool ChooseHelpPress2(GameObject button, float NewX)
	{
		makeHelpDistance(NewX, helpOldX);
		helpOldX = NewX;
		return true;
	}
	
	/// <summary>
	/// Applies one scroll step per move, then refreshes visibility because entries may have crossed
	/// the display bounds.
	/// </summary>
	private bool ChooseListPress2(GameObject button, float NewX)
	{
		if(state == StartState.boosts)
		{
			makeDistance(NewX, oldX);
			oldX = NewX;
			displayList();
		}

		return true;
	}
	/// <summary>
	/// Called when the touch leaves the list row while pressed; it applies one last scroll step
	/// from the final x.
	/// </summary>
	private bool ChooseListUnpressed(GameObject button, float NewX)
	{
		if(state == StartState.boosts)
		{
			makeDistance(NewX, oldX);
			oldX = NewX;
			displayList();
		}
		return true;
	}

	private bool ChooseHelpUnpressed(GameObject button, float NewX)
	{
		makeHelpDistance(NewX, helpOldX);
		helpOldX = NewX;
		return true;
	}
	
	/// <summary>
	/// For practise buttons at or beyond GameData.unLockCount, shows the pressed lock texture and
	/// plays the press sound; unlocked buttons are left unchanged.
	/// </summary>
	private bool bannerPitchPress(GameObject button, int index)
	{
		if(state == StartState.practise)
		{
			
			if(index >= GameData.unLockCount)
			{
				button.guiTexture.texture = lockButtonsTexture[1];
				ct_audio.playSound(
					STATE_AUDIO_NAME.GUI_BUTTON_PRESSED
				);
			}
		}
		
		return true;
	}
	
	private bool bannerPitchSelectPress(GameObject button, int index)
	{
		return true;
	}
	
	/// <summary>
	/// Restores the normal lock texture on locked buttons when the touch leaves them.
	/// </summary>
	private bool bannerPitchUnpressed(GameObject button, int index)
	{
		if(state == StartState.practise)
		{
			
			if(index >= GameData.unLockCount)
			{
				button.guiTexture.texture = lockButtonsTexture[0];
				ct_audio.playSound(
					STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED
				);
			}
		}
		return true;
	}
	
	private bool bannerPitchSelectUnpressed(GameObject button, int index)
	{
		return true;
	}
	
	/// <summary>
	/// Animates only slots that hold an entry, and skips the animation while that same press
	/// animation is already playing.
	/// </summary>
	private bool bannerButtonListPress(GameObject button, int index)
	{
		if(chooseFlag[index] == true)
		{
			if(!button.animation.IsPlaying("button_banner_pressed"))
			{
				button.animation.Play("button_banner_pressed");
				ct_audio.playSound(
					STATE_AUDIO_NAME.GUI_BUTTON_PRESSED
				);
				return true;
			}
			else 
			{
				return false;
			}
		}
		return true;
	}
	
	private bool bannerButtonListUnpressed(GameObject button, int index)
	{
		if(chooseFlag[index] == true)
		{
			if(!button.animation.IsPlaying("button_banner_unpressed"))
			{
				ct_audio.playSound(
					STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED
				);
				button.animation.Play("button_banner_unpressed");
				return true;
			}
			else
			{
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Starts the press animation only when no animation is playing on the button, so repeated
	/// enter events do not restart it.
	/// </summary>
	private bool bannerButtonPress(GameObject button)
	{
		if(!button.animation.isPlaying)
		{
			button.animation.Play("button_banner_pressed");
			ct_audio.playSound(
				STATE_AUDIO_NAME.GUI_BUTTON_PRESSED
			);
			return true;
		}
		else
		{
			return false;
		}
	}
	
	private bool confirmButtonPress(GameObject button)
	{
		if(!button.animation.isPlaying)
		{
			button.animation.Play("retryButtonPress");
			ct_audio.playSound(
				STATE_AUDIO_NAME.GUI_BUTTON_PRESSED
			);
			return true;
		}
		else
		{
			return false;
		}
	}
	
	private bool bannerTabPress(GameObject button)
	{
		return true;
	}
	
	/// <summary>
	/// The next button is made of three objects, and all three animate together.
	/// </summary>
	private bool bannerNextPress(GameObject button)
	{
		if(!button.animation.isPlaying)
		{
			ct_audio.playSound(
				STATE_AUDIO_NAME.GUI_BUTTON_PRESSED
			);
			button.animation.Play("button_banner_pressed");
			nextButtonSign.animation.Play("button_banner_pressed");
			nextButtonWord.animation.Play("button_banner_pressed");
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Upgrade buttons swap textures rather than animate: texture 1 is the pressed look and texture
	/// 0 the normal one.
	/// </summary>
	private bool bannerUpgradePress(GameObject button)
	{
		if(state == StartState.team)
		{
			ct_audio.playSound(
				STATE_AUDIO_NAME.GUI_BUTTON_PRESSED
			);
			button.guiTexture.texture = bannerUpgradeButtonTexture[1];
		}
		return true;
	}
	
	private bool buyPress(GameObject button)
	{
		return true;
	}

	/// <summary>
	/// signButtonsClick3 also calls this directly to play the release feedback on the shop button.
	/// </summary>
	private bool bannerButtonUnpressed(GameObject button)
	{
		ct_audio.playSound(
			STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED
		);
		button.animation.Play("button_banner_unpressed");
		return true;
	}
	
	private bool confirmButtonUnpressed(GameObject button)
	{
		ct_audio.playSound(
			STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED
		);
		button.animation.Play("retryButtonUnpress");
		return true;
	}
	
	private bool bannerNextUnpressed(GameObject button)
	{
		ct_audio.playSound(
			STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED
		);
		button.animation.Play("button_banner_unpressed");
		nextButtonSign.animation.Play("button_banner_unpressed");
		nextButtonWord.animation.Play("button_banner_unpressed");
		return true;
	}
	
	private bool bannerTabUnpressed(GameObject button)
	{
		return true;
	}

	private bool bannerUpgradeUnpressed(GameObject button)
	{
		if(state == StartState.team)
		{
			ct_audio.playSound(
				STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED
			);
			button.guiTexture.texture = bannerUpgradeButtonTexture[0];
		}
		return true;
	}
	
	private bool buyUnpressed(GameObject button)
	{
		return true;
	}
	
	/// <summary>
	/// Switches to the two tips pages, 10 and 11. All hit and pitch pages are hidden and their
	/// animations stopped, then addHelp 10 and helpLen 2 are set before helpListInit, so that it
	/// positions the right pages.
	/// </summary>
	private bool tipsTypeClick()
	{
		state = StartState.tips;
		hitType_tab.guiTexture.texture = TT_hitType_off;
		tipsType_tab.guiTexture.texture = TT_Tips_on;
		pitchType_tab.guiTexture.texture = TT_pitchTypes_off;
		ct_audio.playSound(
			STATE_AUDIO_NAME.GUI_BUTTON_CLICK
		);
		for(int i = 0; i < 5; i++)
		{
			helpList[i].SetActiveRecursively(false);
			helpList[i].animation.Stop();
			helpList[i+5].SetActiveRecursively(false);
			helpList[i+5].animation.Stop();
		}
		
		for(int i = 10; i < 12; i++)
		{
			helpList[i].SetActiveRecursively(true);
		}
		
		addHelp = 10;
		helpLen = 2;
		helpListInit();
		
		return true;
	}
	
	/// <summary>
	/// Shows pages 5 to 9, hides and stops the hit and tips pages, and resets the pager to the
	/// pitch range.
	/// </summary>
	private bool pitchTypeClick()
	{
		state = StartState.pitch;
		hitType_tab.guiTexture.texture = TT_hitType_off;
		tipsType_tab.guiTexture.texture = TT_Tips_off;
		pitchType_tab.guiTexture.texture = TT_pitchTypes_on;
		
		for(int i = 0; i < 5; i++)
		{
			helpList[i].SetActiveRecursively(false);
			helpList[i+5].SetActiveRecursively(true);
		}
		
		for(int i = 10; i < 12; i++)
		{
			helpList[i].SetActiveRecursively(false);
			helpList[i].animation.Stop();
		}
		
		for(int i = 0; i < 5; i++)
		{
			helpList[i].animation.Stop();
		}
		
		addHelp = 5;
		helpLen = 5;
		helpListInit();
		
		ct_audio.playSound(
			STATE_AUDIO_NAME.GUI_BUTTON_CLICK
		);
		return true;
	}
	/// <summary>
	/// Shows pages 0 to 4, hides the pitch and tips pages, stops their animations, and resets the
	/// pager to the hit range.
	/// </summary>
	private bool hitTypeClick()
	{
		state = StartState.hit;
		hitType_tab.guiTexture.texture = TT_hitType_on;
		pitchType_tab.guiTexture.texture = TT_pitchTypes_off;
		tipsType_tab.guiTexture.texture = TT_Tips_off;
		for(int i = 0; i < 5; i++)
		{
			helpList[i].SetActiveRecursively(true);
			helpList[i+5].SetActiveRecursively(false);
		}
		
		for(int i = 10; i < 12; i++)
		{
			helpList[i].SetActiveRecursively(false);
			helpList[i].animation.Stop();
		}
		
		for(int i = 0; i < 5; i++)
		{
			helpList[i+5].animation.Stop();
		}
		
		helpLen = 5;
		addHelp = 0;
		helpListInit();
		
		ct_audio.playSound(
			STATE_AUDIO_NAME.GUI_BUTTON_CLICK
		);

		return true;
	}
	private void helpListHitTtInit()
	{
	}
	private void helpListPitchTtInit()
	{
	}
	/// <summary>
	/// Resets the pager of the current tab: the first page is placed in view at x -0.11, the others
	/// are parked at x -3, the current index becomes 0 and the pager is enabled. addHelp and
	/// helpLen must already name the new tab. In two-page mode dots 0, 2 and 4 are switched off;
	/// displayHelp switches all five back on for five-page tabs.
	/// </summary>
	private void helpListInit()
	{
		redSign[0].guiTexture.texture = tt_yellow;
		if(helpLen == 5)
		{
			for(int i = 1; i < helpLen; i++)
			{
				redSign[i].guiTexture.texture = tt_red;
			}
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
		helpList[0 + addHelp].transform.position = new Vector3(-0.11f, helpList[0 + addHelp].transform.position.y, helpList[0 + addHelp].transform.position.z);
		for(int i = 1; i < helpLen; i++)
		{
			helpList[i + addHelp].transform.position = new Vector3(-3f,helpList[i + addHelp].transform.position.y,helpList[i + addHelp].transform.position.z);
		}
	}
	
	private void difficultyButton()
	{
	}
	/// <summary>
	/// yellowCount stores the three upgrade levels as decimal digits: ones for power, tens for
	/// contact, hundreds for speed. For 213, points 0 to 2, point 5, and points 10 to 11 are shown.
	/// </summary>
	private void yellowPointDisplay()
	{
		int one = GameData.yellowCount%10;
		int ten = (GameData.yellowCount%100)/10;
		int hundred = GameData.yellowCount / 100;
		for(int i = 0; i < 5; i++)
		{
			if(i < one)
			{
				yellowPoints[i].SetActiveRecursively(true);
			}
			else
			{
				yellowPoints[i].SetActiveRecursively(false);
			}
		}
		for(int i = 0; i < 5; i++)
		{
			if(i < ten)
			{
				yellowPoints[i+5].SetActiveRecursively(true);
			}
			else
			{
				yellowPoints[i+5].SetActiveRecursively(false);
			}
		}
		for(int i = 0; i < 5; i++)
		{
			if(i < hundred)
			{
				yellowPoints[i+10].SetActiveRecursively(true);
			}
			else
			{
				yellowPoints[i+10].SetActiveRecursively(false);
			}
		}
		
		// Each button shows its next price from upgradeLevel. Once a level reaches 5, the label
		// shows MAX, it is moved, and the coin icon is hidden.
		if(GameData.getPower() < 5)
		{
			coinNumUpgradeLevel[0].guiText.text = GameData.upgradeLevel[GameData.getPower()].ToString();
		}
		else
		{
			Vector3 v3 = coinNumUpgradeLevel[0].gameObject.transform.position;
			coinNumUpgradeLevel[0].gameObject.transform.position = new Vector3(0.146f,v3.y,v3.z);
			coinNumUpgradeLevel[0].guiText.text = "MAX";
			coinSign[0].active = false;
		}
		if(GameData.getContact() < 5)
		{
			coinNumUpgradeLevel[1].guiText.text = GameData.upgradeLevel[GameData.getContact()].ToString();
		}
		else
		{
			Vector3 v3 = coinNumUpgradeLevel[1].gameObject.transform.position;
			coinNumUpgradeLevel[1].gameObject.transform.position = new Vector3(0.146f,v3.y,v3.z);
			coinNumUpgradeLevel[1].guiText.text = "MAX";
			coinSign[1].active = false;
		}
		if(GameData.getSpeed() < 5)
		{
			coinNumUpgradeLevel[2].guiText.text = GameData.upgradeLevel[GameData.getSpeed()].ToString();
		}
		else
		{
			Vector3 v3 = coinNumUpgradeLevel[2].gameObject.transform.position;
			coinNumUpgradeLevel[2].gameObject.transform.position = new Vector3(0.146f,v3.y,v3.z);
			coinNumUpgradeLevel[2].guiText.text = "MAX";
			coinSign[2].active = false;
		}
	}
	
	/// <summary>
	/// Back button and Escape handler. Team goes to fans; boosts returns to team; the help tabs and
	/// fans show the loading screen, stop the background sound and load scene 0. On the fans path,
	/// scene 6 with yLoadingIndex 0 is loaded instead when internalCheckIsGalaxyY returns true.
	/// Practise loads scene 0 directly, and shop restores the screen saved in oldState. Other
	/// states change nothing, and only the handled ones trigger the delayed release sound.
	/// </summary>
	private bool signButtonsClick1()
	{
		bool Flag = true;
		if(state == StartState.team)
		{
			ground1.SetActiveRecursively(false);
			fansAllBackground.SetActiveRecursively(true);
			fansInit();
			state = StartState.fans;
		}
		else if(state == StartState.hit || state == StartState.pitch || state == StartState.tips)
		{
			state = StartState.loading;
			helpCamera.gameObject.SetActiveRecursively(false);
			loadingGround.SetActiveRecursively(true);
			if( GameData.currentActivity != null && !GameData.isAddFree )
			{
				GameData.currentActivity.Call( "internalHideFeatureView" );
			}
			ct_audio.stopSound(STATE_AUDIO_NAME.BACKGROUND);
			Application.LoadLevel(0);
		}
		else if(state == StartState.practise)
		{
			Application.LoadLevel(0);
		}
		else if(state == StartState.fans)
		{
			state = StartState.loading;
			loadingGround.SetActiveRecursively(true);
			if( GameData.currentActivity != null && !GameData.isAddFree )
			{
				GameData.currentActivity.Call( "internalHideFeatureView" );
			}
			ct_audio.stopSound(STATE_AUDIO_NAME.BACKGROUND);
			if( GameData.currentActivity != null )
			{
				if (GameData.currentActivity.Call<bool>("internalCheckIsGalaxyY"))
				{
					GameData.yLoadingIndex = 0;
					Application.LoadLevel(6);
				}
				else
				{
					Application.LoadLevel(0);
				}
			}
			else
			{
				Application.LoadLevel(0);
			}
		}
		else if(state == StartState.boosts)
		{
			ground2.SetActiveRecursively(false);
			totalInit();
			state = StartState.team;
		}
		else if(state == StartState.shop)
		{
			signButtons[2].guiTexture.color = new Color(0.502f,0.502f,0.502f,0.502f);
			shop.SetActiveRecursively(false);
			// Next is hidden on help screens, so it is brought back only for the other screens.
			if(oldState != StartState.hit && oldState != StartState.pitch && oldState != StartState.tips)
			{
				signButtons[1].active = true;
				nextButtonSign.active = true;
				nextButtonWord.active = true;
			}
			if(oldState == StartState.boosts)
			{
				// Entries not in a slot are redrawn with the dimmed colour, and any half-finished
				// two-tap selection is dropped.
				for(int i = 0; i < listCount; i++)
				{
					if(!listIsChoose[i])
					{
						buttonList[i].guiTexture.color = new Color(0.502f,0.502f,0.502f,0.35f);
					}
				}
				firstTimeIndex = unChooseIndex = -1;
				singleListBackGround.active = true;
				listSign.active = true;
				list.gameObject.SetActiveRecursively(true);
			}
			else if(oldState == StartState.team)
			{
				singleChooseBackround.active = true;
				teamTitle.active = true;
			}
			else if(oldState == StartState.practise)
			{
				selectTitle.active = true;
			}
			else if(oldState == StartState.fans)
			{
				singleFansBackGround.active = true;
				fansSign.active = true;
			}
			else if(oldState == StartState.pitch || oldState == StartState.hit || oldState == StartState.tips)
			{
				hitType_tab.active = true;
				pitchType_tab.active = true;
				tipsType_tab.active = true;
				singleHelpBackGround.active = true;
				helpCamera.gameObject.active = true;
				// Stops the animations of the hit and pitch pages before resetting the pager.
				for(int i = 0; i < 10; i++)
				{
					helpList[i].animation.Stop();
				}
				helpListInit();
			}
			uiCoin.onHide();
			state = oldState;
		}
		else
		{
			Flag = false;
		}
		if(Flag)
		{
			fps = 1;
			signButtons[0].animation.Play("button_banner_unpressed");
		}
		return true;
	}

	/// <summary>
	/// Applies the effect of list entry i to GameData; the entry drawn for entry 0 is applied here.
	/// The values match those in makeList.
	/// </summary>
	private void makeChoose(int i)
	{
		switch(i)
		{
		case 0:GameData.extraRandom = 1;break;
		case 1:GameData.extraContact = 3;break;
		case 2:GameData.extraSpeed = 2;break;
		case 3:GameData.extraQte = 1;break;
		case 4:GameData.extraAddHitChange = 1;break;
		case 5:GameData.extraPower = 3;break;
		case 6:GameData.extraAddScore = 1;break;
		case 7:GameData.doubleMoney = 1;break;
		default:break;
		}
	}
	
	
	/// <summary>
	/// Resets the extras through extraDataInit, then re-applies one extra per filled slot while
	/// summing their costs. When entry 0 is in a slot, randomIndex records which slot holds it.
	/// </summary>
	private void makeList()
	{
		costCoin = 0;
		GameData.extraDataInit();
		for(int i = 0; i < 3; i++)
		{
			if(chooseFlag[i])
			{
				costCoin += (int)listShopping.listMessage[chooseIndex[i]].cost;
				switch(chooseIndex[i])
				{
				case 0:
					GameData.extraRandom = 1;
					randomIndex = i;
					break;
				case 1:
					GameData.extraContact = 3;
					break;
				case 2:
					GameData.extraSpeed = 2;
					break;
				case 3:
					GameData.extraQte = 1;
					break;
				case 4:
					GameData.extraAddHitChange = 1;
					break;
				case 5:
					GameData.extraPower = 3;
					break;
				case 6:
					GameData.extraAddScore = 1;
					break;
				case 7:
					GameData.doubleMoney = 1;
					break;
				default:
					break;
				}
			}
		}
	}

	#region next
	/// <summary>
	/// Next button handler. Boosts charges the slots and loads the match scene, team opens boosts,
	/// practise loads scene 4, and fans goes to team. Only handled states replay the next button's
	/// release animation and the delayed sound.
	/// </summary>
	private bool signButtonsClick2()
	{
		bool Flag = true;
		if(state == StartState.boosts)
		{
			makeList();
			// Coins are charged and saved at once, before the scene changes.
			GameData.coin -= costCoin;
			PreviewLabs.PlayerPrefs1.SetFloat("coin", GameData.coin);
			PreviewLabs.PlayerPrefs1.Flush();
			if(GameData.extraRandom == 1)
			{
				// num counts the filled slots minus the one holding entry 0, so numArr gets one
				// place for each entry from 1 upward that is not already chosen. With eight
				// entries and slots holding 0, 3 and 5, num is 2 and numArr holds 1, 2, 4, 6 and
				// 7.
				int num = 0;
				for(int i = 0; i < 3; i++)
				{
					if(chooseFlag[i])
					{
						num++;
					}
				}
				num--;
				int [] numArr = new int[listShopping.LIST_COUNT - 1 - num];
				int index = 0;
				for(int i = 1; i < listShopping.LIST_COUNT; i++)
				{
					bool flag = true;
					for(int j = 0; j < 3; j++)
					{
						if(chooseFlag[j] && chooseIndex[j] != 0 && i == chooseIndex[j])
						{
							flag = false;
						}
					}
					if(flag)
					{
						numArr[index] = i;
						index++;
					}
				}
				
				// Random.Range on ints excludes the upper bound, so t picks one of numArr's
				// places.
				int t = Random.Range(0,listShopping.LIST_COUNT-1-num);
				makeChoose(numArr[t]);
				buttonChooseList[randomIndex].guiTexture.texture = listTexture[listShopping.listMessage[numArr[t]].textureIndex];
				
				buttonChooseList[randomIndex].animation.Stop();
				buttonChooseList[randomIndex].animation.Play("button_random");
				buttonChooseList[randomIndex].animation.wrapMode = WrapMode.Once;
				
				signButtons[1].guiTexture.color = new Color(0.2f,0.2f,0.2f,0.502f);

				nextButtonSign.guiTexture.color = new Color(0.2f,0.2f,0.2f,0.502f);
				nextButtonWord.guiTexture.color = new Color(0.2f,0.2f,0.2f,0.502f);
				
				// Input stops, and the scene load waits 1.2 s while the slot plays button_random.
				state = StartState.loading;
				Invoke("loadGaming", 1.20f);
			}
			else
			{
				loadGaming();
			}
			// In both branches the state becomes end at once, so Update stops reading input;
			// loadGaming later sets it to loading.
			state = StartState.end;
		}
		else if(state == StartState.team)
		{
			// The first entry into boosts builds the list; later entries reuse it and only re-dim
			// entries that are not in a slot.
			if(firstListInitFlag == true)
			{
				listInit();
				firstListInitFlag = false;
			}
			ground1.SetActiveRecursively(false);
			ground2.SetActiveRecursively(true);
			for(int i = 0; i < listCount; i++)
			{
				if(!listIsChoose[i])
				{
					buttonList[i].guiTexture.color = new Color (0.502f,0.502f,0.502f,0.35f);
				}
			}
			firstTimeIndex = unChooseIndex = -1;
			shopDestribe.guiText.text = string.Empty;
			state = StartState.boosts;
		}
		else if(state == StartState.practise)
		{
			loadingGround.SetActiveRecursively(true);
			Application.LoadLevel(4);
		}
		else if(state == StartState.fans)
		{
			fansAllBackground.SetActiveRecursively(false);
			totalInit();
			state = StartState.team;
		}
		else
		{
			Flag = false;
		}
		
		if(Flag)
		{
			fps = 1;
			signButtons[1].animation.Play("button_banner_unpressed");
			nextButtonSign.animation.Play("button_banner_unpressed");
			nextButtonWord.animation.Play("button_banner_unpressed");
		}
		return true;
	}

	/// <summary>
	/// Shows the loading screen, hides the list camera and stops the background sound, then loads
	/// scene 2. When internalCheckIsGalaxyY is true, it instead destroys guiGround and all_confirm
	/// and loads scene 6 with yLoadingIndex 2.
	/// </summary>
	private void loadGaming()
	{
		state = StartState.loading;
		loadingGround.SetActiveRecursively(true);
		list.gameObject.SetActiveRecursively(false);
		ct_audio.stopSound(STATE_AUDIO_NAME.BACKGROUND);
		if( GameData.currentActivity != null && !GameData.isAddFree )
		{
			GameData.currentActivity.Call( "internalHideFeatureView" );
		}
		if( GameData.currentActivity != null )
		{
			if (GameData.currentActivity.Call<bool>("internalCheckIsGalaxyY"))
			{
				Destroy(guiGround);
				Destroy(all_confirm);
				GameData.yLoadingIndex = 2;
				Application.LoadLevel(6);
			}
			else
			{
				Application.LoadLevel(2);
			}
		}
		else
		{
			Application.LoadLevel(2);
		}
	}
	#endregion
	#region shopClick
	/// <summary>
	/// Opens the shop from boosts, team, practise, fans or a help tab: oldState remembers the
	/// screen, that screen's parts are hidden, next is hidden and the shop is shown. Other states
	/// leave everything as it is.
	/// </summary>
	private bool signButtonsClick3()
	{
		bool Flag = true;
		oldState = state;
		if(state == StartState.boosts)
		{
			singleListBackGround.active = false;
			listSign.active = false;
			list.gameObject.SetActiveRecursively(false);
		}
		else if(state == StartState.team)
		{
			singleChooseBackround.active = false;
			teamTitle.active = false;
		} else if(state == StartState.practise)
		{
			selectTitle.active = false;
		}
		else if(state == StartState.fans)
		{
			singleFansBackGround.active = false;
			fansSign.active = false;
		}
		else if(state == StartState.hit || state == StartState.pitch || state == StartState.tips)
		{
			singleHelpBackGround.active = false;
			hitType_tab.active = false;
			pitchType_tab.active = false;
			tipsType_tab.active = false;
			helpCamera.gameObject.active = false;
		}
		else
		{
			Flag = false;
		}
		if(Flag)
		{
			signButtons[1].active = false;
			nextButtonSign.active = false;
			nextButtonWord.active = false;
			shop.SetActiveRecursively(true);
			uiCoin.onShow();
			state = StartState.shop;
			fps = 1;
			bannerButtonUnpressed(signButtons[2]);
		}
		return true;
	}
	
	/// <summary>
	/// Empties a filled slot. Its cost comes off the costSum text (150 with a 50 slot becomes 100),
	/// the entry is dimmed and freed in listIsChoose, and unChooseIndex remembers it.
	/// </summary>
	private bool chooseUpListClick(int index)
	{
		if(chooseFlag[index] == true)
		{
			buttonChooseList[index].guiTexture.texture = null;
			buttonChooseList[index].SetActiveRecursively(false);
			chooseFlag[index] = false;
			float originalCoin = float.Parse(costSum.text);
			costSum.text = ((originalCoin - chooseCost[index])).ToString();
			ct_audio.playSound(
				STATE_AUDIO_NAME.GUI_BUTTON_CLICK
			);
			buttonList[chooseIndex[index]].guiTexture.color = new Color(0.502f,0.502f,0.502f,0.35f);
			
			listIsChoose[chooseIndex[index]] = false;
			unChooseIndex = chooseIndex[index];
		}
		return true;
	}
	private bool chooseHelpClick(int index)
	{
		return true;
	}
	
	/// <summary>
	/// Runs once the fly-in ends. It fills the first free slot, which is the slot chooseListClick
	/// targeted because both take slots in order, moves the flying image's texture into it, and
	/// returns to boosts.
	/// </summary>
	private void transformHandle()
	{
		state = StartState.boosts;
		for(int i = 0; i < 3; i++)
		{
			if(!chooseFlag[i])
			{
				chooseFlag[i] = true;
				buttonChooseList[i].guiTexture.texture = obj_transform.guiTexture.texture;
				obj_transform.guiTexture.texture = null;
				obj_transform.active = false;
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Two-tap selection. A tap on a chosen entry only shows its description. The first tap on an
	/// unchosen entry highlights it, a tap on another entry moves the highlight, and a second tap
	/// on the same entry sends it to the first free slot.
	/// </summary>
	private bool chooseListClick(int index)
	{
		if(listIsChoose[index])
		{
			shopDestribe.guiText.text = listShopping.listMessage[index].destribe;
		}
		else
		{
			// Tapping the entry just removed from a slot restarts its two-tap sequence.
			if(index == unChooseIndex)
			{
				if(index == firstTimeIndex)
				{
					firstTimeIndex = -1;
				}
				unChooseIndex = -1;
			}
			if(!listIsChoose[index])
			{//判断如果不是三个不是已经占有的位置
				
				unChooseIndex = -1;
				
				if(firstTimeIndex != -1)//不是第一次点击
				{
					if(index != firstTimeIndex)//是和上次点击的元素是不是一样
					{
						if(!listIsChoose[firstTimeIndex])
						{
							buttonList[firstTimeIndex].guiTexture.color = new Color(0.502f,0.502f,0.502f,0.35f);
						}
						shopDestribe.guiText.text = listShopping.listMessage[index].destribe;
						
						firstTimeIndex = index;
						ct_audio.playSound(
							STATE_AUDIO_NAME.GUI_BUTTON_CLICK
						);
						buttonList[index].animation.Stop();
						buttonList[index].animation.Play("listPress");
						buttonList[index].animation.wrapMode = WrapMode.Once;
					}//不一样就换成这个元素
					else
					{	//一样就是单元格移动距离。
						// Second tap on the highlighted entry: it goes to the first free slot, its
						// cost is added, and an AnimationClip moves a copy of its image there.
						for(int i = 0; i < 3; i++)
						{
							if(!chooseFlag[i])
							{
								buttonChooseList[i].SetActiveRecursively(true);
								shopDestribe.guiText.text = listShopping.listMessage[index].destribe;
								float originalCoin = float.Parse(costSum.text);
								costSum.text = ((originalCoin + listShopping.listMessage[index].cost)).ToString();
								chooseCost[i] = listShopping.listMessage[index].cost;
								ct_audio.playSound(
									STATE_AUDIO_NAME.GUI_BUTTON_CLICK
								);
								
								chooseIndex[i] = index;
								buttonList[index].guiTexture.color = new Color(0.15f,0.15f,0.15f,0.502f);

								listIsChoose[index] = true;
								AnimationClip animation = new AnimationClip();
								AnimationCurve x = null;
								AnimationCurve y = null;
								AnimationCurve z = new AnimationCurve(new Keyframe(0, buttonList[index].transform.position.z));
								x = new AnimationCurve();
								y = new AnimationCurve();

								Vector3 originalPosition = buttonList[index].transform.position;
								// Keyframes are evenly spaced in time and space. With
								// transformTime 0.2 and len 5, the keys fall at 0.04, 0.08, 0.12,
								// 0.16 and 0.2 s, each a further fifth of the way.
								for(int j = 1; j <= len; j++)
								{
									x.AddKey(new Keyframe(transformTime / len * j, (listPosition[i].x - originalPosition.x) / len * j + originalPosition.x));
									y.AddKey(new Keyframe(transformTime / len * j, (listPosition[i].y - originalPosition.y) / len * j + originalPosition.y));
								}

								animation.ClearCurves();
								animation.SetCurve("", typeof(Transform), "localPosition.x", x);
								animation.SetCurve("", typeof(Transform), "localPosition.y", y);
								animation.SetCurve("", typeof(Transform), "localPosition.z", z);
								obj_transform.active = true;
								obj_transform.guiTexture.texture = listTexture[listShopping.listMessage[index].textureIndex];
								obj_transform.animation.AddClip(animation, "transform");
								obj_transform.animation.Play("transform");

								state = StartState.transforming;
								// The slot is marked filled only after the clip has played, plus
								// 0.05 s.
								Invoke("transformHandle", transformTime + BUTTON_MOVE_IN_STEP);
								
								
								break;
							}
						}
						// When all slots are full, the tap only shows the description.
						bool flag = true;
						for(int i = 0; i < 3; i++)
						{
							if(!chooseFlag[i])
							{
								flag = false;
							}
						}
						if(flag)
						{
							shopDestribe.guiText.text = listShopping.listMessage[index].destribe;
						}
					}
				}
				else
				{
					firstTimeIndex = index;
					shopDestribe.guiText.text = listShopping.listMessage[index].destribe;
					ct_audio.playSound(
						STATE_AUDIO_NAME.GUI_BUTTON_CLICK
					);
					buttonList[index].animation.Stop();
					buttonList[index].animation.Play("listPress");
					buttonList[index].animation.wrapMode = WrapMode.Once;
				}
			}
		}
		return true;
	}
	private bool lockClick(int index)
	{
		return true;
	}
	
	/// <summary>
	/// Buys one level of upgrade i if it is below 5 and affordable; otherwise it opens the
	/// not-enough-coins dialog. It then saves the coins and yellowCount, redraws the points and
	/// prices, and restores the button texture.
	/// </summary>
	private bool bannerUpgradeClick(int i)
	{
		int level = 0;
		if(i == 0)
		{
			level = GameData.getPower();
		}
		if(i == 1)
		{
			level = GameData.getContact();
		}
		if(i == 2)
		{
			level = GameData.getSpeed();
		}
		if(level < 5)
		{
			if(GameData.upgradeLevel[level] <= GameData.coin)
			{
				// 10^i adds one to the digit of yellowCount that belongs to this upgrade, so
				// contact (i = 1) turns 213 into 223.
				GameData.yellowCount += (int)Mathf.Pow(10,i);
				GameData.coin -= GameData.upgradeLevel[level];
				// At level 4 this purchase reaches 5, so the label shows MAX instead of a next
				// price.
				if(level < 4)
				{
					coinNumUpgradeLevel[i].guiText.text = GameData.upgradeLevel[level+1].ToString();
				}
				else
				{
					Vector3 v3 = coinNumUpgradeLevel[i].gameObject.transform.position;
					coinNumUpgradeLevel[i].gameObject.transform.position = new Vector3(0.146f,v3.y,v3.z);
					coinNumUpgradeLevel[i].guiText.text = "MAX";
					coinSign[i].active = false;
				}
				coinNum.text = GameData.coin.ToString();
			}
			else
			{
				// Not enough coins: the yes/no dialog opens, and Update routes touches to it
				// through the toShop state.
				all_confirm.SetActiveRecursively(true);
				signGui.guiText.text = signString;
				confirmButton[0].transform.localScale = Vector3.zero;
				confirmButton[1].transform.localScale = Vector3.zero;
				grayBackGround.active = true;
				state = StartState.toShop;
			}
		}
		// Saving and redrawing run even when nothing was bought.
		GameData.setCoin();
		PreviewLabs.PlayerPrefs1.SetFloat("yellowPointsDisplay", GameData.yellowCount);
		PreviewLabs.PlayerPrefs1.Flush();
		yellowPointDisplay();
		bannerUpgradeButtons[i].guiTexture.texture = bannerUpgradeButtonTexture[0];
		ct_audio.playSound(
			STATE_AUDIO_NAME.GUI_BUTTON_CLICK
		);
		return true;
	}
	
	/// <summary>
	/// Acts only while UICoin.isCanBilling is true: it shows the pressed buy texture and flags the
	/// product in uiCoin.isClick for uiCoin to handle.
	/// </summary>
	private bool buyClick(int i)
	{
		if(UICoin.isCanBilling)
		{
			buyChoose[i].guiTexture.texture = buy[1];
			uiCoin.isClick[i] = true;
			ct_audio.playSound(
				STATE_AUDIO_NAME.GUI_BUTTON_CLICK
			);
			if( GameData.currentActivity != null && !GameData.isAddFree )
			{
				GameData.currentActivity.Call( "internalHideFeatureView" );
			}
		}
		return true;
	}
	
	/// <summary>
	/// Closes the dialog and returns to the team screen.
	/// </summary>
	private bool confirmNoClick()
	{
		state = StartState.team;
		grayBackGround.active = false;
		all_confirm.SetActiveRecursively(false);
		ct_audio.playSound(
			STATE_AUDIO_NAME.GUI_BUTTON_CLICK
		);
		return true;
	}
	/// <summary>
	/// Opens the shop from the dialog with oldState set to team, so closing the shop returns to the
	/// team screen.
	/// </summary>
	private bool confirmYesClick()
	{
		oldState = StartState.team;
		signButtons[1].active = false;
		nextButtonSign.active = false;
		nextButtonWord.active = false;
		state = StartState.shop;
		grayBackGround.active = false;
		singleChooseBackround.active = false;
		teamTitle.active = false;
		all_confirm.SetActiveRecursively(false);
		shop.SetActiveRecursively(true);
		ct_audio.playSound(
			STATE_AUDIO_NAME.GUI_BUTTON_CLICK
		);
		uiCoin.onShow();
		return true;
	}
	
	/// <summary>
	/// Re-enables the shop buttons, hides the confirm panel and requests the feature view again. It
	/// then resets every buy button to its normal texture and scales each buy button and picture to
	/// zero.
	/// </summary>
	public bool shopConfirmClick()
	{
		uiCoin.setButtonsEnable(true);
		shopAllConfirm.SetActiveRecursively(false);
		if( GameData.currentActivity != null && !GameData.isAddFree )
		{
			GameData.currentActivity.Call( "internalShowFeatureView" );
		}
		ct_audio.playSound(
			STATE_AUDIO_NAME.GUI_BUTTON_CLICK
		);
		for(int i = 0; i < 6; i++)
		{
			buyChoose[i].guiTexture.texture = buy[0];
			buyChoose[i].transform.localScale = Vector3.zero;
			buyChoosePic[i].transform.localScale = Vector3.zero;
		}
		return true;
	}
	#endregion
	#region common方法
	/// <summary>
	/// Turns touch phases into button events. Entering the button, on Began or by Moving onto it,
	/// presses it once; Ended or Canceled inside while pressed clicks it; leaving while pressed
	/// runs normal and releases without a click. The caller's flag, passed by ref, keeps each
	/// button's state between frames.
	/// </summary>
	private void buttonBehaviour(Touch touch, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ClickMethod click)
	{
		if(inArea(touch, button)) 
		{
			switch (touch.phase)
			{
			case (TouchPhase.Began):
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button);
				}
				break;
			case (TouchPhase.Moved):
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button);
				}
				break;
			case (TouchPhase.Ended):
				if(pressedFlag)
				{
					pressedFlag = false;
					click();
				}
				break;
			case (TouchPhase.Canceled):
				if(pressedFlag)
				{
					pressedFlag = false;
					click();
				}
				break;
			default:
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
	/// Same flow, passing the button's index to the click.
	/// </summary>
	private void buttonBehaviour(Touch touch, GameObject button, ref bool pressedFlag, PressMethod press, NormalMethod normal, ChooseClickMethod click, int index)
	{
		if(inArea(touch, button)) 
		{
			switch (touch.phase)
			{
			case (TouchPhase.Began):
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button);
				}
				break;
			case (TouchPhase.Moved):
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button);
				}
				break;
			case (TouchPhase.Ended):
				if(pressedFlag)
				{
					pressedFlag = false;
					click(index);
				}
				break;
			case (TouchPhase.Canceled):
				if(pressedFlag)
				{
					pressedFlag = false;
					click(index);
				}
				break;
			default:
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
	/// Variant whose press and release callbacks also get the index.
	/// </summary>
	private void buttonBehaviour(Touch touch, GameObject button, ref bool pressedFlag, PressListMethod press, NormalListMethod normal, ChooseClickMethod click, int index)
	{
		if(inArea(touch, button)) 
		{
			switch (touch.phase)
			{
			case (TouchPhase.Began):
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button, index);
				}
				break;
			case (TouchPhase.Moved):
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button, index);
				}
				break;
			case (TouchPhase.Ended):
				if(pressedFlag)
				{
					pressedFlag = false;
					click(index);
				}
				break;
			case (TouchPhase.Canceled):
				if(pressedFlag)
				{
					pressedFlag = false;
					click(index);
				}
				break;
			default:
				break;
			}
		}
		else
		{
			if(pressedFlag)
			{
				pressedFlag = false;
				normal(button, index);
			}
		}
	}

	/// <summary>
	/// Same flow for practise buttons, with indexed press and release callbacks.
	/// </summary>
	private void buttonBehaviourPitch(Touch touch, GameObject button, ref bool pressedFlag, PressPitchMethod press, NormalPitchMethod normal, ChooseClickMethod click, int index)
	{
		if(inArea(touch, button)) 
		{
			switch (touch.phase)
			{
			case (TouchPhase.Began):
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button, index);
				}
				break;
			case (TouchPhase.Moved):
				if(!pressedFlag)
				{
					pressedFlag = true;
					press(button, index);
				}
				break;
			case (TouchPhase.Ended):
				if(pressedFlag)
				{
					pressedFlag = false;
					click(index);
				}
				break;
			case (TouchPhase.Canceled):
				if(pressedFlag)
				{
					pressedFlag = false;
					click(index);
				}
				break;
			default:
				break;
			}
		}
		else
		{
			if(pressedFlag)
			{
				pressedFlag = false;
				normal(button, index);
			}
		}
	}
	
	private void buttonListBehaviour(Touch touch, GameObject button, ref bool pressedFlag, PressChooseListMethod1 press1, PressChooseListMethod2 press2, NormalChooseListMethod normal, ChooseClickMethod click, float newX)
	{
		int i = 1;
		bool flag = false;
		// Picks the first visible entry whose widened vertical band holds the touch. Only y is
		// tested here, so it stands for the whole row rather than the touched entry.
		for(int t = 0; t < listCount; t++)
		{
			if(isListChoose[t] && inListArea(touch, buttonList[t]))
			{
				i = t;
				flag = true;
				break;
			}
		}
		if(flag)
		{
			if(inListArea(touch, buttonList[i]))
			{
				switch (touch.phase)
				{
				case (TouchPhase.Began):
					if(!pressedFlag)
					{
						pressedFlag = true;
						press1(buttonList[i], newX);
					}
					break;
				// Unlike the button helpers, a move counts only if the touch began on the row.
				case (TouchPhase.Moved):
					if(pressedFlag)
					{
						pressedFlag = true;
						press2(buttonList[i], newX);
					}
					break;
				case (TouchPhase.Ended):
					if(pressedFlag)
					{
						pressedFlag = false;
						// The release is resolved by inListAreaTrue to the entry actually under
						// the finger; a release between entries clicks nothing.
						if(inListAreaTrue(touch, ref i))
						{
							click(i);
						}
					}
					break;
				case (TouchPhase.Canceled):
					if(pressedFlag)
					{
						pressedFlag = false;
						if(inListAreaTrue(touch, ref i))
						{
							click(i);
						}
					}
					break;
				default:
					break;
				}
			}
			else
			{
				if(pressedFlag)
				{
					pressedFlag = false;
					normal(buttonList[i], newX);
				}
			}
		}
		else
		{
			if(pressedFlag)
			{
				pressedFlag = false;
				normal(buttonList[i], newX);
			}
		}
	}
	
	/// <summary>
	/// Same drag handling for the help pages, using the backgrounds of the current tab. Clicks
	/// report the absolute page index i + addHelp.
	/// </summary>
	private void buttonHelpBehaviour(Touch touch, GameObject button, ref bool pressedFlag, PressChooseListMethod1 press1, PressChooseListMethod2 press2, NormalChooseListMethod normal, ChooseClickMethod click, float newX)
	{
		int i = 1;
		bool flag = false;
		// Only the helpLen backgrounds of the shown tab are tested, from addHelp.
		for(int t = 0; t < helpLen; t++)
		{
			if(inHelpArea(touch, helpBackGround[t + addHelp]))
			{
				i = t;
				flag = true;
				break;
			}
		}
		if(flag)
		{
			if(inHelpArea(touch, helpBackGround[i + addHelp]))
			{
				switch (touch.phase)
				{
				case (TouchPhase.Began):
					if(!pressedFlag)
					{
						pressedFlag = true;
						press1(helpBackGround[i + addHelp], newX);
					}
					break;
				case (TouchPhase.Moved):
					if(pressedFlag)
					{
						pressedFlag = true;
						press2(helpBackGround[i + addHelp], newX);
					}
					break;
				case (TouchPhase.Ended):
					if(pressedFlag)
					{
						pressedFlag = false;
						click(i+addHelp);
					}
					break;
				case (TouchPhase.Canceled):
					if(pressedFlag)
					{
						pressedFlag = false;
						click(i+addHelp);
					}
					break;
				default:
					break;
				}
			}
			else
			{
				if(pressedFlag)
				{
					pressedFlag = false;
					normal(helpBackGround[i + addHelp], newX);
				}
			}
		}
		else
		{
			if(pressedFlag)
			{
				pressedFlag = false;
				normal(helpBackGround[i + addHelp], newX);
			}
		}
	}
	/// <summary>
	/// Vertical test only, widened by a fifth of the screen width above and below the entry's rect.
	/// The touch x is rescaled as in inListAreaTrue but is not tested.
	/// </summary>
	private bool inListArea(Touch touch, GameObject mArea)
	{
		Vector2 touchChange = new Vector2(touch.position.x*1.25f - Screen.width*0.1f, touch.position.y);
		if( (touchChange.y) > (mArea.guiTexture.GetScreenRect().yMin-Screen.width*0.2f)
		   && (touchChange.y) < (mArea.guiTexture.GetScreenRect().yMax+Screen.width*0.2f))
		{
			return true;
		}
		else 
		{
			return false;
		}
	}
	
	private bool inHelpArea(Touch touch, GameObject mArea)
	{
		// Touch x is mapped as x * 0.8 - 0.11 * width before the rect test; on a 480 pixel wide
		// screen, a touch at 300 is tested at 187.2.
		Vector2 touchChange = new Vector2(touch.position.x*MOVE_DURING_MAX_TIME - Screen.width*0.11f, touch.position.y);
		if( (touchChange.y) > (mArea.guiTexture.GetScreenRect().yMin)
		   && (touchChange.y) < (mArea.guiTexture.GetScreenRect().yMax)
		   && touchChange.x > (mArea.guiTexture.GetScreenRect().xMin)
		   && touchChange.x < (mArea.guiTexture.GetScreenRect().xMax))
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}
	
	
	private bool inHelpAreaTrue(Touch touch, ref int index)
	{
		return false;
	}
	
	/// <summary>
	/// Maps touch x as x * 1.25 - 0.1 * width (on a 480 pixel wide screen, 200 becomes 202) and
	/// rejects x outside 5 to 475 times scale. It then returns, through index, the first visible
	/// entry whose rect contains the point.
	/// </summary>
	private bool inListAreaTrue(Touch touch, ref int index)
	{
		Vector2 touchChange = new Vector2(touch.position.x*1.25f - Screen.width*0.1f, touch.position.y);
		bool flag = false;
		
		if(touchChange.x < 5.0f * scale || touchChange.x > 475.0f * scale)
		{
			return false;
		}
		for(int i = 0; i < listCount; i++)
		{
			if(isListChoose[i])
			{
				if(touchChange.x > (buttonList[i].guiTexture.GetScreenRect().xMin) 
				   && touchChange.x < (buttonList[i].guiTexture.GetScreenRect().xMax)
				   && touchChange.y > (buttonList[i].guiTexture.GetScreenRect().yMin)
				   && touchChange.y < (buttonList[i].guiTexture.GetScreenRect().yMax))
				{
					flag = true;
				} 
				else 
				{
					flag = false;
				}

				if(flag)
				{
					index = i;
					break;
				}
			}
		}

		return flag;
	}

	/// <summary>
	/// Plain rect test in screen pixels against the button's GUITexture, with exclusive bounds.
	/// </summary>
	private bool inArea(Touch touch, GameObject mArea)
	{
		if (touch.position.x > (mArea.guiTexture.GetScreenRect().xMin) 
			&& touch.position.x < (mArea.guiTexture.GetScreenRect().xMax)
			&& touch.position.y > (mArea.guiTexture.GetScreenRect().yMin)
			&& touch.position.y < (mArea.guiTexture.GetScreenRect().yMax))
		{
			return true;
		} 
		else 
		{
			return false;
		}
	}
	#endregion
}
