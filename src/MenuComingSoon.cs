/*
 * Draws an image-only button near the top centre. On click it plays a click sound that survives
 * the scene change, saves both volumes through Save, and loads the ComingSoon scene.
 */
using UnityEngine;

public class MenuComingSoon : MonoBehaviour
{
	public GUIStyle style;
	
	void OnGUI() 
	{
		int xC 	= (int)Image2d.GetResize( 519,  2560 );
		int yC  = (int)Image2d.GetResize( 301,  2560 );
		
		if( GUI.Button( new Rect( Screen.width/2,  Screen.height/10, xC, yC ), string.Empty, style ) ) 
		{
			// The click object is kept across the scene load so its sound is not cut off.
			GameObject cl = ( GameObject )Instantiate( GameObject.Find("MenuInit").GetComponent<MenuInit>().click );
			cl.audio.volume  = MenuInit.soundVolume;
			DontDestroyOnLoad( cl );
			
			Save.SetMusicVolume( MenuInit.musicVolume );
			Save.SetSoundVolume( MenuInit.soundVolume );
			Application.LoadLevel( "ComingSoon" );
		}
	}
}
