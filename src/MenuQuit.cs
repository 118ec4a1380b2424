/*
 * Draws an exit button in the bottom-left corner. On click it spawns the click sound, saves both
 * volumes, and quits the application.
 */
using UnityEngine;

public class MenuQuit : MonoBehaviour
{
	public GUIStyle style;
	
	void OnGUI() 
	{
		int xC 				 =  ( int )Image2d.GetResize( 800,  2560 );
		int yC  			 =  ( int )Image2d.GetResize( 300,  2560 );
		style.fontSize       =  ( int )Image2d.GetResize( 180, 2560 );
		style.padding.top    =  ( int )Image2d.GetResize( 60, 2560 );
		
		if( GUI.Button( new Rect( 0,  Screen.height - yC, xC, yC ), "exit", style ) ) 
		{
			GameObject cl = ( GameObject )Instantiate( GameObject.Find("MenuInit").GetComponent<MenuInit>().click );
			cl.audio.volume = MenuInit.soundVolume;
			DontDestroyOnLoad( cl );
			
			// Volumes are saved here because the quit skips the saves the other buttons make on
			// scene changes.
			Save.SetMusicVolume( MenuInit.musicVolume );
			Save.SetSoundVolume( MenuInit.soundVolume );
			Application.Quit();
		}
	}
}
