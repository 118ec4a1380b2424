using UnityEngine;

/// <summary>
/// Vlastnosti rozhrania
/// </summary>
public class IngameInterfacePipe : MonoBehaviour {
	
	/// <summary>
	/// Open time
	/// </summary>  
	void Start() {		
		/* Rozmery pozadia */
		guiTexture.pixelInset = new Rect(0,-Screen.height/30,Screen.width,Screen.height/30);
	}
}
