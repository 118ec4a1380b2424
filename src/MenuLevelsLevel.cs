/*
 * Shows one story icon in the level menu. It finds its index by matching its GameObject against
 * MenuLevelsInit.Levels[].Icon, then picks the texture and grid slot from that index. Clicking it
 * stores the index in LevelInit.story and opens the rounds menu.
 */
using UnityEngine;

public class MenuLevelsLevel : MonoBehaviour
{
	public 		Texture2D 		tex0;
	public 		Texture2D 		tex1;
	public 		Texture2D 		tex2;
	public 		Texture2D 		tex3;
	public 		Texture2D 		tex4;
	public 		Texture2D 		tex5;
	private 	int       		me;
	
	void Start () 
	{
		// If no entry matches, me stays 0, and the icon takes tex0 and the first slot.
		for ( int l = 0; l < MenuLevelsInit.Levels.Length; ++l )
		{
			if ( MenuLevelsInit.Levels[l].Icon == gameObject )
				me = l;
		}
	}
	
	void Update () 
	{
		Vector2 smallerV2 = Image2d.GetResizeByHeight( 400, 450, 1440f );
		
		// Any index above 5 falls back to tex0.
		switch ( me )
		{
			case 0:
				guiTexture.texture = tex0;
				break;
			
			case 1:
				guiTexture.texture = tex1;
				break;
			
			case 2:
				guiTexture.texture = tex2;
				break;
			
			case 3:
				guiTexture.texture = tex3;
				break;
			
			case 4:
				guiTexture.texture = tex4;
				break;
			
			case 5:
				guiTexture.texture = tex5;
				break;
			default:
				guiTexture.texture = tex0;
					break;
		}
		
		guiTexture.pixelInset = new Rect( -smallerV2[0]/2f, -smallerV2[0]/2f, smallerV2[0], smallerV2[1]);
		// These are viewport coordinates (0–1) on the same three-by-two grid as the levers. For
		// example, me=4 gives x=0.5 and y=0.3.
		transform.position=new Vector3(0.3f*(me%3) + 0.2f, 0.7f - 0.4f*(me/3), 0);
		
	}
	
	void OnMouseDown()
	{
		GameObject cl = ( GameObject )Instantiate( GameObject.Find("MenuLevelsInit").GetComponent<MenuLevelsInit>().click );
		cl.audio.volume  = MenuInit.soundVolume;
		DontDestroyOnLoad( cl );
		LevelInit.story = me;
		Application.LoadLevel( "MenuLevelsRounds" );
	}
}
