/*
 * Fills the rounds menu background with the texture of the current story, using tex0 for any story
 * outside 0 to 5.
 */
using UnityEngine;

public class MenuLevelsRoundsBackground : MonoBehaviour {
	public Texture2D tex0;
	public Texture2D tex1;
	public Texture2D tex2;
	public Texture2D tex3;
	public Texture2D tex4;
	public Texture2D tex5;

	void Start () {
		switch(LevelInit.story)	{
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
		// The inset is centred on the object's position, so it spans the whole screen when that
		// position is the screen centre.
		guiTexture.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
	}
}
