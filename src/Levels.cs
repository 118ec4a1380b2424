/*
 * Turns a saved integer grid into MapPart cells and pulls the eagle, player tank and AI spawn
 * positions out of marker codes in it. Each finder turns a 4x4 marker block into a world position,
 * averaging x = column*0.5 and z = (rows-row-1)*0.5, then zeroes those cells. Because of this, the
 * cell switch in GetLevel sees only terrain codes. The results sit in static fields read by
 * LevelInit and OnePlayer.
 */
using UnityEngine;
using System.Collections;

public static class Levels {
	
	public static Vector2 eagle;
	public static Vector2[] playerTank;
	public static Vector3[] playerTankAngle;
	public static ArrayList aiTankSpawn;
	
	/// <summary>
	/// For each facing, two (row, column) offsets from a tank block's bottom-left cell where extra
	/// markers set its start angle: a=0 is the left column, 1 the row above, 2 the right column, 3
	/// the row below.
	/// </summary>
	public static int[,] findAngleHelper = {{-1,-1,-2,-1},
											{-4, 1, -4, 2},
											{-1, 4, -2, 4},
											{ 1, 1,  1, 2}};
	
	/// <summary>
	/// The finders must run before the switch, and FindTank needs LevelInit.countPlayers set. Cells
	/// with any code the switch doesn't match are logged and left null.
	/// </summary>
	public static MapPart[,] GetLevel(int story, int level) {
		
		int[,] saveMap = Level.Get(story, level);
		
		int x = saveMap.GetLength(0);
		int z = saveMap.GetLength(1);
		
		LevelInit.countAllOpponents = Level.GetOpponents(level);
		
		FindEagle(saveMap);
		FindTank(saveMap);
		FindSpawns(saveMap);
		
		MapPart[,] map = new MapPart[x, z];

		for(int i = 0; i < x; i ++) {
			for(int j = 0; j < z; j ++) {
				switch(saveMap[i, j]) {
					case 0: map[i, j] = new MapPart(MapPartType.empty); break;
					case 1: map[i, j] = new MapPart(MapPartType.block); break;
					case 2: map[i, j] = new MapPart(MapPartType.wall); break;
					case 3: map[i, j] = new MapPart(MapPartType.stone); break;
					case 7: map[i, j] = new MapPart(MapPartType.wood); break;
					default: Debug.Log("Mapa je zla. Nerozpoznal som ju. (" + saveMap[i, j] + ")"); break;
				}
			}
		}

		return map;
	}
	
	/// <summary>
	/// Integer division buckets the row count: 52–55 rows give M, 60–63 give L, 68–71 give XL, and
	/// any other height leaves the result empty.
	/// </summary>
	public static string GetLevelSize(MapPart[,] map) {
		string result = string.Empty;
		
		if(map.GetLength(0) / 4 == 13)
			result = "M";
		else if(map.GetLength(0) / 4 == 15)
			result = "L";
		else if(map.GetLength(0) / 4 == 17)
			result = "XL";
		
		return result;
	}
	
	/// <summary>
	/// Records and clears every code-4 cell, then divides the sums by 16 to get the centre of the
	/// 4x4 eagle block. Example: columns 10–13 and rows 48–51 of 52 give x 5.75 and z 0.75.
	/// </summary>
	public static void FindEagle(int[,] saveMap) {
		Vector2[] eagleTemp = new Vector2[16];
		int findEagle = 0;
		for(int i = 0; i < saveMap.GetLength(0); i ++) {
			for(int j = 0; j < saveMap.GetLength(1); j ++) {
				if(saveMap[i, j] == 4) {
					eagleTemp[findEagle].x = j * 0.5f;
					eagleTemp[findEagle].y = (saveMap.GetLength(0) - i - 1) * 0.5f;
					saveMap[i, j] = 0;
					findEagle ++;
				}
			}
		}
		float eagleXSumTemp = 0;
		float eagleYSumTemp = 0;
		for(int i = 0; i < 16; i ++) {
			eagleXSumTemp += eagleTemp[i].x;
			eagleYSumTemp += eagleTemp[i].y;
		}
		eagle.x = eagleXSumTemp / 16;
		eagle.y = eagleYSumTemp / 16;
	}
	
	/// <summary>
	/// A block is found by its bottom-left cell: the two cells above and the one to the right are
	/// 5, while the cell to the left and the one below are not. Its 16 cells are averaged and
	/// cleared, and its facing markers are read and cleared. Index errors at the grid edge are
	/// swallowed, skipping that candidate.
	/// </summary>
	public static void FindTank(int[,] saveMap) {
		playerTank = new Vector2[LevelInit.countPlayers];
		playerTankAngle = new Vector3 [LevelInit.countPlayers];
		
		int findTank = 0;
		for(int i = 0; i < saveMap.GetLength(0); i ++) {
			for(int j = 0; j < saveMap.GetLength(1); j ++) {
				if(saveMap[i, j] == 5) {
					try {
						if(saveMap[i - 1, j] == 5 &&
						   saveMap[i - 2, j] == 5 &&
						   saveMap[i, j + 1] == 5 &&
						   saveMap[i, j - 1] != 5 &&
						   saveMap[i + 1, j] != 5) {

							Vector2 find = new Vector2(i, j);
							Vector2 positionSum = new Vector2(0, 0);
							for(int a = 0; a < 16; a ++) {
								int searchX = (int)find.x - a / 4;
								int searchY = (int)find.y + a % 4;
								positionSum.x += searchY * 0.5f;
								positionSum.y += (saveMap.GetLength(0) - searchX - 1) * 0.5f;
								saveMap[searchX, searchY] = 0;
							}
							playerTank[findTank].x = positionSum.x / 16;
							playerTank[findTank].y = positionSum.y / 16;
							
							
							for(int a = 0; a < 4; a ++) {
								try {
									// Markers are tested after the block is cleared, so only cells
									// outside it can match; with no marker, the angle stays the
									// zero vector.
									if(saveMap[(int)find.x + findAngleHelper[a, 0], (int)find.y + findAngleHelper[a, 1]] == 5 &&
									saveMap[(int)find.x + findAngleHelper[a, 2], (int)find.y + findAngleHelper[a, 3]] == 5) {
										switch(a) {
											// These match the angles OnePlayer sets when driving:
											// 90 left, 180 up, 270 right, 0 down.
											case 0: playerTankAngle[findTank] = new Vector3(270,0,90);break;
											case 1: playerTankAngle[findTank] = new Vector3(270,0,180);break;
											case 2: playerTankAngle[findTank] = new Vector3(270,0,270);break;
											case 3: playerTankAngle[findTank] = new Vector3(270,0,0);break;
											default: break;
										}
										saveMap[(int)find.x + findAngleHelper[a, 0], (int)find.y + findAngleHelper[a, 1]] = 0;
										saveMap[(int)find.x + findAngleHelper[a, 2], (int)find.y + findAngleHelper[a, 3]] = 0;
									}
								}
								catch(System.Exception) {}
							}
							

							findTank ++;
							// This restarts the scan; the inner j++ runs next, so scanning resumes
							// at row 0, column 1.
							i = 0;
							j = 0;
						}
					}
					catch(System.Exception) {}
				}
			}
		}
	}
	
	/// <summary>
	/// Uses the same block search as FindTank, but for code 6, with bounds-guarded neighbour checks
	/// and no facing markers. The count of centres in aiTankSpawn sets how many opponents LevelInit
	/// keeps alive.
	/// </summary>
	public static void FindSpawns(int[,] saveMap) {
        aiTankSpawn = new ArrayList();
        for(int i = 1; i < saveMap.GetLength(0); i ++) {
			for(int j = 0; j < saveMap.GetLength(1); j ++) {
				if(saveMap[i, j] == 6) {
					try {
						if((i < 1 || saveMap[i - 1, j] == 6) &&
						   (j > saveMap.GetLength(1) - 2 || saveMap[i, j + 1] == 6) &&
						   (j < 1 || saveMap[i, j - 1] != 6) &&
						   (i > saveMap.GetLength(0) - 2 || saveMap[i + 1, j] != 6)) {

							Vector2 find = new Vector2(i, j);
							Vector2 positionSum = new Vector2(0, 0);
							for(int a = 0; a < 16; a ++) {
								int searchX = (int)find.x - a / 4;
								int searchY = (int)find.y + a % 4;
								positionSum.x += searchY * 0.5f;
								positionSum.y += (saveMap.GetLength(0) - searchX - 1) * 0.5f;
								saveMap[searchX, searchY] = 0;
							}

                            Vector2 spawn = new Vector2(positionSum.x / 16, positionSum.y / 16);

                            aiTankSpawn.Add(spawn);
							i = 0;
							j = 0;
						}
					}
					catch(System.Exception) {}
				}
			}
		}
    }
}
