using UnityEngine;

/// <summary>
/// Vlastnosti rozhrania
/// </summary>
public class IngameInterfaceMap : MonoBehaviour {
	public GameObject minimap;
	private bool podlaha;
	private float x;
	private float width;
	private float step;

	/// <summary>
	/// Open time
	/// </summary>    
	void Update () {      
		/* Animacia */
		if(podlaha){                
			// Each frame step moves 0.05 towards the open or closed end; it is clamped to 0..0.9.
			step +=0.05f;
		}
		else{
			step -=0.05f;
		}

		if(step > 0.9f){
			step = 0.9f;
		}
		if(step < 0.0f){
			step = 0.0f;
		}
                              
		// siria slides the panel and the minimap right by step times the panel width.
		float siria = step * (Screen.height/2.8621f* 0.9225f);
		/* Rozmery pozadia */
		x = -(Screen.height/2.75f)* 0.9225f + siria;
		width = Screen.height/2.8621f * 0.9225f;
		guiTexture.pixelInset = new Rect(x,-Screen.height/2.8621f,width,Screen.height/2.8621f);
		minimap.GetComponent<IngameInterfaceMiniMap>().guiTexture.pixelInset = new Rect(-(Screen.height/3.7f)* 1f + siria,-Screen.height/3.8621f,Screen.height/3.8621f*0.9225f,Screen.height/3.8621f);
	}

	/// <summary>
	/// OnMouseDown
	/// </summary>  
    void OnMouseDown(){
		// A click toggles podlaha and resets step to the start of the matching direction.
		podlaha = !podlaha;
		if(podlaha){
			step = 0f;
		}
		else{
			step = .9f;
		}
    }	
}
