/*
 * Destroys its object on the second Update: counter goes from 1 to 0, then to -1.
 */
using UnityEngine;

public class Points : MonoBehaviour {

	private int counter;

	void Start () {
		counter = 1;
	}

	void Update () {
		counter--;
		if(counter < 0) {
			Destroy(gameObject);
		}
	}
}
