/*
 * Loads one of two ad placements, picked at random with even odds, through an Android Java
 * wrapper, and removes it on destroy.
 */
using UnityEngine;

public class IGWall : MonoBehaviour {

	private AndroidJavaObject adsClassI;
	
	void Start(){
		adsClassI = new AndroidJavaObject ("com.unity3d.wrapper.i.IWrapper", MenuInit.jo);
		
		if(Random.Range(0,2)==0)
			adsClassI.Call("loadLeadboltAds","YOUR_LEADBOLT_WALL_ID_1",0);
		else
			adsClassI.Call("loadLeadboltAds","YOUR_LEADBOLT_WALL_ID_2",0);	

	}

	void OnDestroy(){
		
		adsClassI.Call("destroyLeadboltAds");	
	}
}
