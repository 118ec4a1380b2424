/*
 * Loads a banner ad through an Android Java wrapper and removes it on destroy.
 */
using UnityEngine;

public class IGBanner : MonoBehaviour {

	private AndroidJavaObject adsClassI;
	
	void Start(){
		adsClassI = new AndroidJavaObject ("com.unity3d.wrapper.i.IWrapper", MenuInit.jo);
		
		adsClassI.Call("loadLeadboltAds","YOUR_LEADBOLT_BANNER_ID",0);	
	}
	
	void OnDestroy(){
		
		adsClassI.Call("destroyLeadboltAds");	
	}
}
