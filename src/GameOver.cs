using UnityEngine;

public class GameOver : MonoBehaviour {
	private int counter;
	// Use this for initialization
	void Start () {	
		// Hidden until OnGUI counts past 115 frames.
		guiTexture.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Counts frames, so delays here vary with frame rate.
		counter++;
		if(counter == 101)
			LevelInit.sounds.Play(SoundsType.DOORS, new Vector3(0,0,0));
		if(counter == 101){
			Instantiate(Resources.Load("Level/resultDoor/resultDoor"));
		}
		if(counter == 200){
			Application.LoadLevel("MenuLevelsRounds");
		}
	}
	void OnGUI(){
		if(counter > 115)
			guiTexture.enabled = true;
	}
}
