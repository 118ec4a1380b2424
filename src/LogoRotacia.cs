/*
 * Faces the main camera once, then spins about y during leaderboard slide-out or pending copy.
 */
using UnityEngine;

public class LogoRotacia : MonoBehaviour {

	void Start () {
		transform.LookAt(Camera.mainCamera.transform);
	}
	
	void Update () {
		if(HighScoresInit.prepinac1 || HighScoresInit.prepis){
			iTween.RotateAdd(gameObject, iTween.Hash("time", 0.75f,"y",180f));
		}
	}
}
