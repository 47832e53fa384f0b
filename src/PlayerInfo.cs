/*
 * Keeps the player's power and contact as static totals: a base part of level times 10 plus
 * bonuses from the equipped cloth, hat and bat. The index setters look these bonuses up in
 * ClothesInfo. init copies levels and item indices from GameData, so the setters refresh the
 * bonuses, and fills the upgrade cost table; it runs before the totals are read.
 */
using UnityEngine;

public class PlayerInfo{
	public const float MAX_POWER_ACC = 0.8f;
	public const float MAX_POWER_POWER = 0.008f;
	public const float MAX_CONTACT_ACC = 0.1f;
	public const float MAX_CONTACT_POWER = 0.001f;
	
	public const int MAX_BASE_POWER = 50;
	public const int MAX_BASE_CONTACT = 50;
	public const int BASE_POWER_STEP = 10;
	public const int BASE_CONTACT_STEP = 10;
	public static int basePowerLevel;
	public static int baseContactLevel;
	public static int[] playerUpgradeCoin = new int[6];
	public const int MAX_ATTRIBUTE_UPGRADE_LEVEL = 6;
	
	/// <summary>
	/// Scales the integer total to a float, e.g. powerInt 35 gives 0.28.
	/// </summary>
	public static float power{
		get{
			return powerInt*MAX_POWER_POWER;
		}
	}

	public static float contact{
		get{
			return contactInt*MAX_CONTACT_POWER;
		}
	}

	/// <summary>
	/// Base level 3 contributes 30, so with a cloth bonus of 5 and no hat or bat bonus the total is
	/// 35.
	/// </summary>
	public static int powerInt{
		get{
			return basePower+clothPower+hatPower+batPower;
		}
	}

	public static int contactInt{
		get{
			return baseContact+clothContact+hatContact+batContact;
		}
	}

	public static void init(){
		basePowerLevel = GameData.basePowerLevel;
		baseContactLevel = GameData.baseContactLevel;	
		
		clothIndex = GameData.clothIndex;
		hatIndex = GameData.hatIndex;
		batIndex = GameData.batIndex;
		
		// The sixth entry is -1.
		playerUpgradeCoin[0] = 1000;
		playerUpgradeCoin[1] = 2000;
		playerUpgradeCoin[2] = 3000;
		playerUpgradeCoin[3] = 4000;
		playerUpgradeCoin[4] = 5000;
		playerUpgradeCoin[5] = -1;
	}
	
	public static int basePower{
		get{
			return basePowerLevel * BASE_POWER_STEP;
		}
	}
	public static int baseContact{
		get{
			return baseContactLevel * BASE_CONTACT_STEP;
		}
	}

	public static int clothPower = 0;
	public static int clothContact = 0;
	public static int clothIndex{
		get{
			return _clothIndex;
		}
		// Also refreshes this item's power and contact bonuses, so the value must be a valid index
		// into the ClothesInfo arrays.
		set{
			_clothIndex = value;
			clothPower = ClothesInfo.clothPower[value];
			clothContact = ClothesInfo.clothContact[value];
		}
	}
	private static int _clothIndex = 0;
	
	public static int hatPower = 0;
	public static int hatContact = 0;
	public static int hatIndex{
		get{
			return _hatIndex;
		}
		set{
			_hatIndex = value;
			hatPower = ClothesInfo.hatPower[value];
			hatContact = ClothesInfo.hatContact[value];
		}
	}
	private static int _hatIndex = 0;
	
	public static int batPower = 0;
	public static int batContact = 0;
	public static int batIndex{
		get{
			return _batIndex;
		}
		set{
			_batIndex = value;
			batPower = ClothesInfo.batPower[value];
			batContact = ClothesInfo.batContact[value];
		}
	}
	private static int _batIndex = 0;
}
