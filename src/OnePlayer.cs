/*
 * Controls the local player's tank. The constructor spawns it at the position and angle
 * Levels.FindTank read from the map, and LevelInit calls UpdateTank every unpaused frame.
 * UpdateTank picks one direction from the arrow keys or MobileControls.buttonDirection, translates
 * the tank along its local y axis, and sets its facing. After each step, the perpendicular
 * coordinate snaps to whichever of the two nearest lanes has a 4x4 footprint overlapping fewer
 * solid cells.
 */
using UnityEngine;

public class OnePlayer {
	
	GameObject tank;
	float speed;
	
	KeyCode lastKey;
	
	/// <summary>
	/// Frames of engine sound left: 20 while moving, minus one per idle frame; the sound stops at
	/// 0.
	/// </summary>
	int tankAudioEnd;

	/// <summary>
	/// Needs Levels.GetLevel to have filled playerTank and playerTankAngle, and LevelInit.me to be
	/// set.
	/// </summary>
	public OnePlayer() {
		tank = (GameObject) Object.Instantiate(LevelInit.myTank);
		tank.transform.position = new Vector3(Levels.playerTank[LevelInit.me].x, 0, Levels.playerTank[LevelInit.me].y);
		tank.transform.eulerAngles = Levels.playerTankAngle[LevelInit.me];
	}
	
	public GameObject Tank {
		get{return tank;}
	}
	
	public void UpdateTank() {
		try {
			// Speed is per frame: 0.09 with the bonus, otherwise 0.075, times LevelInit.gameRate.
			if(tank.GetComponent<Tank>().BonusSpeed)
				speed = 0.09f * LevelInit.gameRate;
			else
				speed = 0.075f * LevelInit.gameRate;
			
			if(!tank.audio.isPlaying)
				tank.audio.Play();
			else
				tank.audio.volume = MenuInit.soundVolume * tankAudioEnd / 10;
				
			// With nothing held, priority is Up, Down, Right, Left. Each branch refuses when
			// lastKey is a lower-priority direction, so the key held first keeps control until
			// released. Example: holding Left and then adding Up still drives left.
			if((Input.GetKey(KeyCode.UpArrow) || MobileControls.buttonDirection == 1) && (lastKey != KeyCode.DownArrow && lastKey != KeyCode.RightArrow && lastKey != KeyCode.LeftArrow)) {
				MoveTankX(0, speed, 0);
				tank.transform.eulerAngles = new Vector3(270, 0, 180);
				lastKey = KeyCode.UpArrow;
				tankAudioEnd = 20;
			}
			else if((Input.GetKey(KeyCode.DownArrow) || MobileControls.buttonDirection == 3) && (lastKey != KeyCode.RightArrow && lastKey != KeyCode.LeftArrow)) {
				MoveTankX(0, speed, 0);
				tank.transform.eulerAngles = new Vector3(270, 0, 0);
				lastKey = KeyCode.DownArrow;
				tankAudioEnd = 20;
			}
			else if((Input.GetKey(KeyCode.RightArrow) || MobileControls.buttonDirection == 2) && (lastKey != KeyCode.LeftArrow)) {
				MoveTankZ(0, speed, 0);
				tank.transform.eulerAngles = new Vector3(270, 0, 270);
				lastKey = KeyCode.RightArrow;
				tankAudioEnd = 20;
			}
			else if(Input.GetKey(KeyCode.LeftArrow) || MobileControls.buttonDirection == 4) {
				MoveTankZ(0, speed, 0);
				tank.transform.eulerAngles = new Vector3(270, 0, 90);
				lastKey = KeyCode.LeftArrow;
				tankAudioEnd = 20;
			}
			else {
				// With no direction, lastKey clears so any key can take over next frame, and the
				// sound countdown ticks.
				lastKey = KeyCode.None;
				tankAudioEnd --;
			}
			if(tankAudioEnd <= 0) {
				tank.audio.Stop();
				tankAudioEnd = 0;
			}
		}
		catch(System.Exception) {}
	}
	
	void MoveTankX(float x, float y, float z) {
		try {
			tank.transform.Translate(x, y, z);
			float newPosition = GetBetterWayX(GetNearestWaysX());
			tank.transform.position = new Vector3(newPosition, tank.transform.position.y, tank.transform.position.z);
		}
		catch(System.Exception) {}
	}
	
	void MoveTankZ(float x, float y, float z) {
		try {
			tank.transform.Translate(x, y, z);
			float newPosition = GetBetterWayZ(GetNearestWaysZ());
			tank.transform.position = new Vector3(tank.transform.position.x, tank.transform.position.y, newPosition);
		}
		catch(System.Exception) {}
	}
	
	/// <summary>
	/// Lanes lie at whole numbers plus 0.75, one unit (two cells) apart; the three around floor(x)
	/// are ranked by distance and the closest two are returned, nearest first. Example: x 3.3 gives
	/// 2.75, 3.75 and 4.75 at distances 0.55, 0.45 and 1.45, returning 3.75 then 2.75.
	/// </summary>
	float[] GetNearestWaysX() {
		float[] result = new float[2];
		float[,] ways = new float[3, 2];
		int nearest = (int) System.Math.Floor(tank.transform.position.x);
		
		for(int i = 0; i < 3; i ++) {
			ways[i, 0] = nearest + i - 1 + 0.75f;
			ways[i, 1] = System.Math.Abs(tank.transform.position.x - ways[i, 0]);
		}
		float[] temp = new float[2];
		for(int i = 0; i < 2; i ++) {
			if(ways[i + 1, 1] < ways[i, 1]) {
				temp[0] = ways[i + 1, 0]; temp[1] = ways[i + 1, 1];
				ways[i + 1, 0] = ways[i, 0]; ways[i + 1, 1] = ways[i, 1];
				ways[i, 0] = temp[0]; ways[i, 1] = temp[1];
				i = 0;
			}
		}
		result[0] = ways[0, 0];
		result[1] = ways[1, 0];
		
		return result;
	}
	
	float GetBetterWayX(float[] ways) {
		if(GetCollideBoxesCountX(ways[0]) <= GetCollideBoxesCountX(ways[1]))
			return ways[0];
		else
			return ways[1];
	}
	
	/// <summary>
	/// (x-0.75)*2 is the footprint's left column, so lane 3.75 covers columns 6–9. z maps to rows
	/// the same way, flipped through lastRow as in DrawLevel. Only non-empty cells that still have
	/// an Up object count, so block and wood cells never do.
	/// </summary>
	int GetCollideBoxesCountX(float x) {
		int count = 0;
		int lastRow = LevelInit.map.GetLength(0) - 1;
		int myTankX = (int)System.Math.Round((x - 0.75f) * 2);
		int myTankZ = (int)System.Math.Round((tank.transform.position.z - 0.75f) * 2);
		for(int i = myTankX; i < myTankX + 4; i ++) {
			for(int j = myTankZ; j < myTankZ + 4; j ++) {
				// Out-of-grid cells throw; the callers' catch then keeps the move unsnapped, so the
				// tank still drives along the edge lanes.
				if(LevelInit.map[lastRow - j, i].Type != MapPartType.empty && LevelInit.map[lastRow - j, i].Up != null)
					count ++;
			}
		}
		return count;
	}
	
	
	/// <summary>
	/// Same lane ranking as GetNearestWaysX, applied to z.
	/// </summary>
	float[] GetNearestWaysZ() {
		float[] result = new float[2];
		float[,] ways = new float[3, 2];
		int nearest = (int) System.Math.Floor(tank.transform.position.z);
		
		for(int i = 0; i < 3; i ++) {
			ways[i, 0] = nearest + i - 1 + 0.75f;
			ways[i, 1] = System.Math.Abs(tank.transform.position.z - ways[i, 0]);
		}
		float[] temp = new float[2];
		for(int i = 0; i < 2; i ++) {
			if(ways[i + 1, 1] < ways[i, 1]) {
				temp[0] = ways[i + 1, 0]; temp[1] = ways[i + 1, 1];
				ways[i + 1, 0] = ways[i, 0]; ways[i + 1, 1] = ways[i, 1];
				ways[i, 0] = temp[0]; ways[i, 1] = temp[1];
				i = 0;
			}
		}
		result[0] = ways[0, 0];
		result[1] = ways[1, 0];
		
		return result;
	}
	
	float GetBetterWayZ(float[] ways) {
		if(GetCollideBoxesCountZ(ways[0]) <= GetCollideBoxesCountZ(ways[1]))
			return ways[0];
		else
			return ways[1];
	}
	
	/// <summary>
	/// Mirrors GetCollideBoxesCountX with x taken from the tank and z from the lane; lane 2.75
	/// covers rows lastRow-4 to lastRow-7.
	/// </summary>
	int GetCollideBoxesCountZ(float z) {
		int count = 0;
		int lastRow = LevelInit.map.GetLength(0) - 1;
		int myTankX = (int)System.Math.Round((tank.transform.position.x - 0.75f) * 2);
		int myTankZ = (int)System.Math.Round((z - 0.75f) * 2);
		for(int i = myTankX; i < myTankX + 4; i ++) {
			for(int j = myTankZ; j < myTankZ + 4; j ++) {
				if(LevelInit.map[lastRow - j, i].Type != MapPartType.empty && LevelInit.map[lastRow - j, i].Up != null)
					count ++;
			}
		}
		return count;
	}
}
