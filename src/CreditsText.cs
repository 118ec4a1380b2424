/*
 * Every frame, rebuilds the credits text and sets its font size via Image2d.GetResize.
 */
using UnityEngine;

public class CreditsText : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		// The plain assignment resets the text, so the appends below don't pile up from frame to
		// frame.
		guiText.text = "Iron Ground\n";
		guiText.text += "v1.0\n\n";
		guiText.text += "- Programmer -\n";
		guiText.text += "John Smith\n\n";
		guiText.text += "- Graphics -\n";
		guiText.text += "Jane Roe\n\n";
		guiText.text += "- Resources, Sounds and Testing -\n";
		guiText.text += "Sam Poe\n\n";
		guiText.text += "©" + " 2013 Example Studio";
		guiText.fontSize = (int)Image2d.GetResize(60, 1080);
	}

}
