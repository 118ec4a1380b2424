/*
 * Calls Levels.GetLevel twice for story 0, round 0 with one player. It checks the eagle, the
 * tank's position and facing, the three opponent spawns and the opponent total. The returned grid
 * must be medium size and hold only empty, wall and stone cells.
 */
using UnityEngine;
using Xunit;

public class LevelDataTests
{
	[Fact]
	public void GetLevelFindsTheEagleTheTankWithItsFacingAndThreeSpawnsAndLeavesNoMarkers()
	{
		// As LevelInit.Start calls it, twice: Get must hand out a new grid each time.
		LevelInit.countPlayers = 1;
		Levels.GetLevel(0, 0);
		MapPart[,] map = Levels.GetLevel(0, 0);
		Assert.Equal(new Vector2(12.75f, 0.75f), Levels.eagle);
		Assert.Equal(new Vector2(8.75f, 2.75f), Levels.playerTank[0]);
		Assert.Equal(new Vector3(270, 0, 180), Levels.playerTankAngle[0]);
		Assert.Equal(new[] { new Vector2(0.75f, 24.75f), new Vector2(12.75f, 24.75f), new Vector2(24.75f, 24.75f) }, Levels.aiTankSpawn.ToArray(typeof(Vector2)));
		Assert.Equal(20, LevelInit.countAllOpponents);
		Assert.Equal("M", Levels.GetLevelSize(map));
		foreach (MapPart part in map)
			Assert.Contains(part.Type, new[] { MapPartType.empty, MapPartType.wall, MapPartType.stone });
	}
}
