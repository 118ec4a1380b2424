/*
 * Flickers a Light: whenever the countdown reaches zero it picks on or off with equal odds and
 * holds that for 10 to 49 frames.
 */
using UnityEngine;

public class LightBlink : MonoBehaviour {
	private bool lightEnable;
	private int interval;
	
	/// <summary>
	/// Start time
	/// </summary>
	void Start () {
		interval = 0;
	}
	
	/// <summary>
	/// Update time
	/// </summary>		
	void Update () {
		interval --;
		interval = interval < 0 ? 0 : interval;

		if (interval == 0){
			lightEnable = Random.Range(0,2) == 1;
			interval = Random.Range(10, 50);
		}
		GetComponent<Light>().enabled = lightEnable;
	}
}
