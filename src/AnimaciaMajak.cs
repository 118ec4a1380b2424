/*
 * Places a beacon over one of six grid slots every frame. Beacons 0–5 and 6–11 share slots, so
 * each green and red pair sits at the same point, slightly higher than its lever.
 */
using UnityEngine;

public class AnimaciaMajak : MonoBehaviour 
{
	private int me;
	
	void Start () 
	{
		for(int m = 0; m < MajakyInit.majak.Length; ++m)
		{
			if (MajakyInit.majak[m] == gameObject) me = m;
		}
	}
	
	/// <summary>
	/// The index is folded to 0–5, giving three columns (diff%3) and two rows (diff/3). For
	/// example, me=7 gives diff=1, so x=0.5 and y=0.7 of the screen before the offset.
	/// </summary>
	void Update () 
	{
		int diff;
		
		if (me < 6) diff = me;
		else diff = me-6;
		
		Vector2 smallerV2 = Image2d.GetResizeByHeight( 400, 450, 1440f );
		smallerV2.x/=2f;
		smallerV2.y/=3.2f;
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*(0.3f*(diff%3) + 0.2f) + smallerV2.x, Screen.height*(0.7f - 0.4f*(diff/3)) + smallerV2.y, 10));
	}
}
