/*
 * Reads each slot's saved difficulty, using keys difficulty0 to difficulty5 with a default of 0.
 * It then creates the six lever instances. AnimaciaPaky reads and updates both static arrays.
 */
using UnityEngine;

public class PakyInit : MonoBehaviour 
{
	public GameObject pakaP;
	static public GameObject[] paka = new GameObject[6];
	static public int[] difficulty = new int[6];
	
	void Start () 
	{
		for(int m = 0; m < 6; ++m)
		{
			difficulty[m] = PlayerPrefs.GetInt("difficulty"+m, 0);
		}
	
		for(int n = 0; n < 6; ++n)
		{
			paka[n] = (GameObject) Instantiate(pakaP);
		}
	}
	
}
