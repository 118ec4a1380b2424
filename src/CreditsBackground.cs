/*
 * Every frame, resizes the GUI texture to fill the screen, centred on its position.
 */
using UnityEngine;

public class CreditsBackground : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		guiTexture.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
	}
}
