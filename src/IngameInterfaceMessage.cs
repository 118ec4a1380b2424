/*
 * Holds a message for 100 frames, then lowers its alpha by 0.03333 each frame and destroys it once
 * life passes -30.
 */
using UnityEngine;

/*
 * Class for manage message
 */
public class IngameInterfaceMessage : MonoBehaviour {
	private int life;
	private Color color;
	
	void Start () {
		life = 100;
		color = guiTexture.color;
	}
	
	void Update () {
		life --;

		if (life < 0){
			color.a = color.a - 0.03333f;
			guiTexture.color = color;
		}
		
		if (life < - 30){
			Death ();
		}
	}
	
	/*
	 * Destroy from game
	 */
    void Death()
    {
		DestroyImmediate(gameObject);
    }
}
