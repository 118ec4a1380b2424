/*
 * Draws a back button in the bottom-left corner of the level menu. It takes its click sound from
 * MenuLevelsInit, does not save volumes, and returns to the Menu scene.
 */
using UnityEngine;

public class MenuLevelsBack : MonoBehaviour
{
	public GUIStyle style;
	
	void OnGUI() 
	{
		int xC 				 =  ( int )Image2d.GetResize( 800,  2560 );
		int yC  			 =  ( int )Image2d.GetResize( 300,  2560 );
		style.fontSize       =  ( int )Image2d.GetResize( 180, 2560 );
		style.padding.top    =  ( int )Image2d.GetResize( 100, 2560 );
		
		if( GUI.Button( new Rect( 0,  Screen.height - yC, xC, yC ), "back", style ) ) 
		{
			// The click prefab is fetched from the MenuLevelsInit object in this scene.
			GameObject cl = ( GameObject )Instantiate( GameObject.Find("MenuLevelsInit").GetComponent<MenuLevelsInit>().click );
			cl.audio.volume  = MenuInit.soundVolume;
			DontDestroyOnLoad( cl );
			Application.LoadLevel( "Menu" );
		}
	}
}
