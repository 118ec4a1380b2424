/*
 * Draws the title texture from the top-left corner at a size scaled by Image2d.GetResize.
 */
using UnityEngine;

public class MenuTitle : MonoBehaviour
{
	public 	GUIStyle 	style;
	public     Texture2D tex;
	
	void OnGUI()
	{
		int tex2dX = ( int )Image2d.GetResize( 2048, 2560 );
		int tex2dY = ( int )Image2d.GetResize( 1152, 2560 );
		
		GUI.DrawTexture( new Rect( 0, 0, tex2dX, tex2dY ), tex );
	}
}
