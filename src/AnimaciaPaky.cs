/*
 * Six draggable levers, one per grid slot, each switching that slot's difficulty between 0 and 1.
 * Dragging scrubs the lever animation. Releasing snaps the lever to the nearer end. When the snap
 * finishes, a coroutine saves the new difficulty to PlayerPrefs and swaps the slot's green beacon
 * (majak[me]) for the red one (majak[me+6]), or back. PakyInit and MajakyInit must have filled
 * their static arrays before Start runs here.
 */
using UnityEngine;
using System.Collections;

public class AnimaciaPaky : MonoBehaviour 
{
	private int me;
	/// <summary>
	/// Mouse y where the drag began. Zero means no drag is in progress, and WaitASec resets it to
	/// zero.
	/// </summary>
	private float start;
	private float pos;
	private float speedG = 1.2f;
	private float speedR = 2f;
	/// <summary>
	/// Nonzero while a release is settling; OnMouseDrag and OnMouseUp ignore input until WaitASec
	/// clears it.
	/// </summary>
	private int pustena;
	
	void Start () 
	{
		for(int m = 0; m < PakyInit.paka.Length; ++m)
		{
			if (PakyInit.paka[m] == gameObject) me = m;
		}
		
		transform.localScale = new Vector3(0.5f, 0.5f, -0.5f);
		
		// Shows the lever resting at its saved end: time 0 playing backward for difficulty 0, full
		// length playing forward for difficulty 1. The matching beacon is switched on.
		if (PakyInit.difficulty[me] == 0) 
		{
			transform.FindChild("paka3").animation["Anim"].time = 0;
			transform.FindChild("paka3").animation["Anim"].speed = -1;
			transform.FindChild("paka3").animation.Play("Anim");
			
			MajakyInit.majak[me].SetActive(true);
			MajakyInit.majak[me].transform.FindChild("majak").animation["animMajak"].speed = speedG;
		}
		else 
		{
			transform.FindChild("paka3").animation["Anim"].time = transform.FindChild("paka3").animation["Anim"].length;
			transform.FindChild("paka3").animation["Anim"].speed = 1;
			transform.FindChild("paka3").animation.Play("Anim");
			
			MajakyInit.majak[me+6].SetActive(true);
			MajakyInit.majak[me+6].transform.FindChild("majakred").animation["animMajak"].speed = speedR;
		}
	}
	
	void Update () 
	{
		Vector2 smallerV2 = Image2d.GetResizeByHeight( 400, 450, 1440f );
		smallerV2.x/=2f;
		smallerV2.y/=1.9f;
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*(0.3f*(me%3) + 0.2f)+smallerV2.x, Screen.height*(0.7f - 0.4f*(me/3))+smallerV2.y, 10));
	}
	void OnMouseDrag()
	{
		if ( pustena == 0 )
		{
			Vector2 mousePos = Input.mousePosition;
			
			if (start == 0) 
			{
				start = mousePos.y;
				print(me.ToString());
			}
			
			// Dragging down moves the lever from the start toward the end, and a full screen
			// height equals 6 seconds of animation. For example, at difficulty 0, dragging down
			// half the screen gives pos=3, which the scrub below clamps to the clip length.
			if (PakyInit.difficulty[me] == 1) pos = transform.FindChild("paka3").animation["Anim"].length + 6*(start-mousePos.y)/Screen.height;
			else pos = 6*(start-mousePos.y)/Screen.height;
			
			// The first drag frame starts the clip from its resting end. Later frames set its time
			// directly.
			if (!transform.FindChild("paka3").animation.IsPlaying("Anim"))
			{
				if (PakyInit.difficulty[me] == 0) 
				{
					transform.FindChild("paka3").animation["Anim"].time = 0;
					transform.FindChild("paka3").animation["Anim"].speed = 1;
					transform.FindChild("paka3").animation.Play("Anim");
				}
				else 
				{
					transform.FindChild("paka3").animation["Anim"].time = transform.FindChild("paka3").animation["Anim"].length;
					transform.FindChild("paka3").animation["Anim"].speed = -1;
					transform.FindChild("paka3").animation.Play("Anim");
				}
			}
			else 
			{
				transform.FindChild("paka3").animation["Anim"].time = Mathf.Min(transform.FindChild("paka3").animation["Anim"].length, Mathf.Max(0f, pos));
			}
		}
	}
	void OnMouseUp()
	{
		if ( pustena == 0 )
		{
			pustena = 1;
		
			// For example, with a length of 1 and pos=0.3, the lever plays backward and WaitASec
			// commits difficulty 0 after 0.3 seconds. A pos past the ends is not clamped here, so
			// the wait time can come out negative or longer than the clip.
			if (pos <= transform.FindChild("paka3").animation["Anim"].length/2)
			{
				transform.FindChild("paka3").animation["Anim"].speed = -1;
				StartCoroutine(WaitASec(pos, 0));
			}
			else 
			{
				transform.FindChild("paka3").animation["Anim"].speed = 1;
				StartCoroutine(WaitASec(transform.FindChild("paka3").animation["Anim"].length-pos, 1));
			}
		}
	}
	/// <summary>
	/// Runs once the snap animation ends. If the difficulty changed, it copies the animation time
	/// and position to the other colour's beacon before swapping which one is active, so the beacon
	/// carries on from the same point.
	/// </summary>
	IEnumerator WaitASec(float waitTime, int diff) 
	{
		yield return new WaitForSeconds(waitTime);
		
		if (PakyInit.difficulty[me] != diff)
		{
			PakyInit.difficulty[me] = diff;
			PlayerPrefs.SetInt("difficulty"+me, diff);
			
			if (diff == 0)
			{
				MajakyInit.majak[me].transform.FindChild("majak").animation["animMajak"].time = MajakyInit.majak[me+6].transform.FindChild("majakred").animation["animMajak"].time;
				MajakyInit.majak[me].transform.position = MajakyInit.majak[me+6].transform.position;
				MajakyInit.majak[me].transform.FindChild("majak").animation["animMajak"].speed = speedG;
				
				MajakyInit.majak[me+6].SetActive(false);
				MajakyInit.majak[me].SetActive(true);
			}
			else
			{
				MajakyInit.majak[me+6].transform.FindChild("majakred").animation["animMajak"].time = MajakyInit.majak[me].transform.FindChild("majak").animation["animMajak"].time;
				MajakyInit.majak[me+6].transform.position = MajakyInit.majak[me].transform.position;
				MajakyInit.majak[me+6].transform.FindChild("majakred").animation["animMajak"].speed = speedR;
				
				MajakyInit.majak[me].SetActive(false);
				MajakyInit.majak[me+6].SetActive(true);
			}
		}
		
		
		pustena = 0;
		start = 0;
	}
}
