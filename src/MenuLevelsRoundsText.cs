/*
 * Shows a round's one-based number on its slot, blank when the round is locked, and starts loading
 * the round on click when it is enabled. Image2d holds the helpers that the menu scripts use to
 * scale sizes from a reference resolution to the current screen.
 */
using UnityEngine;
using System.Collections;

public class MenuLevelsRoundsText : MonoBehaviour {
	int me;
	
	void Start() {
		for (int i=0; i<MenuLevelsRoundsInit.Rounds.Length; i++) {
			if (MenuLevelsRoundsInit.Rounds[i].Text == this.gameObject) {
				me = i;
			}
		}
		
		if (MenuLevelsRoundsInit.Rounds[me].Enabled) {
			guiText.text = (me + 1).ToString();
		} else {
			guiText.text = string.Empty;
		}
		guiText.material.color = Color.white;
		guiText.fontSize = (int)Image2d.GetResize(100, 1440);
		// The offset of +0.015 lifts the number slightly above the icon centre in the same grid.
		transform.position = new Vector3(0.133f * (me % 7) + 0.1f, 0.7f - 0.25f * (me / 7) + 0.015f, 1f);
	}
	
	void OnMouseDown () {
		if (MenuLevelsRoundsInit.Rounds[me].Enabled) {
			// Sound
			GameObject go = GameObject.Instantiate(GameObject.Find("MenuLevelsRoundsInit").GetComponent<MenuLevelsRoundsInit>().click) as GameObject;
			go.audio.volume = MenuInit.soundVolume;
			DontDestroyOnLoad(go);
			
			LevelInit.round = me;
			// The Loading scene is added at once, and the coroutine waits 0.1 s before starting
			// the async load of Level.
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

public static class Image2d {
    public static Vector2 GetResizeByHeight(int x, int y, float defaultHeight = 1440)  {
		Vector2 v2 = new Vector2();
        // The ratio is the screen height over the reference height, so (200, 225) on a 1080-pixel
        // screen gives 150 by 168.75.
        float value = Screen.height / defaultHeight;
        v2.x = x * value;
        v2.y = y * value;
        return v2;
    }
    
	/// <summary>
	/// The same as the height version but scaled by width, and the caller must pass the reference
	/// width.
	/// </summary>
	public static Vector2 GetResizeByWidth(int x, int y, float defaultWidth)  {
		Vector2 v2 = new Vector2();
        float value = Screen.width / defaultWidth;
        v2.x = x * value;
        v2.y = y * value;
        return v2;
    }
    
	public static float GetResize(int size, int defaultHeight = 2560)  {
        // The float cast avoids integer division, which would give 0 on screens shorter than the
        // reference; GetResize(100, 1440) on a 720-pixel screen gives 50.
        return size * (Screen.height / (float)defaultHeight);
    }
}
