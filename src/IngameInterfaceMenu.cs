/*
 * Sizes the menu button and toggles pause when it is clicked during play. While paused, it draws a
 * four-button menu plus an optional full-screen controls image.
 */
using UnityEngine;

/// <summary>
/// Vlastnosti rozhrania
/// </summary>
public class IngameInterfaceMenu : MonoBehaviour {
	public GUISkin skin;
	public GUISkin empty;
	public Texture controlsTex;
	private bool controls;
	
	/// <summary>
	/// Open time
	/// </summary>   
	void Start () {	
		/* Rozmery pozadia */
		guiTexture.pixelInset = new Rect(-(Screen.height/10*5.953f)/2,-Screen.height/10,Screen.height/10*5.953f,Screen.height/10);
	}
    
	/// <summary>
	/// OnMouseDown
	/// </summary> 
	void OnMouseDown(){
		// Clicks in any other status are ignored, so pause only changes while the status is GAME.
		if (LevelInit.status == Status.GAME){
			LevelInit.pause = !LevelInit.pause;
		}
    }
	
	/// <summary>
	/// Choice menu items
	/// </summary>
	void OnGUI(){
		if (LevelInit.pause){
			GUI.skin = skin;
			GUI.BeginGroup (new Rect ((Screen.width / 2) - 150, (Screen.height / 2) - 200, 300,400));
         	GUI.Box (new Rect(0,0, 300,400),"");
         	if(GUI.Button(new Rect(50,25,200,50), "Resume")){
				// While the controls image is open, every menu button only closes it instead of
				// doing its own action; the same rule repeats for the buttons below.
				if (!controls){
					LevelInit.pause = false;
				}
				else{
					controls = false;
				}
			}
			if(GUI.Button(new Rect(50,125,200,50), "Controls")){
				if (!controls){
					controls = true;
				}
				else{
					controls = false;
				}
			}
			if(GUI.Button(new Rect(50,225,200,50), "Restart")){
				if (!controls){
					Application.LoadLevel("Level");
				}
				else{
					controls = false;
				}
			}
			if(GUI.Button(new Rect(50,325,200,50), "Main menu")){
				if (!controls){
					Application.LoadLevel("MenuLevelsRounds");
				}
				else{
					controls = false;
				}
			}
      		GUI.EndGroup ();
		}
		
		if (controls){
			GUI.skin = empty;
			// The image is a centred button covering two thirds of each screen dimension; at 1920
			// wide it is 1280 wide starting at x 320, and clicking it closes it.
			if(GUI.Button(new Rect(Screen.width/2-Screen.width/1.5f/2 , Screen.height/2-Screen.height/1.5f/2 ,Screen.width/1.5f, Screen.height/1.5f), controlsTex)){
				controls = false;
			}
		}
    }
}
