using UnityEngine;

/// <summary>
/// Vlastnosti rozhrania
/// </summary>
public class IngameInterfaceRight : MonoBehaviour {
	
	/// <summary>
	/// Open time
	/// </summary>
	void Start () {
	
		/* Rozmery pozadia */
		guiTexture.pixelInset = new Rect(-(Screen.height/7)*3.41f,-Screen.height/7,Screen.height/7*3.41f,Screen.height/7);
	}
}
