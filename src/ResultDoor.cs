using UnityEngine;

/// <summary>
/// Vlastnosti knihy vysledkov
/// </summary>
public class ResultDoor : MonoBehaviour {

	/// <summary>
	/// Zmena parametrov pri starte hry
	/// </summary>
	void Start () {
		
		/* Vysledky */
		if (Screen.width > Screen.height){
			// Scales with aspect ratio: 16:9 gives about 0.99; portrait screens use a fixed 0.5.
			float vyska = (float) Screen.width/Screen.height/1.8f;
			transform.localScale = new Vector3(vyska,vyska,vyska); //ntb wd
		}
		else{
			transform.localScale = new Vector3(0.5f,0.5f,0.5f); //telefony
		}
	}
}
