/*
 * Creates the twelve beacons at startup, all inactive. Slots 0–5 use the green prefab and slots
 * 6–11 the red one. AnimaciaPaky later activates one beacon per lever.
 */
using UnityEngine;

public class MajakyInit : MonoBehaviour 
{
	public GameObject MajakG;
	public GameObject MajakR;
	static public GameObject[] majak = new GameObject[12];
	
	void Start () 
	{
		for(int l = 0; l < 12; ++l)
		{
			if (l < 6) majak[l] = (GameObject) Instantiate(MajakG);
			else majak[l] = (GameObject) Instantiate(MajakR);
			
			majak[l].SetActive(false);
			
		}
	}
}
