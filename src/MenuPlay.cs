/*
 * Draws the PLAY button centred at five-sixths of the screen width and 1/1.8 of its height. On
 * click it plays a surviving click sound, saves both volumes, and loads the MenuLevels scene.
 */
using UnityEngine;

public class MenuPlay : MonoBehaviour
{
	public GUIStyle style;
	
	void OnGUI() 
	{
		int xC 				 =  ( int )Image2d.GetResize( 800,  2560 );
		int yC  			 =  ( int )Image2d.GetResize( 300,  2560 );
		style.fontSize       =  ( int )Image2d.GetResize( 200, 2560 );
		style.padding.top    =  ( int )Image2d.GetResize( 25, 2560 );
		
		// Subtracting half the scaled size centres the button on that point.
		if( GUI.Button( new Rect( Screen.width/1.2f-xC/2,  Screen.height/1.8f-yC/2, xC, yC ), "PLAY", style ) ) 
		{
			GameObject cl = ( GameObject )Instantiate( GameObject.Find("MenuInit").GetComponent<MenuInit>().click );
			cl.audio.volume = MenuInit.soundVolume;
			DontDestroyOnLoad( cl );
			
			Save.SetMusicVolume( MenuInit.musicVolume );
			Save.SetSoundVolume( MenuInit.soundVolume );
			Application.LoadLevel( "MenuLevels" );
		}
	}
}
