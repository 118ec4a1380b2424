/*
 * Shows a story's total score on the story menu: the sum of its saved round scores, placed on the
 * text object that MenuLevelsInit.Levels holds for it. A click plays the click sound and opens
 * that story's rounds menu.
 */
using UnityEngine;

public class MenuLevelsResult : MonoBehaviour {
	GUIText text;
	int me;
	int score;

	void Awake() {
		text = gameObject.GetComponent("GUIText") as GUIText;
	}

	void Start() {
		// The index comes from matching this object against each entry's ResultText, and it stays
		// 0 if nothing matches.
		for (int i=0; i<MenuLevelsInit.Levels.Length; i++) {
			if (MenuLevelsInit.Levels[i].ResultText == this.gameObject) {
				me = i;
			}
		}
		
		score = Save.GetTotalPoints(me);
		text.text = score.ToString();
		text.material.color = Color.yellow;
	}

	void Update () {
		if (score < 100000) {
			text.fontSize = (int)Image2d.GetResize(60, 1440);
		} else if (score < 10000000) {
			text.fontSize = (int)Image2d.GetResize(50, 1440);
		} else {
			text.fontSize = (int)Image2d.GetResize(40, 1440);
		}
		// Stories sit three to a row, so index 4 gives x 0.5 and y 0.21.
		transform.position = new Vector3(0.3f * (me % 3) + 0.20f, 0.7f - 0.4f * (me / 3) - 0.09f, 1.0f);
	}
	
	void OnMouseDown () {
		// Sound
		GameObject go = GameObject.Instantiate(GameObject.Find("MenuLevelsInit").GetComponent<MenuLevelsInit>().click) as GameObject;
		go.audio.volume = MenuInit.soundVolume;
		DontDestroyOnLoad(go);
		
		LevelInit.story = me;
		Application.LoadLevel("MenuLevelsRounds");
	}
}
