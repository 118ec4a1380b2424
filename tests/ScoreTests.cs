/*
 * Each test runs a ScoreServer.Server on a free loopback port in a background thread. The tests
 * check how the game registers players, posts totals and shows the leaderboard. They either ask
 * the server directly through Answer, with parameters named par0, par1 and on, or start the game
 * with the server's url so its requests go over HTTP. Dispose stops the server, and a test may
 * stop it earlier to see how the game copes without it.
 */
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class ScoreTests : System.IDisposable
{
	readonly ScoreServer.Server server;
	readonly string url;

	public ScoreTests()
	{
		// Port 0 lets the system pick a free port, which is read back from the listener and then
		// released for the server.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = new ScoreServer.Server(port);
		new Thread(server.Serve) { IsBackground = true }.Start();
		url = "http://127.0.0.1:" + port;
	}

	public void Dispose()
	{
		server.Stop();
	}

	string Ask(string page, params string[] pars)
	{
		var q = new NameValueCollection();
		// Parameters are named by position, so their order must match what the page expects.
		for (int i = 0; i < pars.Length; i++) q["par" + i] = pars[i];
		return server.Answer("/tanks/" + page, q);
	}

	/// <summary>Registers players named A, B, ... with the scores, in the story's ranking.</summary>
	void Players(int story, params int[] scores)
	{
		// Each name is sent as the hex form of a letter, with x and 0 as the other parameters, and
		// the id the registration returns is used to post that player's score.
		for (int i = 0; i < scores.Length; i++)
		{
			int score = scores[i];
			string id = Ask("player_insert_update.php", HighScores.ConvertStringToHex(((char)('A' + i)).ToString()), "x", "0");
			Ask("post_score.php", story.ToString(), id, score.ToString());
		}
	}

	[Fact]
	public void PlayerWithoutAnIdIsRegisteredAndKeepsTheIdTheServerGives()
	{
		// The one player registered first takes id 1, so the game's own player gets 2 and keeps it
		// in prefs. After a restart no new id is made, since the next registration gets 3.
		Players(0, 10);
		string prefs = Game.NewPrefs();
		Game.Start(url, prefs);
		Game.Run("frames 2");
		Assert.Equal(2, PlayerPrefs.GetInt("playerId", 0));
		Game.Start(url, prefs);
		Game.Run("frames 2");
		Assert.Equal(2, PlayerPrefs.GetInt("playerId", 0));
		Assert.Equal("3", Ask("player_insert_update.php", "0041", "x", "0"));
	}

	[Fact]
	public void ChangedNicknameIsSentAgainWhenTheLeaderboardOpens()
	{
		Game.Start(url);
		Game.Run("frames 2", "type Zed", "frames 1");
		Ask("post_score.php", "0", "1", "500");
		// Until the leaderboard opens, the server still holds the system user name; opening it
		// sends Zed in hex form.
		Assert.Equal("1," + HighScores.ConvertStringToHex(System.Environment.UserName) + ",500,1,1*1*", Ask("highscores.php", "1", "0"));
		Game.Run("click 600 680", "frames 2");
		Assert.Equal("1,005a00650064,500,1,1*1*", Ask("highscores.php", "1", "0"));
	}

	[Fact]
	public void WonRoundPostsTheStorysTotal()
	{
		Game.Start(url);
		Save.SaveLevelScore(4, 3, 1000);
		Game.Level(4, 0);
		LevelInit.deadTanks = LevelInit.countAllOpponents;
		Game.Run("frames 4");
		// The posted score is Save.GetTotalPoints for story 4, which includes round 3's saved
		// 1000, and the log must carry the sent string.
		Assert.Equal("1," + HighScores.ConvertStringToHex(System.Environment.UserName) + "," + Save.GetTotalPoints(4) + ",1,1*1*", Ask("highscores.php", "1", "4"));
		Assert.Contains("-----poslane", Game.Log.ToString());
		// Won again with the server gone, the post is reported as not sent.
		server.Stop();
		// 130 frames reach the result screen, and a click at 320,180 restarts the round before it
		// is won again.
		Game.Run("frames 130", "click 320 180", "frames 2");
		LevelInit.deadTanks = LevelInit.countAllOpponents;
		Game.Run("frames 4");
		Assert.Contains("-----neposlane", Game.Log.ToString());
	}

	[Fact]
	public void LeaderboardShowsThePlayersPageWithItsOwnRowInYellowAndPagesByTen()
	{
		// Twelve players plus the game's own player at 650, which ranks fourth; the first page
		// shows ranks 1 to 10 with the own row in yellow.
		Players(0, 900, 800, 700, 600, 500, 400, 300, 200, 100, 90, 80, 70);
		Game.Start(url);
		Game.Run("frames 2");
		Ask("post_score.php", "0", "13", "650");
		string print = Game.Run("click 600 680", "frames 120");
		Game.Shows(print, "\"4.\" #FFEB04", "\"650\" #FFEB04", "\"A\" #FFFFFF", "\"10.\" #FFFFFF", "3D naboj(Clone) at (800, 45, 0)", "3D naboj(Clone) at (0, 45, 0)");
		// The right arrow shows the next page, ending at rank 13; the left arrow returns to ranks
		// 1 to 10.
		print = Game.Run("click 800 675", "frames 120");
		Game.Shows(print, "\"13.\" #FFFFFF", "\"70\" #FFFFFF", "3D naboj(Clone) at (480, 45, 0)", "3D naboj(Clone) at (1280, 45, 0)");
		Assert.DoesNotContain("\"10.\"", print);
		Game.Shows(Game.Run("click 480 675", "frames 120"), "\"1.\" #FFFFFF", "\"10.\" #FFFFFF");
	}

	[Fact]
	public void AnotherStorysIconLoadsItsRowsAndIsTheOneShownNextTime()
	{
		Players(2, 300, 200);
		Game.Start(url);
		Game.Run("frames 2", "click 600 680", "frames 120");
		// The icon at 128,556 loads story 2's ranking, and HighScoresInit.selected keeps it for
		// the next visit.
		string print = Game.Run("click 128 556", "frames 120");
		Game.Shows(print, "\"2.\" #FFFFFF", "\"200\" #FFFFFF", "3D naboj(Clone) at (1280, 45, 0)");
		Game.Run(Game.Back, "click 600 680", "frames 120");
		Assert.Equal(2, HighScoresInit.selected);
		Assert.Contains("\"300\" #FFFFFF", Engine.Show());
	}

	[Fact]
	public void EmptyRankingShowsNoRowsAndNoArrows()
	{
		Game.Start(url);
		string print = Game.Run("frames 2", "click 600 680", "frames 120");
		Assert.DoesNotContain("GUIText ", print);
		Game.Shows(print, "3D naboj(Clone) at (0, 45, 0)", "3D naboj(Clone) at (1280, 45, 0)");
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void WithoutTheServerTheLeaderboardSaysNoInternetConnectionAndTheGameGoesOn(bool stopped)
	{
		// Covers both a stopped server and no url at all.
		if (stopped) server.Stop();
		Game.Start(stopped ? url : null);
		Assert.Contains("\"No Internet Connection\" #FF0000", Game.Run("frames 2", "click 600 680", "frames 120"));
		Game.Run(Game.Back, Game.Play, "frames 1");
		Assert.Equal("MenuLevels", Engine.Scene);
	}
}
