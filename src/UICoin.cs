/*
 * Runs the coin shop's Google Play purchases through the GoogleIAB plugin. Static handlers,
 * subscribed from Awake, record billing support and inventory state in GameData. LateUpdate turns
 * a clicked product slot into a purchase request and hides the shop behind a wait hint. A
 * successful purchase is consumed, and the consume result credits the product's coins and shows
 * success or failure; the static instance lets the static handlers reach this component's UI.
 */
using UnityEngine;
using System.Collections.Generic;

// / <summary>
// / UI coin.
// / </summary>
public class UICoin : MonoBehaviour 
{

	#region P1
	
	private int setCoinFps;
	
	public GameObject waitHintObject;
	public GUIText waitHintDescribe;
	public GameObject confirmButtonBackGround;
	public GameObject confirmButton;
	
	private const int productsCount=6;
	/// <summary>
	/// The three tables are parallel: index i pairs a product ID with its coin reward and shown
	/// price, so product_3 grants 50000 coins listed at 9.99 dollars.
	/// </summary>
	private static int[] gainGoldsCountList=new int[productsCount]{10000,25000,50000,120000,300000,600000};
	private static float[] spendDollarList= new float[productsCount] {1.99f,4.99f,9.99f,19.99f,49.99f,99.99f};
	private static string[] productIDs = new string[productsCount]{"product_1","product_2","product_3","product_4","product_5","product_6"};
	// signed file base64 encoded public key
	public const string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

	public static bool isFreeze=false;
	public static bool isCanBilling=false;
	/// <summary>
	/// Time of the last accepted purchase success; another success within GameData.intervalTime
	/// seconds of it is ignored.
	/// </summary>
	private static float successTime=0f;
	/// <summary>
	/// Set by the purchase success and failure handlers. When it is true, unfreeze shows a result
	/// message and the confirm state; otherwise a success only saves coins quietly.
	/// </summary>
	private static bool purchaseFlag=false;
	
	public const string waitHint_Normal="Updating your coins... \nPlease wait...";
	public const string waitHint_Success="Succeeded !!";
	public const string waitHint_Fail="Failed !!";
	public const string waitHint_Unsupport="Do not support payment!";

	private static UICoin instance;
	
	/// <summary>
	/// Sets the instance that the static billing handlers use, then subscribes those handlers.
	/// </summary>
	void Awake()
	{
		instance=this;
		OnEnable();
	}

	public StartScenes1Starter middle;
	
	#endregion
	
	#region P2
	

	
	public GUIText coinText;
	
	public GUIText[] goldNumList;
	public GUIText[] dollarNumList;
	public GUITexture[] adFreeList;
	public GUIText[] costNumText=new GUIText[productsCount];
	

	void Start()
	{
		for(int i=0;i<productsCount;i++)
		{
			costNumText[i].text="$"+spendDollarList[i].ToString();
		}
	}



	private bool isShow=false;
	public bool[] isClick=new bool[productsCount];
	

	/// <summary>
	/// Repeated calls while shown do nothing. Billing is initialised only while isBillingSupported
	/// is still 0, before a supported (1) or unsupported (2) answer has arrived.
	/// </summary>
	public void onShow()
	{
		if(isShow)
		{
			return;
		}
		
		isFreeze=false;
		isShow=true;
		if(GameData.isBillingSupported==0)
		{
			GoogleIAB.init( publicKey );
		}
		
	}

	
	public void onHide()
	{
		if(!isShow)
		{
			return;
		}
		
		isShow=false;
	}
	

	



	/// <summary>
	/// Handles at most one clicked slot per frame. A purchase starts only after inventory was
	/// queried successfully (isQueryInventory 1); otherwise the unsupported message appears.
	/// purchaseTime is raised before the request and lowered by a failure or by a credited consume.
	/// </summary>
	void LateUpdate()
	{
		for(int i=0;i<productsCount;i++)
		{
			if(isClick[i])
			{
				isClick[i]=false;
				if(GameData.isQueryInventory==1)
				{
					instance.freeze();
					
					GameData.purchaseTime+=1;
					GameData.setPurchaseTime();
					GoogleIAB.purchaseProduct(productIDs[i]);
				}
				else
				{
					unSupportSign();
				}
				break;
			}
		}
	}

	
	/// <summary>
	/// After unfreeze sets setCoinFps to 1, the save is spread over frames: setAddFree runs at 2,
	/// setCoin at 3, and then the counter returns to 0.
	/// </summary>
	void Update()
	{
		//update the coin num
		if(setCoinFps>=1)
		{
			if(setCoinFps==2)
			{
				GameData.setAddFree();
			}
			if(setCoinFps==3)
			{
				GameData.setCoin();
			}
			if(setCoinFps<3)
			{
				setCoinFps++;
			}
			else
			{
				setCoinFps=0;
			}
		}


		
		// Owned products are queried once, after billing is reported supported.
		if(GameData.isBillingSupported==1&&GameData.queryInventoryOnce==0)
		{
			GameData.queryInventoryOnce=1;
			GoogleIAB.queryInventory( productIDs );
		}
	}



	public void setButtonsEnable(bool enable)
	{
		if(enable)
		{
			middle.state=StartScenes1Starter.StartState.shop;
		}
		else
		{
			middle.state=StartScenes1Starter.StartState.purchase;
		}
	}
	
	/// <summary>
	/// The confirm state set last replaces the purchase state from setButtonsEnable; the confirm
	/// button is hidden by zero scale.
	/// </summary>
	public void unSupportSign()
	{
		setButtonsEnable(false);
		waitHintDescribe.text=waitHint_Unsupport;
		confirmButton.transform.localScale=Vector3.zero;
		waitHintObject.SetActiveRecursively(true);
		middle.state=StartScenes1Starter.StartState.confirm;
	}
	
	private void freeze()
	{
		setButtonsEnable(false);
		
		isFreeze=true;
		waitHintDescribe.text=waitHint_Normal;
		waitHintObject.SetActiveRecursively(true);
		confirmButtonBackGround.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// With purchaseFlag false, a success only saves coins and ad-free state, and a failure does
	/// nothing.
	/// </summary>
	private void unfreeze(bool success)
	{
		isFreeze=false;
		if(purchaseFlag)
		{
			if(success)
			{
				waitHintDescribe.text=waitHint_Success;
				//update the coin num
				setCoinFps=1;
				coinText.text=GameData.coin.ToString();
			}
			else
			{
				waitHintDescribe.text=waitHint_Fail;
			}
			waitHintObject.SetActiveRecursively(true);
			
			confirmButton.transform.localScale=Vector3.zero;
			confirmButtonBackGround.SetActiveRecursively(true);
			middle.state=StartScenes1Starter.StartState.confirm;
		}
		else
		{
			if(success)
			{
				GameData.setCoin();
				coinText.text=GameData.coin.ToString();
				GameData.setAddFree();
			}
		}
	}

	#endregion


	#region P3

	public static void OnEnable()
	{
		// Listen to all billing events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}


	public static void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	static void billingSupportedEvent()
	{
		GameData.isBillingSupported=1;
	}
	
	
	static void billingNotSupportedEvent( string error )
	{
		isCanBilling=true;
		GameData.isBillingSupported=2;
	}
	
	
	static void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		GameData.isQueryInventory=1;

		isCanBilling=true;
		
		Prime31.Utils.logObject( purchases );
		// Only the first owned purchase is consumed per query. Its consume result goes through
		// consumePurchaseSucceededEvent like a new purchase.
		if(purchases.Count>0)
		{
			GooglePurchase p=(GooglePurchase)purchases[0];
			GoogleIAB.consumeProduct(p.productId);

		}
		
		Prime31.Utils.logObject( skus );
	}
	
	
	static void queryInventoryFailedEvent( string error )
	{
		isCanBilling=true;
		GameData.isQueryInventory=2;
	}
	
	
	static void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
	}
	
	
	static void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if((Time.time-successTime)>GameData.intervalTime)
		{
			successTime=Time.time;
		
			// Only IDs listed in productIDs are consumed. Coins are credited later, in
			// consumePurchaseSucceededEvent.
			for(int i=0;i<productIDs.Length;i++)
			{
				if(productIDs[i]==purchase.productId)
				{
					GoogleIAB.consumeProduct(productIDs[i]);
					purchaseFlag=true;
					isFreeze=false;
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// A failure undoes the purchaseTime increase from LateUpdate. An error containing "cancel", in
	/// any case, returns to the shop through middle.shopConfirmClick; any other error shows the
	/// failure hint if the component is active.
	/// </summary>
	static void purchaseFailedEvent( string error )
	{
		GameData.purchaseTime-=1;
		GameData.setPurchaseTime();
		error=error.ToLower();

		purchaseFlag=true;
		if(!error.Contains("cancel"))
		{
			if(instance!=null)
			{
				if(instance.gameObject.active==true)
				{
					instance.unfreeze(false);
				}
			}
		}
		else
		{		
			
			instance.middle.shopConfirmClick();
			
			isFreeze=false;
		}
	}
	
	
	static void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		// Nothing is credited or unfrozen when no purchase is pending; an old item consumed after
		// the inventory query while purchaseTime is 0 returns here.
		if(GameData.purchaseTime<=0)
		{
			return;
		}

		for(int i=0;i<productIDs.Length;i++)
		{
			if(productIDs[i]==purchase.productId)
			{
				GameData.purchaseTime-=1;
				GameData.setPurchaseTime();
				GameData.coin+=gainGoldsCountList[i];
				break;
			}
		}
		instance.unfreeze(true);
	}
	
	
	/// <summary>
	/// Shows the failure hint only while the instance exists and its object is active.
	/// </summary>
	static void consumePurchaseFailedEvent( string error )
	{
		if(instance!=null)
		{
			if(instance.gameObject.active==true)
			{
				instance.unfreeze(false);
			}
		}
	}

	#endregion
}
