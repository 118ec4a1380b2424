/*
 * Draws a Leaderboard button centred along the bottom edge. On click it plays a surviving click
 * sound, saves both volumes, and loads the HighScores scene.
 */
using UnityEngine;

public class MenuLeaderboard : MonoBehaviour
{
	public GUIStyle style;
	
	void OnGUI() 
	{
		int xC 				 =  ( int )Image2d.GetResize( 1300,  2560 );
		int yC  			 =  ( int )Image2d.GetResize( 300,  2560 );
		style.fontSize       =  ( int )Image2d.GetResize( 180, 2560 );
		style.padding.top    =  ( int )Image2d.GetResize( 60, 2560 );
		
		// Centring works by subtracting half the scaled width (1300 before scaling) from the
		// screen midpoint.
		if( GUI.Button( new Rect( Screen.width/2-xC/2,  Screen.height - yC, xC, yC ), "Leaderboard", style ) ) 
		{
			GameObject cl = ( GameObject )Instantiate( GameObject.Find("MenuInit").GetComponent<MenuInit>().click );
			cl.audio.volume = MenuInit.soundVolume;
			DontDestroyOnLoad( cl );
			
			Save.SetMusicVolume( MenuInit.musicVolume );
			Save.SetSoundVolume( MenuInit.soundVolume );
			Application.LoadLevel( "HighScores" );
		}
	}
}
