/*
 * Destroys its object on the first frame in which its audio source is not playing.
 */
using UnityEngine;

public class soundDestroyer : MonoBehaviour {
	void Update () {
		if (!audio.isPlaying)
		{
			Destroy(gameObject);
		}
	}
}
