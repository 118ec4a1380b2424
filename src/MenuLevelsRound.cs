/*
 * Places one round icon in the seven-column rounds grid, textured for the current story, and on
 * click loads that round if it is enabled.
 */
using UnityEngine;
using System.Collections;

public class MenuLevelsRound : MonoBehaviour {
	public Texture2D tex0;
	public Texture2D tex1;
	public Texture2D tex2;
	public Texture2D tex3;
	public Texture2D tex4;
	public Texture2D tex5;
	int me;

	void Start() {
		// The slot index comes from matching this object against each round's Icon.
		for (int i=0; i<MenuLevelsRoundsInit.Rounds.Length; i++) {
			if (MenuLevelsRoundsInit.Rounds[i].Icon == this.gameObject) {
				me = i;
			}
		}
		
		// The icon is 200 by 225 at a 1440-pixel height and scales with the screen height, so a
		// 720-pixel screen gives 100 by 112.5.
		Vector2 v2 = Image2d.GetResizeByHeight(200, 225, 1440);
		// Any story outside 0 to 5 falls back to tex0.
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
		guiTexture.pixelInset = new Rect(-v2.x / 2, -v2.x / 2, v2.x, v2.y);
		// Index 8 falls in the second column of the second row, giving x 0.233 and y 0.45.
		transform.position = new Vector3(0.133f * (me % 7) + 0.1f, 0.7f - 0.25f * (me / 7), 0f);
	}
		
	void OnMouseDown () {
		if (MenuLevelsRoundsInit.Rounds[me].Enabled) {
			// Sound
			GameObject go = GameObject.Instantiate(GameObject.Find("MenuLevelsRoundsInit").GetComponent<MenuLevelsRoundsInit>().click) as GameObject;
			go.audio.volume = MenuInit.soundVolume;
			DontDestroyOnLoad(go);
			
			LevelInit.round = me;
			// The Loading scene is added at once, while the coroutine waits 0.1 s and then starts
			// the async load of Level. That operation is kept in the static aoLoading.
			StartCoroutine(LoadLevelWithLoading());
			Application.LoadLevelAdditive("Loading");
		}
	}
	
	IEnumerator LoadLevelWithLoading() {
		yield return new WaitForSeconds(0.1f);
		
		MenuLevelsRoundsInit.aoLoading = Application.LoadLevelAsync("Level");
		yield return MenuLevelsRoundsInit.aoLoading;
	}
}
