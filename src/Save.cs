/*
 * Stores each round's best score and the two volume settings in PlayerPrefs. Scores use keys of
 * the form score_<story>_<round> with a default of 0, and volumes default to 0.5.
 */
using UnityEngine;

public class Save : MonoBehaviour {
	public static void SaveLevelScore(int story, int round, int score) {
		// Only a strictly higher score overwrites, so an equal or lower result keeps the best.
		if (score > LoadLevelScore(story, round)) {
			PlayerPrefs.SetInt("score_" + story + "_" + round, score);
		}
	}
	
	public static int LoadLevelScore(int story, int round) {
		return PlayerPrefs.GetInt("score_" + story + "_" + round, 0);
	}
	
	public static int GetTotalPoints(int story) {
		int score = 0;
		// Sums rounds 0 to 20, which matches the 21 round slots, and counts unplayed rounds as 0.
		for (int i=0; i<21; i++) {
			score += LoadLevelScore(story, i);
		}
		return score;
	}
	
	public static float GetMusicVolume() {
		return PlayerPrefs.GetFloat("music", 0.5f);
	}
	
	public static void SetMusicVolume(float v) {
		PlayerPrefs.SetFloat("music", v);
	}
	
	public static float GetSoundVolume() {
		return PlayerPrefs.GetFloat("sound", 0.5f);
	}
	
	public static void SetSoundVolume(float v) {
		PlayerPrefs.SetFloat("sound", v);
	}
}
