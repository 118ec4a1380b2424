/*
 * Shows a story's one-based number on the story menu, resizing and placing it every frame. A click
 * plays the click sound and opens that story's rounds.
 */
using UnityEngine;

public class MenuLevelsText : MonoBehaviour {
	GUIText text;
	int me;

	void Awake() {
		text = gameObject.GetComponent("GUIText") as GUIText;
	}

	void Start() {
		for (int i=0; i<MenuLevelsInit.Levels.Length; i++) {
			if (MenuLevelsInit.Levels[i].Text == this.gameObject) {
				me = i;
			}
		}
		
		text.text = (me + 1).ToString();
	}

	void Update () {
		text.fontSize = (int)Image2d.GetResize(200, 1440);
		// The offset of +0.037 puts the number just above the story's total score in the same
		// three-column grid.
		transform.position = new Vector3(0.3f * (me % 3) + 0.20f, 0.7f - 0.4f * (me / 3) + 0.037f, 1.0f);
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
