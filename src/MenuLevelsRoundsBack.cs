/*
 * Draws a back button in the bottom-left corner, sized against a 2560-pixel reference height, that
 * plays the click sound and returns to the story menu.
 */
using UnityEngine;

public class MenuLevelsRoundsBack : MonoBehaviour {
	public GUIStyle style;
	
	void OnGUI() {
		// At a 1280-pixel height the button is 400 wide and 150 tall.
		int v = (int)Image2d.GetResize(800, 2560);
		int h = (int)Image2d.GetResize(300, 2560);
		
		style.fontSize = (int)Image2d.GetResize(180, 2560);
		style.padding.top = (int)Image2d.GetResize(100, 2560);
		
		if (GUI.Button (new Rect (0, Screen.height - h, v, h), "back", style)) {
			// Sound
			GameObject go = GameObject.Instantiate(GameObject.Find("MenuLevelsRoundsInit").GetComponent<MenuLevelsRoundsInit>().click) as GameObject;
			go.audio.volume = MenuInit.soundVolume;
			DontDestroyOnLoad(go);
			
			Application.LoadLevel("MenuLevels");
		}
	}
}
