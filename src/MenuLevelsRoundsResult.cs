/*
 * Shows a round's saved score under its icon, left blank when the round is locked. Like the icon
 * and the number, a click loads the round if it is enabled.
 */
using UnityEngine;
using System.Collections;

public class MenuLevelsRoundsResult : MonoBehaviour {
	int me;
	
	void Start() {
		for (int i=0; i<MenuLevelsRoundsInit.Rounds.Length; i++) {
			if (MenuLevelsRoundsInit.Rounds[i].ResultText == this.gameObject) {
				me = i;
			}
		}
			
		if (MenuLevelsRoundsInit.Rounds[me].Enabled) {
			guiText.text = MenuLevelsRoundsInit.Rounds[me].Score.ToString();
		} else {
			guiText.text = string.Empty;
		}
		guiText.material.color = Color.yellow;
		
		// Scores above 100000 use the smaller font, 26 instead of 38 at a 1440-pixel height.
		if (MenuLevelsRoundsInit.Rounds[me].Score > 100000) {
			guiText.fontSize = (int)Image2d.GetResize(26, 1440);
		} else {
			guiText.fontSize = (int)Image2d.GetResize(38, 1440);
		}
		// The offset of -0.049 puts the score below the icon centre, so round 0 sits at (0.1,
		// 0.651).
		transform.position = new Vector3(0.133f * (me % 7) + 0.1f, 0.7f - 0.25f * (me / 7) - 0.049f, 1f);
	}
	
	void OnMouseDown () {
		if (MenuLevelsRoundsInit.Rounds[me].Enabled) {
			// Sound
			GameObject go = GameObject.Instantiate(GameObject.Find("MenuLevelsRoundsInit").GetComponent<MenuLevelsRoundsInit>().click) as GameObject;
			go.audio.volume = MenuInit.soundVolume;
			DontDestroyOnLoad(go);
			
			LevelInit.round = me;
			// The Loading scene is added at once, and the coroutine starts the async load of Level
			// 0.1 s later.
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
