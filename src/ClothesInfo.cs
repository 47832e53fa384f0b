/*
 * Holds static price, power and contact tables for nine levels each of cloth, bat and hat, one
 * slot per level in parallel arrays. The arrays exist from class load but stay zero until init
 * fills them, so init must run before any lookup. Index 0 is a zero-price, zero-stat level.
 */
using UnityEngine;

public class ClothesInfo {

    /// <summary>
    /// Sizes every table, so valid indices are 0 to 8; adding a level means raising this and adding
    /// a block in init.
    /// </summary>
    public const int CLOTH_COUNT = 9;
    public static string[] suitNames = new string[CLOTH_COUNT];
    public static int[] clothPrice = new int[CLOTH_COUNT];
    public static int[] clothPower = new int[CLOTH_COUNT];
    public static int[] clothContact = new int[CLOTH_COUNT];
    public static int[] batPrice = new int[CLOTH_COUNT];
    public static int[] batPower = new int[CLOTH_COUNT];
    public static int[] batContact = new int[CLOTH_COUNT];
    public static int[] hatPrice = new int[CLOTH_COUNT];
    public static int[] hatPower = new int[CLOTH_COUNT];
    public static int[] hatContact = new int[CLOTH_COUNT];

	/// <summary>
	/// Overwrites every slot, so calling it again resets any value changed at run time; prices do
	/// not rise strictly, for example cloth levels 4 to 6 all cost 2500.
	/// </summary>
	public static void init() {
		suitNames[0] = "";
	    clothPrice[0] = 0;
	    clothPower[0] = 0;
	    clothContact[0] = 0;
	    batPrice[0] = 0;
	    batPower[0] = 0;
	    batContact[0] = 0;
	    hatPrice[0] = 0;
	    hatPower[0] = 0;
	    hatContact[0] = 0;

		suitNames[1] = "";
	    clothPrice[1] = 200;
	    clothPower[1] = 1;
	    clothContact[1] = 1;
	    batPrice[1] = 100;
	    batPower[1] = 0;
	    batContact[1] = 1;
	    hatPrice[1] = 100;
	    hatPower[1] = 1;
	    hatContact[1] = 0;

		suitNames[2] = "";
	    clothPrice[2] = 1000;
	    clothPower[2] = 3;
	    clothContact[2] = 6;
	    batPrice[2] = 500;
	    batPower[2] = 1;
	    batContact[2] = 2;
	    hatPrice[2] = 500;
	    hatPower[2] = 3;
	    hatContact[2] = 2;

		suitNames[3] = "";
	    clothPrice[3] = 1000;
	    clothPower[3] = 6;
	    clothContact[3] = 3;
	    batPrice[3] = 500;
	    batPower[3] = 0;
	    batContact[3] = 3;
	    hatPrice[3] = 500;
	    hatPower[3] = 4;
	    hatContact[3] = 1;

		// Example level: cloth costs 2500 for power 8 and contact 12, bat 1000 for 3 and 5, hat
		// 1000 for 6 and 4; all three together cost 4500 for power 17 and contact 21.
		suitNames[4] = "";
	    clothPrice[4] = 2500;
	    clothPower[4] = 8;
	    clothContact[4] = 12;
	    batPrice[4] = 1000;
	    batPower[4] = 3;
	    batContact[4] = 5;
	    hatPrice[4] = 1000;
	    hatPower[4] = 6;
	    hatContact[4] = 4;

		suitNames[5] = "";
	    clothPrice[5] = 2500;
	    clothPower[5] = 12;
	    clothContact[5] = 8;
	    batPrice[5] = 1000;
	    batPower[5] = 1;
	    batContact[5] = 7;
	    hatPrice[5] = 1000;
	    hatPower[5] = 7;
	    hatContact[5] = 3;

		suitNames[6] = "";
	    clothPrice[6] = 2500;
	    clothPower[6] = 10;
	    clothContact[6] = 10;
	    batPrice[6] = 1000;
	    batPower[6] = 0;
	    batContact[6] = 8;
	    hatPrice[6] = 3000;
	    hatPower[6] = 10;
	    hatContact[6] = 0;

		suitNames[7] = "";
	    clothPrice[7] = 5000;
	    clothPower[7] = 18;
	    clothContact[7] = 14;
	    batPrice[7] = 3000;
	    batPower[7] = 0;
	    batContact[7] = 12;
	    hatPrice[7] = 3000;
	    hatPower[7] = 12;
	    hatContact[7] = 4;

		suitNames[8] = "";
	    clothPrice[8] = 5000;
	    clothPower[8] = 14;
	    clothContact[8] = 18;
	    batPrice[8] = 3000;
	    batPower[8] = 3;
	    batContact[8] = 9;
	    hatPrice[8] = 3000;
	    hatPower[8] = 16;
	    hatContact[8] = 0;
	}
}
