/*
 * Puts team textures from Resources onto shared materials. prepare sets a ResourseIndex selector
 * and reads the matching name at once, so each set call must sit right before its load. Offence
 * gets cloth and hat; defence gets cloth, hat and catcher gear. The bat always uses index 0.
 */
using UnityEngine;

public class CT_Cloth : MonoBehaviour {
	
	public const string cloth = "cloth";
	public const string hat = "hat";
	public const string catcher_cloth = "catcher_cloth";
	public const string catcher_hat = "catcher_hat";
	public const string bat = "bat";
	public Material MT_Offence_cloth;
	public Material MT_Offence_hat;
	public Material MT_Defence_cloth;
	public Material MT_Defence_hat;
	public Material MT_Defence_Catcher_cloth;
	public Material MT_Defence_Catcher_hat;
	public Material MT_bat;
	
	public void init(){
		
	}
	
	public void prepare(int defence, int offence){
		ResourseIndex.setClothIndex(offence);
		// The as cast leaves mainTexture null if the asset is missing or is not a Texture.
		MT_Offence_cloth.mainTexture = Resources.Load(ResourseIndex.clothTextureName) as Texture;				
		ResourseIndex.setHatIndex(offence);
		MT_Offence_hat.mainTexture = Resources.Load(ResourseIndex.hatTextrueName) as Texture;
		
		ResourseIndex.setClothIndex(defence);
		MT_Defence_cloth.mainTexture = Resources.Load(ResourseIndex.clothTextureName) as Texture;
		ResourseIndex.setHatIndex(defence);
		MT_Defence_hat.mainTexture = Resources.Load(ResourseIndex.hatTextrueName) as Texture;
		ResourseIndex.setCatcherClothIndex(defence);
		MT_Defence_Catcher_cloth.mainTexture = Resources.Load(ResourseIndex.catcherClothTextureName) as Texture;
		ResourseIndex.setCatcherHatIndex(defence);
		MT_Defence_Catcher_hat.mainTexture = Resources.Load(ResourseIndex.catcherHatTextureName) as Texture;
		
		ResourseIndex.setBatIndex(0);
		MT_bat.mainTexture = Resources.Load(ResourseIndex.batTextureName) as Texture;
	}
}
