/*
 * Draws a scaled "back" button in the lower-left corner. Clicking it spawns a click sound at menu
 * volume that survives the scene change, then loads Menu.
 */
using UnityEngine;

public class ComingSoonBack : MonoBehaviour {

	public GUIStyle style;

	void OnGUI () {
		int iWidth = (int)Image2d.GetResize(800);
		int iHeight = (int)Image2d.GetResize(300);

		style.fontSize = (int)Image2d.GetResize(180);
		style.padding.top = (int)Image2d.GetResize(100);

		if(GUI.Button(new Rect(0, Screen.height - iHeight, iWidth, iHeight), "back", style)) {
			GameObject check = Instantiate(GameObject.Find("ComingSoonInit").GetComponent<ComingSoonInit>().click) as GameObject;
			check.audio.volume = MenuInit.soundVolume;
			// Without this, the sound object would be destroyed when Menu loads, cutting the click
			// off.
			DontDestroyOnLoad(check);
			Application.LoadLevel("Menu");
		}
	}
}
