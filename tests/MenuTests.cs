/*
 * Drives the main menu and the level and round choice screens through the Game harness and checks
 * what each screen shows and where its buttons lead. Settings live in PlayerPrefs. A fresh store
 * from Game.NewPrefs, passed to a second Game.Start, shows what was saved. Clicks and drags give
 * screen x, y points, and the printed lines give each control's rectangle and text.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void DraggedSlidersFollowTheMouseWithOneSoundSampleAtATimeAndTheMenuButtonsSaveBothVolumes()
	{
		// Dragging the sound slider from 900 to 1100 sets 0.73 and plays a single sample. Dragging
		// the music slider from 1100 to 900 sets 0.14. Both must be read back after the menu's
		// Play button and a restart on the same prefs.
		string prefs = Game.NewPrefs();
		Game.Start(prefs: prefs);
		string shown = Game.Run("drag 900 160 1100 160");
		Assert.Contains("HorizontalSlider [853,144,337,32] 0.73", shown);
		Assert.Equal(1, Game.Count(shown, "plays soundMenu(Clone) sample"));
		Assert.Contains("HorizontalSlider [853,65,337,32] 0.14", Game.Run("drag 1100 81 900 81"));
		Game.Run(Game.Play, "frames 2");
		Game.Start(prefs: prefs);
		Assert.Equal(0.73f, MenuInit.soundVolume, 2);
		Assert.Equal(0.14f, MenuInit.musicVolume, 2);
	}

	[Fact]
	public void NicknameIsKeptCutTo16CharactersWithoutNewlines()
	{
		string prefs = Game.NewPrefs();
		Game.Start(prefs: prefs);
		// The kept name is 15 characters, Bobby and Tables_and, with the break dropped and the
		// rest cut off.
		Game.Run("type Bobby\\nTables_and_more_text", "frames 1");
		Game.Start(prefs: prefs);
		Assert.Contains("TextField [853,240,400,80] \"BobbyTables_and\"", Engine.Show());
	}

	[Theory]
	[InlineData(Game.Play, "MenuLevels", "MenuLevelsLevel.tex5")]
	[InlineData("click 600 680", "HighScores", "ico6")]
	[InlineData("click 1100 680", "Credits", "- Programmer -")]
	[InlineData("click 700 100", "ComingSoon", "comingSoon")]
	public void MenuButtonsOpenTheirScreensWhoseBackButtonReturnsToTheMenu(string button, string scene, string shown)
	{
		Game.Start();
		Assert.Contains(shown, Game.Run(button, "frames 1"));
		Assert.Equal(scene, Engine.Scene);
		Game.Run(Game.Back);
		Assert.Equal("Menu", Engine.Scene);
	}

	[Theory]
	[InlineData("click 100 680")]
	[InlineData("key Escape")]
	public void ExitAndEscapeQuit(string command)
	{
		Game.Start();
		Game.Run(command);
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void LevelChoiceShowsSixLevelsWithTheirNumbersAndSavedTotals()
	{
		Game.Start();
		// Scores of 300 and 50 for rounds 0 and 4 of story 2 add up to the 350 shown in yellow,
		// and 6 appears as a level number in white.
		Save.SaveLevelScore(2, 0, 300);
		Save.SaveLevelScore(2, 4, 50);
		string print = Game.Run(Game.Play, "frames 2");
		Assert.Equal(6, Game.Count(print, "MenuLevelsLevel.tex"));
		Assert.Contains("\"6\" #FFFFFF", print);
		Assert.Contains("\"350\" #FFEB04", print);
	}

	[Theory]
	[InlineData(1, "drag 356 60 356 200")]
	[InlineData(0, "drag 356 60 356 90")]
	[InlineData(0, "drag 356 60 356 200|frames 70|drag 356 140 356 0")]
	public void LeverSwitchesTheDifficultyOnlyWhenLetGoPastHalfWay(int difficulty, string drags)
	{
		Game.Start();
		Game.Run(Game.Play, "frames 2");
		// The drags are split on | and followed by 70 frames. A drag from 60 to 200 switches the
		// lever, one to 90 springs back, and dragging it back up returns it to 0. The count of
		// majakred objects equals the difficulty, and the plain ones make up the six.
		string print = Game.Run((drags + "|frames 70").Split('|'));
		Assert.Equal(difficulty, PlayerPrefs.GetInt("difficulty0", 0));
		Assert.Equal(difficulty, Game.Count(print, "3D majakred at"));
		Assert.Equal(6 - difficulty, Game.Count(print, "3D majak at"));
	}

	[Theory]
	[InlineData("click 550 400")]
	[InlineData("click 640 477")]
	[InlineData("click 640 569")]
	public void LevelsIconNumberAndTotalOpenItsRounds(string click)
	{
		Game.Start();
		// The three click points on the level with story index 4, its icon, its number and its
		// total, each open that story's rounds.
		Game.Run(Game.Play, "frames 2", click);
		Assert.Equal("MenuLevelsRounds", Engine.Scene);
		Assert.Equal(4, LevelInit.story);
	}

	[Fact]
	public void RoundChoiceLocksEachRoundUntilTheOneBeforeHasAScore()
	{
		Game.Start();
		Save.SaveLevelScore(1, 0, 120);
		// With only round 0 of story 1 scored, rounds 0 and 1 are open and 19 of the 21 show a
		// lock. 2 is shown as an open round number, but 3 is not.
		string print = Game.Run(Game.Play, "frames 2", Game.Story(1), "frames 1");
		Assert.Contains("\"First Contact\"", print);
		Assert.Equal(21, Game.Count(print, "MenuLevelsRound.tex1"));
		Assert.Equal(19, Game.Count(print, " kladka"));
		Assert.Contains("\"120\" #FFEB04", print);
		Assert.Contains("\"2\" #FFFFFF", print);
		Assert.DoesNotContain("\"3\" #FFFFFF", print);
	}

	[Fact]
	public void OpenRoundLoadsItsLevelBehindTheLoadingScreenWhileALockedRoundDoesNothing()
	{
		Game.Start();
		// Round 1 of story 3 has no score before it, so clicking it keeps the scene. Round 0 shows
		// the loading scene over the menu before the level starts.
		Game.Run(Game.Play, "frames 2", Game.Story(3), "frames 1", Game.Round(1), "frames 5");
		Assert.Equal("MenuLevelsRounds", Engine.Scene);
		Game.Run(Game.Round(0));
		Assert.Equal("MenuLevelsRounds+Loading", Engine.Scene);
		Game.Run("frames 10");
		Assert.Equal("Level", Engine.Scene);
		Assert.Equal(3, LevelInit.story);
		Assert.Equal(0, LevelInit.round);
		string log = Game.Log.ToString();
		Assert.Contains("IWrapper.loadLeadboltAds(YOUR_LEADBOLT_WALL_ID_", log);
		Assert.Contains("IWrapper.destroyLeadboltAds()", log);
		Assert.Contains("IWrapper.loadLeadboltAds(YOUR_LEADBOLT_BANNER_ID, 0)", log);
	}

	[Theory]
	[InlineData("click 100 680")]
	[InlineData("key Escape")]
	public void BackAndEscapeLeaveTheRoundChoice(string command)
	{
		Game.Start();
		Game.Run(Game.Play, "frames 2", Game.Story(0), "frames 1", command);
		Assert.Equal("MenuLevels", Engine.Scene);
	}
}
