/*
 * Draws a back button in the lower-left corner of the high-score screen; pressing it plays the
 * click object, kept alive across the load, and returns to the Menu scene.
 */
using UnityEngine;

public class HighScoresBack : MonoBehaviour {

	public GUIStyle style;
	
	void OnGUI() {
		
		int sirka = (int)Image2d.GetResize(800,2560);
		int vyska = (int)Image2d.GetResize(300,2560);

		style.fontSize = (int)Image2d.GetResize(180,2560);
		style.padding.top = (int)Image2d.GetResize(100,2560);
		if(GUI.Button(new Rect(0, Screen.height - vyska, sirka, vyska), "back", style)) {
			GameObject temp = Instantiate(GameObject.Find("HighScoresInit").GetComponent<HighScoresInit>().click) as GameObject;
			temp.audio.volume = MenuInit.soundVolume;
			DontDestroyOnLoad(temp);
			Application.LoadLevel("Menu");
		}
	}
}
