using UnityEngine;

/// <summary>
/// Vlastnosti laveho rozhrania
/// </summary>
public class IngameInterfaceLeft : MonoBehaviour {

	/// <summary>
	/// Open time
	/// </summary>       
	void Start () {
		/* Rozmery pozadia */
		guiTexture.pixelInset = new Rect(0,-Screen.height/7,Screen.height/7*3.41f,Screen.height/7);
	}
}
