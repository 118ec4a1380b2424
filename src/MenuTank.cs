/*
 * Spins the menu tank slowly around its z axis by 0.05 degrees each frame.
 */
using UnityEngine;

public class MenuTank : MonoBehaviour
{

	void Start()
	{
	
	}
	
	void Update()
	{
		transform.Rotate(0, 0, 0.05f);
	}
}
