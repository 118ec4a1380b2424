/*
 * Drives one computer tank on a grid. Each Step snaps the tank's position to a grid point and
 * lists the free neighbouring points. The tank changes direction only after it reaches a new
 * point, and by a difficulty-set chance it takes the way nearest the eagle. Direction codes 0 to 3
 * mean decreasing z, decreasing x, increasing z and increasing x, both for neighbours and for the
 * line-of-fire checks. The same step fires a bullet when the eagle or a raycast target is in line
 * and fireCooldown is 0, using state on the AItank it was given and the map and eagle from
 * LevelInit.
 */
using UnityEngine;
using System.Collections;

public class AI{
	private AItank tank;
	/// <summary>
	/// Chances out of 1000 per step. They stay 0 for any difficulty other than 0, 1 or 2, so such a
	/// tank never fires and never heads for the eagle.
	/// </summary>
	private int difficulty,difShotOnEagle,difShotOnPlayer,trackEagle;
	public AI(AItank tank, int dif) {
		this.tank = tank;
		this.difficulty = dif;
		tank.direction = 0;
		tank.onGroundBegin = false;
		// Odds per step: easy 200 is 20%, medium 500 is 50%, hard 700 is 70% for shots and 800 is
		// 80% for tracking the eagle.
		switch(difficulty){
		case 0: // easy
			difShotOnEagle=200;
			difShotOnPlayer=200;
			trackEagle=200;
			break;
		case 1: // medium
			difShotOnEagle=500;
			difShotOnPlayer=500;
			trackEagle=500;
			break;
		case 2: //difficult
			difShotOnEagle=700;
			difShotOnPlayer=700;
			trackEagle=800;
			break;
		}
	}
	public void Step(){
		GetSelect ();
	}
	
	private void GetSelect(){
		Vector2 myPoint = GetMyPoint();
		ArrayList possibleWays = CheckPossibleWays(myPoint);
		
		// Direction -1 asks for a fresh random pick among the free ways once the tank is on the
		// ground.
		if(tank.onGroundBegin && tank.direction == -1) {
			int inx = Random.Range(0, possibleWays.Count);
			tank.direction = GetDirection(myPoint, (Vector2)possibleWays[inx]);
		}
		// Turns are weighed only once per new grid point; MyLastPoint is updated at the end of
		// this block so the same point is not judged twice.
		if(tank.onGroundBegin && tank.MyLastPoint != myPoint) {
			bool canKeepDirection = false;
			for(int i = 0; i < possibleWays.Count; i++) {
				if(GetDirection(myPoint, (Vector2)possibleWays[i]) == tank.direction) {
					canKeepDirection = true;
					break;
				}
			}
			if(canKeepDirection == false) {
				// With two free ways the odds are 15 in 200, 7.5%, of flipping to the reverse
				// direction. The old direction is blocked, so the reverse of the flipped one is
				// not in the list, nothing is removed below and turning back stays possible.
				if (Random.Range(0, possibleWays.Count * 100) < 15) tank.direction = GetBackWay(tank.direction);
				// Otherwise the way straight back is dropped, so a tank with any other exit does
				// not reverse; at a dead end it stays as the only option.
				if(possibleWays.Count > 1) {
					for(int i = 0; i < possibleWays.Count; i++) {
						if(GetDirection(myPoint, (Vector2)possibleWays[i]) == GetBackWay(tank.direction)) {
							possibleWays.RemoveAt(i);
							break;
						}
					}
				}
				ChooseDirection(possibleWays, myPoint);
			}
			if(canKeepDirection == true) {
				// When the counter is 21 the current direction is struck out, forcing a turn even
				// though the way ahead is free.
				if(tank.MyLastPointCounter == 21) {
					for(int i = 0; i < possibleWays.Count; i++) {
						if(GetDirection(myPoint, (Vector2)possibleWays[i]) == tank.direction) {
							possibleWays.RemoveAt(i);
							break;
						}
					}
					ChooseDirection(possibleWays, myPoint);
				}
				// Runs after the block above, so a four-way point that just lost one entry also
				// lands here; the way back is removed and the choice is made among the other two.
				if(possibleWays.Count == 3) {
					for(int i = 0; i < possibleWays.Count; i++) {
						if(GetDirection(myPoint, (Vector2)possibleWays[i]) == GetBackWay(tank.direction)) {
							possibleWays.RemoveAt(i);
							break;
						}
					}
					ChooseDirection(possibleWays, myPoint);
				}
			}
			tank.MyLastPoint = myPoint;
		}
		// && binds tighter than ||, so these are two tests, eagle in line and player in line, each
		// with its own roll and cooldown check; the raycast test runs only when the eagle test
		// fails.
		if((CheckEagleInLine(myPoint) && (Random.Range(0,1000) < difShotOnEagle && tank.fireCooldown == 0) || 
		    (CheckPlayerInLine() && Random.Range(0,1000) < difShotOnPlayer && tank.fireCooldown == 0))) {
			GameObject gula;
			SoundsType sType;
			// Tank types 1 and 3 fire the second bullet prefab with the upgrade sound.
			if(tank.type == 1 || tank.type == 3) {
				gula = MonoBehaviour.Instantiate(LevelInit.gula1) as GameObject;
				sType = SoundsType.SHOT_UPGRADE;
			}
			else {
				gula = MonoBehaviour.Instantiate(LevelInit.gula0) as GameObject;
				sType = SoundsType.SHOT_NORMAL;
			}
			LevelInit.sounds.Play(sType, tank.transform.position);
			
			gula.GetComponent<Gula>().speed = tank.bulletSpeed;
			gula.GetComponent<Gula>().shooter = tank.gameObject;
			// The bullet starts 0.542 above the tank with the tank's rotation, then Translate
			// moves it 1.2 along its own local y axis, since Translate defaults to self space.
			gula.transform.position = new Vector3(tank.transform.position.x, tank.transform.position.y + 0.542f, tank.transform.position.z);
			gula.transform.eulerAngles = tank.transform.eulerAngles;
			gula.transform.Translate(0,1.2f,0);
			// Both fire tests need fireCooldown at 0, so 20 blocks this method from firing until
			// the value is back at 0.
			tank.fireCooldown = 20;
		}
	}
	
	private Vector2 GetMyPoint() {
		Vector2 myPoint = new Vector2();
		// For directions 0 and 2, x is kept and z is snapped to the nearest value ending in .75: z
		// 3.6 gives Round(3.85) = 4, minus 0.25, so 3.75. -1 % 4 is -1 in C#, so direction -1
		// takes the else branch.
		if(tank.direction % 4 == 0 || tank.direction % 4 == 2) {
			myPoint.x = tank.transform.position.x;
			myPoint.y = (float)(System.Math.Round(tank.transform.position.z + 0.25) - 0.25); 
		}
		else {
			myPoint.x = (float)(System.Math.Round(tank.transform.position.x + 0.25) - 0.25);
			myPoint.y = tank.transform.position.z;
		}
		return myPoint;
	}
	
	private ArrayList CheckPossibleWays(Vector2 myPoint) {
		Vector2[] neighbours = new Vector2[4];
		ArrayList possibleWays = new ArrayList();
		
		// up
		neighbours[0].x = myPoint.x;
		neighbours[0].y = myPoint.y - 1;
		
		// left
		neighbours[1].x = myPoint.x - 1;
		neighbours[1].y = myPoint.y;
		
		// bottom
		neighbours[2].x = myPoint.x;
		neighbours[2].y = myPoint.y + 1;
		
		// right
		neighbours[3].x = myPoint.x + 1;
		neighbours[3].y = myPoint.y;
		
		for(int i = 0; i < 4; i++) {
			if(CheckWay(neighbours[i]) == true) {
				possibleWays.Add(neighbours[i]);
			}
		}
		return possibleWays;
	}
	
	private bool CheckWay(Vector2 possiblePoint) {
		int counter = 0;
		// Maps a grid point to the corner of a 4 by 4 block of map cells. With GetLength(1) 52 and
		// point (2.75, 3.75), row is 52 - 5.5 - 4 = 42.5 and column 4.5, truncated to (42, 4). All
		// 16 cells must have no Up object.
		Vector2 p = new Vector2(LevelInit.map.GetLength(1) - (possiblePoint.y - 1) * 2 - 4, (possiblePoint.x - 1) * 2 + 1);
		for(int i = 0; i < 4; i++) {
			for(int j = 0; j < 4; j++) {
				// A cell whose lookup throws, such as one past the map edge, is not counted, so
				// the point is treated as blocked.
				try {
				if(LevelInit.map[(int)p.x + i, (int)p.y + j].Up == null)
					counter++;
				}
				catch(System.Exception) {}
			}
		}
		
		if(counter == 16) return true;
		else return false;
	}
	
	/// <summary>
	/// x is compared before y, so a diagonal target counts as left or right; equal points fall
	/// through to 0.
	/// </summary>
	private int GetDirection(Vector2 me, Vector2 dir) {
		if(me.x > dir.x) return 1;
		else if(me.x < dir.x) return 3;
		else if(me.y > dir.y) return 0;
		else if(me.y < dir.y) return 2;
		return 0;
	}
	
	/// <summary>
	/// Unknown codes such as -1 map to 0.
	/// </summary>
	private int GetBackWay(int dir) {
		if(dir == 0) return 2;
		else if (dir == 2) return 0;
		else if (dir == 1) return 3;
		else if (dir == 3) return 1;
		return 0;
	}
	
	private bool CheckEagleInLine(Vector2 me) {
		// True when the eagle is within 0.5 on the cross axis and lies ahead in the travel
		// direction; any exception while reading the eagle yields false.
		try {
		if(tank.direction == 0) { // go up
			if(Mathf.Abs(tank.transform.position.x - LevelInit.eagle.transform.position.x) < 0.5) {
				if(tank.transform.position.z > LevelInit.eagle.transform.position.z) {
					return true;
				}
			}
		}
		else if(tank.direction == 1) {
			if(Mathf.Abs(tank.transform.position.z - LevelInit.eagle.transform.position.z) < 0.5) {
				if(tank.transform.position.x > LevelInit.eagle.transform.position.x) {
					return true;
				}
			}
		}
		else if(tank.direction == 2) {
			if(Mathf.Abs(tank.transform.position.x - LevelInit.eagle.transform.position.x) < 0.5) {
				if(tank.transform.position.z < LevelInit.eagle.transform.position.z) {
					return true;
				}
			}
		}
		else if(tank.direction == 3) {
			if(Mathf.Abs(tank.transform.position.z - LevelInit.eagle.transform.position.z) < 0.5) {
				if(tank.transform.position.x < LevelInit.eagle.transform.position.x) {
					return true;
				}
			}
		}
		}
		catch(System.Exception) {}
		return false;
	}
	
	private bool CheckPlayerInLine() {
		RaycastHit hit;
		Vector3 fwd;
		
		if(tank.direction == 0) fwd = new Vector3(0, 0, -1);
		else if(tank.direction == 1) fwd = new Vector3(-1, 0, 0);
		else if(tank.direction == 2) fwd = new Vector3(0, 0, 1);
		else fwd = new Vector3(1, 0, 0);
		
		// Cast from 1 above the tank and 0.3 along +z, up to 100 units; direction -1 uses the +x
		// ray.
		Physics.Raycast(new Vector3(tank.transform.position.x, tank.transform.position.y + 1, tank.transform.position.z + 0.3f), fwd, out hit, 100);
		// The Raycast result is ignored: with no hit, hit.transform is null, the name read throws
		// and the method returns false.
		try {
			// A hit on a tank clone always counts; stone for types 1 and 3, or a wall, counts half
			// the time; anything else counts 1 time in 50.
			if(hit.transform.name == "tank(Clone)") {
				return true;
			}
			else if((tank.type == 1 || tank.type == 3) && hit.transform.name == "groundStone(Clone)") {
				if(Random.Range(0,2) == 0) return true;
			}
			else if(hit.transform.name == "groundWall(Clone)") {
				if(Random.Range(0,2) == 0) return true;
			}
			else if(Random.Range(0,50) == 0) return true;
		}
		catch(System.Exception) {}
		return false;
	}
	
	private int NearestWay(ArrayList ways) {
		float nearestDistance = 1000;
		int nearest = 0;
		try {
		for(int i = 0; i < ways.Count; i++) {
			float distance = Vector2.Distance((Vector2)ways[i], new Vector2(LevelInit.eagle.transform.position.x, LevelInit.eagle.transform.position.z));
			// i == 0 takes the first way whatever its distance; for an empty list index 0 is
			// returned.
			if(i == 0 || distance < nearestDistance) {
				nearestDistance = distance;
				nearest = i;
			}
		}
		}
		catch(System.Exception) {}
		return nearest;
	}
	
	private void ChooseDirection(ArrayList ways, Vector2 myPoint) {
		// An empty list makes the index lookup throw, and the catch leaves the direction
		// unchanged.
		try {
		// For difficulties 0 to 2 this reduces to one roll against trackEagle, e.g. 800 heads for
		// the way nearest the eagle 80% of the time; any other difficulty always picks at random.
		if((difficulty == 2 && Random.Range(0,1000) < trackEagle) || (difficulty == 1 && Random.Range(0,1000) < trackEagle) || (difficulty == 0 && Random.Range(0,1000) < trackEagle)) {
			int inx = NearestWay(ways);
			tank.direction = GetDirection(myPoint, (Vector2)ways[inx]);
		}
		else {
			int inx = Random.Range(0, ways.Count);
			tank.direction = GetDirection(myPoint, (Vector2)ways[inx]);
		}
		}
		catch(System.Exception) {}
	}
}
