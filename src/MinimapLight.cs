using UnityEngine;

/// <summary>
/// Poiontovy zdroj svetla pri minimape
/// </summary>
public class MinimapLight : MonoBehaviour {
	
	/// <summary>
	/// Open time
	/// </summary>
	void Start () {
	}
	
    /// <summary>
	/// Update time
	/// </summary>
	void Update () {
		// Turns one degree per frame, so the spin speed follows the frame rate.
		transform.eulerAngles = new Vector3(45,transform.eulerAngles.y+1,120);
	}
}
