/*
 * Flies a bonus ship across the map on a random straight line at height 6 and drops random boxes
 * from it, and does nothing while the level is paused. When not flying, each frame has a 1 in 100
 * chance to start a flight. GeneratePoints sets the path and resets the frame counter, Fly places
 * the ship and announces it, and then each frame Flying moves it while DropBox may spawn a box.
 * EndFly clears the flying flag and refills the box count.
 */
using UnityEngine;

public class BonusShip : MonoBehaviour {

	// DEKLARACIE ========================================================
	public GameObject holder;
	
	public GameObject PrefabBoxBomb;
	public GameObject PrefabBoxDeath;
	public GameObject PrefabBoxStar;
	public GameObject PrefabBoxStun;
	public GameObject PrefabBoxTime;
	
	private bool    flying;
	private int     box;
	
	private Vector2 startPosition;
	private Vector2 endPosition;
	
	private int     flyingFrame;
	
	private const int    chanceFly  = 100;  // nasobok framu
	private const int    chanceDrop = 100;
	private const int    flyFrames  = 200;
	 
	// VNUTORNE FUNKCIE ==================================================
	// Use this for initialization
	void Start () {
		ResetHolder();
	}
		
	// Update is called once per frame
	void Update () {
		// ak hra bezi
		if (LevelInit.pause == false) {
			// losovanie sancne na cestovanie
			if (Random.Range(0,chanceFly) == 0  &&  flying == false) {
				GeneratePoints();
				Fly();
				flying = true;
			}
			// prave cestuje
			if (flying) {
				Flying();
				DropBox();
			}
		}
	}		

	// JEDNODUCHE FUNKCIE ================================================
	private void ResetHolder () {
		flying = false;
		// Allows at most three boxes per flight.
		box    = 3;
	}
	private void Fly () {
		holder.transform.position = new Vector3(startPosition.x, 6.0f, startPosition.y);
		LevelInit.Message(Messagetype.GYROS_FLYING);
	}
	private void Flying () {
		// Linear interpolation between the two points: at frame 100 the ship is halfway. From
		// frame 200 to 250 it keeps going, up to a quarter of the path beyond the end point.
		float x = (endPosition.x - startPosition.x) / flyFrames * flyingFrame + startPosition.x;
		float y = (endPosition.y - startPosition.y) / flyFrames * flyingFrame + startPosition.y;
		holder.transform.position = new Vector3(x, 6.0f, y);
		flyingFrame++;
		// koniec cestovania
		if (flyingFrame == flyFrames + 50) { EndFly(); }
	}
	private void EndFly () {
		ResetHolder();
	}
	
	private void GeneratePoints () {
		// The start lies on a circle of radius 30 around (12.75, 12.75). The end is on the far
		// side, skewed by up to about 0.6 radians. Example: an angle of 0 with no skew gives start
		// (42.75, 12.75) and end (-17.25, 12.75).
		float uhol  = Random.Range(0,628) / 100.0f;
		float kuzle = Random.Range(0,120) / 100.0f  -  0.6f;
		
		startPosition.x = Mathf.Cos(uhol)        * 30     + 12.75f; 
		startPosition.y = Mathf.Sin(uhol)        * 30     + 12.75f;
		endPosition.x   = Mathf.Cos(uhol+kuzle)* (-30)  + 12.75f; 
		endPosition.y   = Mathf.Sin(uhol+kuzle) * (-30)  + 12.75f;
		
		flyingFrame     = 0;
	}
	
	private void DropBox () {
		if (box > 0  &&  IsInPlayground() == true) {
			if (Random.Range(0,chanceDrop) == 0) {
				// vysledny box
				GameObject box;
				// Star comes from three of the seven cases, so it is picked three times as often
				// as each other box.
				int    pr = Random.Range(0,7);
				switch (pr) {
					case 0:  box = (GameObject)Instantiate(PrefabBoxStar);  break;
					case 1:  box = (GameObject)Instantiate(PrefabBoxStar);  break;
					case 2:  box = (GameObject)Instantiate(PrefabBoxStar);  break;
					case 3:  box = (GameObject)Instantiate(PrefabBoxBomb);  break;
					case 4:  box = (GameObject)Instantiate(PrefabBoxDeath); break;
					case 5:  box = (GameObject)Instantiate(PrefabBoxStun);  break;
					case 6:  box = (GameObject)Instantiate(PrefabBoxTime);  break;
					default: box = (GameObject)Instantiate(PrefabBoxStar);  break;
				}
				box.transform.position = new Vector3(holder.transform.position.x, 7f, holder.transform.position.z);
			
				this.box--;
				LevelInit.Message(Messagetype.BOX_IN_AIR);
			}
		}
	}
	private bool IsInPlayground () {
		// Only map size "M" has bounds. On any other size this returns false, so no box drops.
		switch (LevelInit.mapSize) {
			case "M":			
				if (holder.transform.position.x > 0.7f) {
					if (holder.transform.position.x < 24.8f) {
						if (holder.transform.position.z > 0.7f) {
							if (holder.transform.position.z < 24.8f) {
								return true;
							}
						}
					}
				}
				return false;
			default:
				Debug.Log("Bonus nieje prisposobeny na tuto velkost mapy!!!");
				return false;
		}
	}

	

}
