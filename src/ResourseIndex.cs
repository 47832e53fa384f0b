/*
 * Builds resource path strings for the cloth, hat, hat mesh, bat and catcher items, each under a
 * folder named after the item's index. Each setter rebuilds only its own names, and a name stays
 * null until its setter runs.
 */
using UnityEngine;

public class ResourseIndex {
	
	public const string preFoldName = "clothes/cloth";
	public static int indexCloth = 0;
	public const string preClothTextureName = "cloth";
	
	public static int indexHat = 0;
	public const string preHatTextureName = "hat";
	public const string preCatcherClothTextureName = "catcher_cloth";
	public const string preCatcherHatTextureName = "catcher_hat";
	public const string preHatMeshName = "hatMesh";
	
	public static int indexBat = 0;
	public const string preBatTextureName = "bat";

	public static string clothTextureName;
	public static string hatTextrueName;
	
	public static string hatMeshName;
	
	public static string batTextureName;
	
	public static string catcherClothTextureName;
	public static string catcherHatTextureName;
	
	/// <summary>
	/// e.g. 2 gives clothes/cloth2/cloth2, clothes/cloth2/hat2, clothes/cloth2/hatMesh2 and
	/// clothes/cloth2/bat2.
	/// </summary>
	public static void setIndex(int newIndex){
		setIndex(newIndex,newIndex,newIndex);		
	}

	/// <summary>
	/// Leaves the catcher names unchanged.
	/// </summary>
	public static void setIndex(int newClothIndex, int newHatIndex, int newBatIndex){
		indexCloth = newClothIndex;	
		indexHat = newHatIndex;		
		indexBat = newBatIndex;
		
		clothTextureName = preFoldName + indexCloth + "/" + preClothTextureName+indexCloth;
		hatTextrueName = preFoldName + indexHat + "/" + preHatTextureName+indexHat;
		hatMeshName = preFoldName + indexHat + "/" + preHatMeshName+indexHat;
		batTextureName = preFoldName + indexBat + "/" + preBatTextureName+indexBat;
	}

	public static void setClothIndex(int newClothIndex){
		indexCloth = newClothIndex;
		clothTextureName = preFoldName + indexCloth + "/" + preClothTextureName+indexCloth;
	}
	public static void setHatIndex(int newHatIndex){
		indexHat = newHatIndex;
		hatTextrueName = preFoldName + indexHat + "/" + preHatTextureName+indexHat;
		hatMeshName = preFoldName + indexHat + "/" + preHatMeshName+indexHat;
	}
	
	/// <summary>
	/// The catcher index is not stored; e.g. 4 gives clothes/cloth4/catcher_cloth4.
	/// </summary>
	public static void setCatcherClothIndex(int index){
		catcherClothTextureName = preFoldName + index + "/" + preCatcherClothTextureName+index;
	}
	
	public static void setCatcherHatIndex(int index){
		catcherHatTextureName = preFoldName + index + "/" + preCatcherHatTextureName+index;
	}
	
	public static void setBatIndex(int newBatIndex){
		indexBat = newBatIndex;
		batTextureName = preFoldName + indexBat + "/" + preBatTextureName+indexBat;
	}

}
