/*
 * Titles the rounds menu with the name and tint of the current story for stories 0 to 5. Any other
 * value keeps the text and color the scene already has, and only the font size is set.
 */
using UnityEngine;

public class MenuLevelsRoundsStoryName : MonoBehaviour {
	void Start() {
		if (LevelInit.story == 0) {
			guiText.text = "Training Grounds";
			guiText.material.color = new Color(0.6f, 0.8f, 1f);
		}
		
		if (LevelInit.story == 1) {
			guiText.text = "First Contact";
			guiText.material.color = new Color(0.9f, 1f, 0.7f);
		}
		
		if (LevelInit.story == 2) {
			guiText.text = "Nightmare";
			guiText.material.color = new Color(1f, 0.55f, 0.55f);
		}
		
		if (LevelInit.story == 3) {
			guiText.text = "Eye For An Eye";
			guiText.material.color = new Color(0.55f, 4f, 0.85f);
		}
		
		if (LevelInit.story == 4) {
			guiText.text = "War Thunder";
			guiText.material.color = new Color(1f, 0.9f, 0.7f);
		}
		
		if (LevelInit.story == 5) {
			guiText.text = "Nightfall";
			guiText.material.color = new Color(0.9f, 0.7f, 1f);
		}

		guiText.fontSize = (int)Image2d.GetResize(100, 1440);
	}
}
