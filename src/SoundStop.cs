/*
 * Destroys its own GameObject as soon as its AudioSource is not playing.
 */
using UnityEngine;

public class SoundStop : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if ( !audio.isPlaying )
			DestroyImmediate( gameObject );
	}
}
