/*
 * Plays whole levels through the Game and Engine harness and checks gameplay: drawing the map,
 * driving and lanes, shells breaking bricks and stones, opponents, bonus boxes, the pause and
 * result screens and point counting. Each test starts with Game.Start and Game.Level, then feeds
 * frames, keys, stick moves and clicks to Game.Run, whose returned text lists what was drawn,
 * played or shown. Helpers build shells and boxes straight from prefabs at chosen points. Results
 * are read from the static state on LevelInit, such as map, opponents, status and the point
 * tallies.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Z Euler angles used as headings: 180 moves up the field toward larger z, 0 moves down and
	/// 270 moves right.
	/// </summary>
	const float Up = 180, Down = 0, Right = 270;

	/// <summary>
	/// The first player's tank in the running level, as LevelInit keeps it.
	/// </summary>
	static GameObject Tank
	{
		get { return LevelInit.players[0].Tank; }
	}

	/// <summary>
	/// Copies the prefab and moves only the copy's position; its rotation is the prefab's.
	/// </summary>
	static GameObject Make(GameObject prefab, Vector3 at)
	{
		var made = (GameObject)Object.Instantiate(prefab);
		made.transform.position = at;
		return made;
	}

	/// <summary>A shell as the tanks fire it, flying along the heading.</summary>
	static GameObject Shell(GameObject prefab, float x, float z, float heading, GameObject shooter)
	{
		// The 270 x rotation with the heading on z matches the Up, Down and Right constants. The
		// shooter is what Shells filters on, and the tests that shoot the player's tank pass null.
		GameObject shell = Make(prefab, new Vector3(x, 1.042f, z));
		shell.GetComponent<Gula>().speed = 0.125f;
		shell.GetComponent<Gula>().shooter = shooter;
		shell.transform.eulerAngles = new Vector3(270, 0, heading);
		return shell;
	}

	static GameObject BoxPrefab(string box)
	{
		// Reads the public field PrefabBox plus the given name, by reflection, from the BonusShip
		// in the scene. The name must therefore match a field suffix such as Star, Bomb, Stun,
		// Time or Death, or GetField returns null and the GetValue call throws.
		BonusShip ship = Object.FindObjectOfType<BonusShip>();
		return (GameObject)typeof(BonusShip).GetField("PrefabBox" + box).GetValue(ship);
	}

	/// <summary>Drops a box of the bonus ship's on the tank and lets it be picked up.</summary>
	static string Pickup(string box)
	{
		// The box appears right on the tank, and four frames give it time to be collected; the
		// returned print carries the pickup's messages, such as which bonus a Star gave.
		Make(BoxPrefab(box), Tank.transform.position);
		return Game.Run("frames 4");
	}

	/// <summary>
	/// Counts the live shells of the player's tank that come from the named prefab, since
	/// Instantiate names each copy with a (Clone) suffix.
	/// </summary>
	static int Shells(string name)
	{
		int n = 0;
		foreach (Gula g in Object.FindObjectsOfType<Gula>())
			if (g.shooter == Tank && g.name == name + "(Clone)") n++;
		return n;
	}

	/// <summary>
	/// A destroyed Unity object tests false, so only opponents whose tank still exists are counted.
	/// </summary>
	static int Alive()
	{
		int n = 0;
		foreach (Opponent o in LevelInit.opponents)
			if (o.Tank) n++;
		return n;
	}

	/// <summary>
	/// A cell is taken as broken once the Up of its map part is null.
	/// </summary>
	static bool Gone(int row, int column)
	{
		return LevelInit.map[row, column].Up == null;
	}

	[Fact]
	public void LevelDrawsTheMapAndStartsTheStorysSceneAndTheInterface()
	{
		Game.Start();
		Game.Level(story: 2);
		string print = Game.Run("frames 40");
		int bricks = 0, stones = 0;
		// Raw cells of value 2 are counted as bricks and 3 as stones, and the drawn copies must
		// match those counts one for one.
		foreach (int cell in Level.Get(2, 0))
		{
			if (cell == 2) bricks++;
			if (cell == 3) stones++;
		}
		Assert.Contains("3D groundWall(Clone) x" + bricks, print);
		Assert.Contains("3D groundStone(Clone) x" + stones, print);
		Assert.Contains("3D eagle(Clone) at (12.75, 0.7, 0.75)", print);
		Assert.Contains("3D tank(Clone) at (8.75, 0.5, 2.75)", print);
		Assert.Equal(3, Game.Count(print, "3D aitankSpawn(Clone)"));
		// The right and top border walls sit at 25.75, one unit past the spawns on 24.75.
		Assert.Equal(25.75f, LevelInit.wallRight.transform.position.x);
		Assert.Equal(25.75f, LevelInit.wallTop.transform.position.z);
		Assert.Contains("plays DST-BloodAndIron(Clone)", print);
		Assert.Contains("3D iskri(Clone)", print);
		Assert.NotNull(Object.FindObjectOfType<LightBlink>());
		Game.Shows(print, "\"0\" #", "\"0/20\"", "bar anim bar_anim", "GUITexture [1038,101,232,252] minimapPanel", "pauseButton", "joystick", "fireButton", "\"60.00\"");
		// A click slides the map panel to the right; the next one brings it back.
		Assert.Contains("GUITexture [1247,101,232,252] minimapPanel", Game.Run("click 1050 300", "frames 20"));
		Assert.Contains("GUITexture [1038,101,232,252] minimapPanel", Game.Run("click 1260 300", "frames 20"));
	}

	[Fact]
	public void TankDrivesOnItsLanesWithTheArrowsOrTheStickAndWallsStopIt()
	{
		Game.Start();
		Game.Level();
		Game.Run("key LeftArrow 27", "key UpArrow 120");
		// The brick block above begins at z 7.75; the tank reaches one unit short of it.
		Assert.Equal(6.75f, Tank.transform.position.x, 3);
		Assert.Equal(6.75f, Tank.transform.position.z, 3);
		// Over 21 frames of the stick pushed right, the expected x allows 20 steps of 0.075, from
		// 6.75 to 8.25, while z stays on its lane.
		Game.Run("stick 1 0 21");
		Assert.Equal(6.75f + 20 * 0.075f, Tank.transform.position.x, 3);
		Assert.Equal(6.75f, Tank.transform.position.z, 3);
	}

	[Fact]
	public void ALaneThatWallsWouldCoverGivesWayToTheFreeOne()
	{
		Game.Start();
		Game.Level();
		// Nearer to the lane at 5.75, which the brick block at x 5.75 to 7.75 covers.
		Tank.transform.position = new Vector3(5.4f, 0.5f, 8.75f);
		// At x 5.4 the tank is 0.35 from the covered lane and 0.65 from lane 4.75, yet one frame
		// of pressing up must put it on 4.75.
		Game.Run("key UpArrow 1");
		Assert.Equal(4.75f, Tank.transform.position.x, 3);
	}

	[Fact]
	public void TankFiresOneShellEvery20FramesAndTheUpgradedShellOnceItHasThatBonus()
	{
		Game.Start();
		Game.Level();
		// 41 frames of held Space at one shell per 20 frames leave three shells in flight.
		Game.Run("key Space 41");
		Assert.Equal(3, Shells("gula0"));
		// After 200 frames the earlier shells are gone, and 21 frames of the fire command allow
		// two more.
		Game.Run("frames 200", "fire 21");
		Assert.Equal(2, Shells("gula0"));
		// A Star gives one of several bonuses, so it is picked up again, 130 frames apart and at
		// most ten times, until the print names sharpshooter; after that a shot must come from the
		// gula1 prefab.
		for (int i = 0; i < 10 && !Pickup("Star").Contains("sharpshooter"); i++) Game.Run("frames 130");
		Game.Run("frames 200", "key Space 1");
		Assert.Equal(1, Shells("gula1"));
	}

	[Fact]
	public void OpponentsAppearAtTheSpawnsAfterTheEffectThenDriveTurnAndFire()
	{
		Game.Start();
		Game.Level();
		// 140 frames cover the spawn effect, after which three opponents exist and no spawn effect
		// is printed.
		string print = Game.Run("frames 140");
		Assert.Equal(3, Alive());
		Assert.DoesNotContain("aitankSpawn", print);
		Assert.Equal(3, LevelInit.releasedOpponents);
		AItank opponent = Object.FindObjectOfType<AItank>();
		var directions = new System.Collections.Generic.HashSet<int>();
		bool fired = false;
		// Over 300 frames the opponent found first must take more than one direction, and a normal
		// shot sound must play.
		for (int i = 0; i < 300; i++)
		{
			Engine.Frame();
			if (opponent) directions.Add(opponent.direction);
			fired |= Engine.Show().Contains("plays sound soundShotNormal");
		}
		Assert.True(directions.Count > 1);
		Assert.True(fired);
	}

	[Fact]
	public void OnceAllOpponentsAreReleasedNoneAppearsAgain()
	{
		Game.Start();
		Game.Level();
		Game.Run("frames 140");
		// Setting the released count to story 0's total before the Bomb clears the three present,
		// so none may appear in the next 200 frames.
		LevelInit.releasedOpponents = Level.GetOpponents(0);
		Pickup("Bomb");
		Assert.DoesNotContain("aitank", Game.Run("frames 200"));
		Assert.Equal(0, Alive());
	}

	[Fact]
	public void ShellBreaksTheBrickItHitsWithTheNeighbouringCell()
	{
		Game.Start();
		Game.Level();
		// Fired right at z 2.75, the shell meets the eagle's wall between rows 45 and 46.
		Game.Run("key RightArrow 1", "key Space 1", "frames 30");
		Assert.True(Gone(44, 20) && Gone(45, 20) && Gone(46, 20) && Gone(47, 20));
		Assert.False(Gone(48, 20) || Gone(45, 21));
	}

	// The block of bricks at rows 32-35 and the stones at rows 16-19 both cover columns 12-15.
	[Theory]
	[InlineData(0, 35, 6.4f, 14)]
	[InlineData(0, 35, 6.6f, 12)]
	[InlineData(1, 19, 6.4f, 14)]
	[InlineData(1, 19, 6.6f, 12)]
	public void ShellFromBelowBreaksTheCellAndItsNeighbourOnTheFarSide(int power, int row, float x, int neighbour)
	{
		Game.Start();
		Game.Level();
		// The target row is counted from the bottom and scaled by 0.5 per row, then moved 0.5
		// further down, so the shell starts just below that row.
		float below = (LevelInit.map.GetLength(0) - row - 1) * 0.5f - 0.5f;
		Shell(power == 0 ? LevelInit.gula0 : LevelInit.gula1, x, below, Up, Tank);
		Game.Run("frames 10");
		// Which side of column 13 breaks depends on x: 6.4 takes column 14 and 6.6 takes column
		// 12. The other neighbour, 26 - neighbour, must stay, along with column 15 and the row
		// above.
		Assert.True(Gone(row, 13) && Gone(row, neighbour));
		Assert.False(Gone(row, 26 - neighbour) || Gone(row, 15) || Gone(row - 1, 13));
	}

	[Fact]
	public void NormalShellLeavesAStone()
	{
		Game.Start();
		Game.Level();
		// A normal gula0 shell fired from z 15.5 at the stones of row 19 only shows the collision
		// effect and leaves columns 13 and 14 standing.
		Shell(LevelInit.gula0, 6.4f, 15.5f, Up, Tank);
		Assert.Contains("3D shot_colision(Clone)", Game.Run("frames 10"));
		Assert.False(Gone(19, 13) || Gone(19, 14));
	}

	[Fact]
	public void ShellDestroysAnOpponentAndScoresIt()
	{
		Game.Start();
		Game.Level();
		Game.Run("frames 140");
		AItank opponent = Object.FindObjectOfType<AItank>();
		int type = opponent.type;
		string print = "";
		// Before each of up to four shots the opponent is put back ahead of the tank on lane 8.75,
		// since one hit may not destroy it.
		for (int shot = 0; shot < 4 && LevelInit.deadTanks == 0; shot++)
		{
			if (opponent) opponent.transform.position = new Vector3(8.75f, 0.5f, 5);
			print = Game.Run("key Space 1", "frames 20");
		}
		Assert.Equal(1, LevelInit.deadTanks);
		// The points kept for this opponent's type must be above zero and also printed as the last
		// text of a TextMesh line.
		int points = LevelInit.typeOfDeadTanks[type];
		Assert.True(points > 0);
		Assert.Contains("enemyDown", print);
		Assert.Contains(print.Split('\n'), line => line.StartsWith("  TextMesh") && line.EndsWith("\"" + points + "\""));
	}

	[Fact]
	public void ShellIsRemovedAtTheFieldsEdge()
	{
		Game.Start();
		Game.Level();
		Game.Run("key Space 1");
		Gula shell = Object.FindObjectOfType<Gula>();
		float farthest = 0;
		// The shell is stepped until it is destroyed, keeping its last z; that z must be past
		// 25.5, so it was removed at the edge and not earlier.
		for (int i = 0; i < 200 && shell; i++)
		{
			farthest = shell.transform.position.z;
			Engine.Frame();
		}
		Assert.False(shell);
		Assert.True(farthest > 25.5f);
	}

	[Fact]
	public void BonusShipDropsABoxThatFallsToTheGroundAndFadesWhenLeftAlone()
	{
		Game.Start();
		Game.Level();
		BonusBox box = null;
		// Up to 600 frames are spent waiting for the bonus ship to drop a box.
		for (int i = 0; i < 600 && box == null; i++)
		{
			Engine.Frame();
			box = Object.FindObjectOfType<BonusBox>();
		}
		Assert.Contains("boxInAir", Game.Run("frames 1"));
		Game.Run("frames 150");
		// After 150 frames the box has landed: its height stops changing and stays below about 2.
		float rest = box.transform.position.y;
		Game.Run("frames 10");
		Assert.Equal(rest, box.transform.position.y);
		Assert.True(rest < 2.01f);
		float alpha = 1;
		// The lowest alpha of the box's material is tracked until it is destroyed, which shows it
		// faded before it went.
		for (int i = 0; i < 1300 && box; i++)
		{
			alpha = Mathf.Min(alpha, box.polgula.renderer.material.color.a);
			Engine.Frame();
		}
		Assert.False(box);
		Assert.True(alpha < 0.5f);
	}

	[Fact]
	public void ShellFiredAlongTheLaneRemovesABoxOnTheGround()
	{
		Game.Start();
		Game.Level();
		// A Stun box lies on lane 8.75 at z 9, ahead of the tank facing up; one shot along the
		// lane must remove it.
		GameObject box = Make(BoxPrefab("Stun"), new Vector3(8.75f, 0, 9));
		Game.Run("frames 5", "fire", "frames 60");
		Assert.False(box);
	}

	[Fact]
	public void StarGivesOneOfItsBonusesAndScores()
	{
		Game.Start();
		Game.Level();
		string print = Pickup("Star");
		Assert.True(print.Contains("golem") || print.Contains("fastAndFurious") || print.Contains("sharpshooter"));
		// The Star must add to the tally at index 4 of typeOfEffects, and its box must not stay in
		// the scene.
		Assert.True(LevelInit.typeOfEffects[4] > 0);
		Assert.DoesNotContain("BoxStar", print);
	}

	[Fact]
	public void BombDestroysAndScoresEveryOpponent()
	{
		Game.Start();
		Game.Level();
		Game.Run("frames 140");
		Assert.Contains("fireInTheHole", Pickup("Bomb"));
		Assert.Equal(3, LevelInit.deadTanks);
		Assert.True(LevelInit.typeOfEffects[0] > 0);
	}

	[Fact]
	public void StunStopsTheOpponentsFor5To11Seconds()
	{
		Game.Start();
		Game.Level();
		Game.Run("frames 140");
		Assert.Contains("stayMyBaby", Pickup("Stun"));
		AItank opponent = Object.FindObjectOfType<AItank>();
		// Speed must still be zero 280 frames after the Stun and must be above zero after 400
		// more.
		Assert.Equal(0, opponent.speed);
		// So that the other opponents' shells can't destroy it before its stun ends.
		opponent.life = 100;
		Game.Run("frames 280");
		Assert.Equal(0, opponent.speed);
		Game.Run("frames 400");
		Assert.True(opponent.speed > 0);
	}

	[Theory]
	[InlineData(null, 101)]
	[InlineData("Time", 0)]
	public void ShellOnTheTankEndsTheGameUnlessItIsImmortal(string box, int status)
	{
		Game.Start();
		Game.Level();
		if (box != null) Assert.Contains("immortality", Pickup(box));
		// A shell with no shooter heads down from z 4 on the tank's lane and meets the tank at z
		// 2.75 within two frames. The status becomes 101 when the tank dies and stays 0 when it is
		// immortal.
		Shell(LevelInit.gula0, 8.75f, 4, Down, null);
		Game.Run("frames 2");
		Assert.Equal(status, LevelInit.status);
	}

	[Fact]
	public void ImmortalityEndsAfter10Seconds()
	{
		Game.Start();
		Game.Level();
		Pickup("Time");
		// 610 frames outlast the Time bonus, so the same shell then fails the game.
		Game.Run("frames 610");
		Shell(LevelInit.gula0, 8.75f, 4, Down, null);
		Assert.Contains("youFailed", Game.Run("frames 3"));
	}

	[Fact]
	public void LifeShieldTakesOneShellInsteadOfTheTank()
	{
		Game.Start();
		Game.Level();
		// Stars are picked up until one gives golem. The first shell then only plays the no-kill
		// hit sound, and the second changes the status from 0.
		for (int i = 0; i < 10 && !Pickup("Star").Contains("golem"); i++) Game.Run("frames 130");
		Shell(LevelInit.gula0, 8.75f, 4, Down, null);
		Assert.Contains("soundBulletTankNoKill", Game.Run("frames 3"));
		Shell(LevelInit.gula0, 8.75f, 4, Down, null);
		Game.Run("frames 3");
		Assert.NotEqual(0, LevelInit.status);
	}

	[Theory]
	[InlineData(null, "suicide", false)]
	[InlineData("Time", "bombDefuse", true)]
	public void SkullKillsUnlessTheTankIsImmortal(string first, string message, bool survives)
	{
		Game.Start();
		Game.Level();
		if (first != null) Pickup(first);
		Assert.Contains(message, Pickup("Death"));
		Assert.Equal(survives, LevelInit.status == Status.GAME);
	}

	[Fact]
	public void PauseMenuResumesShowsTheControlsAndLeavesForTheRoundChoice()
	{
		Game.Start();
		Game.Level();
		string print = Game.Run("key Escape");
		// A click at 640,210 resumes. A click at 640,30 opens the menu again, and Return also
		// resumes. A click at 640,310 shows the controls picture, a click at 300,500 closes it,
		// and 640,510 leaves for the round choice.
		Assert.True(LevelInit.pause);
		Game.Shows(print, "\"Resume\"", "\"Controls\"", "\"Restart\"", "\"Main menu\"");
		Game.Run("click 640 210");
		Assert.False(LevelInit.pause);
		Game.Run("click 640 30", "key Return");
		Assert.False(LevelInit.pause);
		Game.Run("click 640 30");
		Assert.Contains("Button [213,120,853,480] controlsTex", Game.Run("click 640 310"));
		Assert.DoesNotContain("controlsTex", Game.Run("click 300 500"));
		Game.Run("click 640 510", "frames 1");
		Assert.Equal("MenuLevelsRounds", Engine.Scene);
	}

	[Fact]
	public void PauseMenuRestartsTheLevel()
	{
		Game.Start();
		Game.Level();
		// Restart at 640,410 must put the tank back at its start x of 8.75 after it drove left for
		// 20 frames.
		Game.Run("key LeftArrow 20", "key Escape", "click 640 410", "frames 1");
		Assert.Equal("Level", Engine.Scene);
		Assert.False(LevelInit.pause);
		Assert.Equal(8.75f, Tank.transform.position.x);
	}

	/// <summary>Counts the copies made of the prefab it is added to.</summary>
	class Made : MonoBehaviour
	{
		/// <summary>
		/// The count is static so that every copy adds to it; the test resets it before use.
		/// </summary>
		public static int Count;

		void Awake()
		{
			Count++;
		}
	}

	[Fact]
	public void WonRoundCountsUpItsPointsAndSavesItsBestScoreWhichOpensTheNextRound()
	{
		Game.Start();
		Game.Level();
		Made.Count = 0;
		((GameObject)Resources.Load("Level/resultScreen/resultScreen")).GetComponent<ResultScreenYouwon>().sound.AddComponent<Made>();
		// Two kills are scored and then every opponent is marked dead to win. The saved round
		// score must exceed the kill points alone.
		LevelInit.CollectPoints(0, 1, 1, Vector3.zero);
		LevelInit.CollectPoints(0, 5, 14, Vector3.zero);
		LevelInit.deadTanks = LevelInit.countAllOpponents;
		Assert.Contains("levelComplete", Game.Run("frames 2"));
		int total = Save.LoadLevelScore(0, 0);
		Assert.True(total > LevelInit.GetTotalPoints());
		string print = Game.Run("frames 300");
		Assert.Contains("Label [490,110,300,100] \"Level Complete\"", print);
		Assert.Contains("Label [640,510,130,100] \"" + total + "\"", print);
		Assert.Contains("resultDoor(Clone)", print);
		// Each of the three tallies ticks with one sound of its own.
		Assert.Equal(3, Made.Count);
		Game.Run("click 960 360", "frames 1");
		Assert.Equal(1, LevelInit.round);
		Assert.Equal("Level", Engine.Scene);
		// With rounds 0 and 1 open, 19 of the 21 rounds still show a lock.
		Assert.Equal(19, Game.Count(Game.Run("key Escape", "click 640 510", "frames 1"), " kladka"));
	}

	[Fact]
	public void TimeBonusDoesNotCountTheTimeSpentInTheMenus()
	{
		// The second run spends 3000 frames in the menu before the level; equal saved scores show
		// those frames were not counted in the time bonus.
		int[] scores = new int[2];
		for (int i = 0; i < 2; i++)
		{
			Game.Start();
			Game.Run("frames " + 3000 * i);
			Game.Level();
			LevelInit.deadTanks = LevelInit.countAllOpponents;
			Game.Run("frames 2");
			scores[i] = Save.LoadLevelScore(0, 0);
		}
		Assert.Equal(scores[0], scores[1]);
	}

	[Theory]
	[InlineData("click 320 540", "MenuLevelsRounds", 3)]
	[InlineData("click 320 180", "Level", 3)]
	[InlineData("click 960 360", "Level", 20)]
	public void ResultScreenRestartsOrLeavesAndOffersNoNextRoundAfterThe21st(string button, string scene, int round)
	{
		Game.Start();
		// Saving a score for every earlier round opens the chosen one. Round 20 is the last, so
		// its result screen has no next button, and a click there leaves the round unchanged.
		for (int i = 0; i < round; i++) Save.SaveLevelScore(0, i, 10);
		Game.Level(0, round);
		LevelInit.deadTanks = LevelInit.countAllOpponents;
		Assert.Equal(round < 20, Game.Run("frames 130").Contains("levelNext"));
		Game.Run(button, "frames 1");
		Assert.Equal(scene, Engine.Scene);
		Assert.Equal(round, LevelInit.round);
	}

	[Fact]
	public void ShellOnTheEagleEndsTheGameWithTheCameraOverItAndTheDoorsBeforeTheRoundChoice()
	{
		Game.Start();
		Game.Level();
		// From the lane along the bottom row the shells meet the eagle's wall and then the eagle.
		Game.Run("key DownArrow 30", "key RightArrow 1");
		// Space is held by setting the key directly, for at most 300 frames, until the status
		// leaves GAME.
		Input.SetKey(KeyCode.Space, true);
		for (int i = 0; i < 300 && LevelInit.status == Status.GAME; i++) Engine.Frame();
		Input.SetKey(KeyCode.Space, false);
		Assert.Contains("eagleDead", Game.Run("frames 2"));
		Assert.Equal(-1, LevelInit.status);
		Game.Run("frames 90");
		GameObject camera = GameObject.Find("ingameMainCamera(Clone)");
		// 90 frames later the camera sits 10 units above the eagle's point at 12.75, 0.75.
		Assert.Equal(new Vector3(12.75f, 10, 0.75f), camera.transform.position);
		string print = Game.Run("frames 40");
		Assert.Contains("gameOver", print);
		Assert.Contains("resultDoor(Clone)", print);
		Game.Run("frames 70");
		Assert.Equal("MenuLevelsRounds", Engine.Scene);
	}

	[Theory]
	[InlineData(1, 1, 1, 0, 23, 36)]
	[InlineData(0, 1, 1, 0, 7, 36)]
	[InlineData(1, 1, 4, 9, 150, 51)]
	[InlineData(1, 1.1f, 2, 0, 55, 46)]
	[InlineData(1, 0.5f, 11, 0, 12, 36)]
	public void CollectPointsByTypeDifficultyAndSpree(int difficulty, float koef, int type, int life, int points, float spree)
	{
		Game.Start();
		Game.Level();
		LevelInit.levelDifficulty = difficulty;
		LevelInit.killingSpree = 1;
		LevelInit.CollectPoints(life, koef, type, Vector3.zero);
		Assert.Equal(points, LevelInit.GetTotalPoints());
		Assert.Equal(System.Math.Min(spree, 50), LevelInit.killingSpree);
	}

	[Fact]
	public void OpponentsThatBumpTurnAround()
	{
		Game.Start();
		Game.Level();
		Game.Run("frames 140");
		AItank[] pair = { null, null };
		int n = 0;
		foreach (Opponent o in LevelInit.opponents)
			if (n < 2 && o.Tank) pair[n++] = o.Tank.GetComponent<AItank>();
		// The pair is placed on the same row about two units apart, with opposite directions 3 and
		// 1. Within two frames they meet, and each must take the other's old direction.
		pair[0].transform.position = new Vector3(4.75f, 0.5f, 22.75f);
		pair[1].transform.position = new Vector3(6.8f, 0.5f, 22.75f);
		// Off the ground their own AI leaves their directions alone.
		pair[0].onGroundBegin = pair[1].onGroundBegin = false;
		pair[0].direction = 3;
		pair[1].direction = 1;
		// The first frame they still move along their old headings.
		Game.Run("frames 2");
		Assert.Equal(1, pair[0].direction);
		Assert.Equal(3, pair[1].direction);
	}
}
