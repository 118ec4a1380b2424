/*
 * Each frame, stretches its GUITexture to the full screen, centred on the object's position.
 */
using UnityEngine;

public class menuBackground : MonoBehaviour
{

	void Start()
	{
	
	}
	
	void Update()
	{
		guiTexture.pixelInset = new Rect( -Screen.width/2, -Screen.height/2, Screen.width, Screen.height );
	}
}
