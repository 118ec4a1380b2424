/*
 * Swaps the shared menu music object for a credits-track instance at the stored music volume.
 */
using UnityEngine;

public class CreditsInit : MonoBehaviour {

	public GameObject musicCredits;
	public GameObject click;

	void Start () {
		DestroyImmediate (MenuInit.music);
		MenuInit.music = (GameObject)Instantiate(musicCredits);
		MenuInit.music.audio.volume = MenuInit.musicVolume;
	}
}
