/*
 * Draws a Credits button in the bottom-right corner, with its size, font and padding scaled by
 * Image2d.GetResize. On click it plays a surviving click sound, stores both volumes, and loads the
 * Credits scene.
 */
using UnityEngine;

public class MenuCredits : MonoBehaviour
{
	public GUIStyle style;
	
	void OnGUI() 
	{
		int xC 				 =  ( int )Image2d.GetResize( 800,  2560 );
		int yC  			 =  ( int )Image2d.GetResize( 300,  2560 );
		style.fontSize       =  ( int )Image2d.GetResize( 180, 2560 );
		style.padding.top    =  ( int )Image2d.GetResize( 60, 2560 );
		
		// The rectangle is anchored by subtracting its scaled size from the screen edges.
		if( GUI.Button( new Rect( Screen.width - xC,  Screen.height - yC, xC, yC ), "Credits", style ) ) 
		{
			GameObject cl = ( GameObject )Instantiate( GameObject.Find("MenuInit").GetComponent<MenuInit>().click );
			cl.audio.volume = MenuInit.soundVolume;
			DontDestroyOnLoad( cl );
			
			Save.SetMusicVolume( MenuInit.musicVolume );
			Save.SetSoundVolume( MenuInit.soundVolume );
			Application.LoadLevel( "Credits" );
		}
	}
}
