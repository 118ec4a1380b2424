using UnityEngine;

public class effDestroyer : MonoBehaviour {
	public int life;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// life counts frames, not seconds; the object is destroyed on the frame life drops below
		// zero.
		life--;
		
		if (life < 0) {
			Destroy(gameObject);
		}
	}
}
