/*
 * Keeps one copy of the iskri prefab in the scene, placing each new copy at height 2 on a random
 * point of the border of the square from -0.25 to 25.75 on x and z. The first coin flip picks
 * whether x or z sits on an edge, and the second picks which edge.
 */
using UnityEngine;

public class Iskri : MonoBehaviour {
	public GameObject iskri;
	private GameObject iskriInScene;
	public bool canInst = true;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (canInst)
		{
			canInst = false;
			iskriInScene = (GameObject)GameObject.Instantiate(iskri);
			
			float x, z;
			if (Random.Range(0, 2) == 0) {
				if (Random.Range(0, 2) == 0) {
					x = -0.25f;
					z = Random.Range(-0.25f, 25.75f);
				} else {
					x = 25.75f;
					z = Random.Range(-0.25f, 25.75f);
				}
			} else {
				if (Random.Range(0, 2) == 0) {
					z = -0.25f;
					x = Random.Range(-0.25f, 25.75f);
				} else {
					z = 25.75f;
					x = Random.Range(-0.25f, 25.75f);
				}
			}
			
			iskriInScene.transform.position = new Vector3(x, 2.0f, z);
		}
		
		// Unity's null comparison is true once the copy has been destroyed, so the next frame
		// spawns a new one.
		if (iskriInScene == null) {
			canInst = true;
		}
	}
}
