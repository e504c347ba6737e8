/*
 * Plays the game through Game and Program.Run, one job per test, and checks the singletons, the
 * scene's objects and the printed output. Each test begins with Game.Load, which unloads the last
 * scene, clears saved prefs and rebuilds everything, so no test depends on another having run.
 * Game.Output empties the buffer it returns, so each read sees only what was printed since the one
 * before. Heights and frame counts rest on the stub's fixed 60 frames a second.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using fentarix.flying.controller;
using fentarix.flying.core;
using fentarix.flying.ui;

/// <summary>One test for each job of the game, played as the start plays it.</summary>
public class JobTests
{
	static UIManager UI => UIManager.GetInstance;
	static GameManager Manager => GameManager.GetInstance;
	static SpaceShip Ship => Object.FindObjectOfType<SpaceShip>();
	static ShootingStar[] Stars => Object.FindObjectOfType<ShootingStarGenerator>().GetComponentsInChildren<ShootingStar>();
	/// <summary>
	/// This is the ItemGenerator's own heart object, so its activeSelf tells whether the heart is
	/// in play.
	/// </summary>
	static GameObject Heart => Object.FindObjectOfType<ItemGenerator>().prefab;

	/// <summary>
	/// activeInHierarchy, so a page counts only while its panel shows too.
	/// </summary>
	static bool Shows(UIBase page) => page.gameObject.activeInHierarchy;

	[Fact]
	public void LaunchShowsLobbyPlaysMusicAndSignsInASecondLater()
	{
		Game.Load();
		string launch = Game.Output();
		Assert.True(Shows(UI.mainPanel));
		Assert.False(Shows(UI.gamePanel));
		Assert.False(Manager._Camera.camera.enabled);
		Assert.Matches("music: bgm[123]", launch);
		Assert.Contains("android: com.fentarix.rocket.RocketAndroid.Init", launch);
		Assert.Contains("banner AD_UNIT_ID_PLACEHOLDER: loaded", launch);
		Assert.Contains("banner AD_UNIT_ID_PLACEHOLDER: shows at the bottom", launch);
		Assert.Contains("screen: 1080x1920 fullscreen", launch);
		Assert.DoesNotContain("signed in", launch);

		// Sixty frames make one second of game time, after which the sign-in is printed.
		Game.Run("wait 60");
		Assert.Contains("play games: signed in", Game.Output());
	}

	[Fact]
	public void PlayResetsTheRunAndShowsTheTutorial()
	{
		Game.Load();
		Game.Run("click play");
		// Climbing past 100 moves the heart and the ring, so the checks below prove that play puts
		// them back.
		Game.ClimbTo(101);
		Game.Run("key escape", "click pausehome", "click play");

		Assert.Equal(GameManager.State.READY, Manager._State);
		Assert.True(Shows(UI.gamePanel.tutorial));
		Assert.False(Shows(UI.mainPanel));
		Assert.True(Manager._Camera.camera.enabled);
		Assert.Equal(0, Ship.GetY());
		Assert.Equal(Enumerable.Range(0, 30).Select(i => 1.5f * i), Game.Asteroids().Select(a => a.GetHeight()));
		Assert.Equal(0, Heart.transform.position.y);
		Assert.All(Stars, star => Assert.Equal((-10f, 0f), (star.transform.position.x, star.transform.position.y)));
	}

	[Fact]
	public void TapsStartTheRunAndJumpWhileCameraAndScoreFollowTheBestHeight()
	{
		Game.Load();
		Game.Run("click play", "tap");
		Assert.Equal(GameManager.State.IDLE, Manager._State);
		Assert.False(Shows(UI.gamePanel.tutorial));

		// The taps come 30 frames apart, half a second; two jumps of 2.5 units each put the best
		// height near 5, and by frame 79 the ship is falling well below it.
		Game.Run("wait 29", "tap", "wait 49");
		float best = Manager._Camera.transform.position.y;
		Assert.Equal(2, Game.Count(Game.Output(), "sound: JUMP"));
		Assert.InRange(best, 4.5f, 5.5f);
		Assert.True(Ship.GetY() < best - 1);
		Assert.Equal(((int)best).ToString(), UI.gamePanel.score.text);
	}

	[Fact]
	public void AsteroidRingSpinsAndTheLowestMovesToTheTop()
	{
		Game.Load();
		Game.Run("click play");
		Asteroid[] ring = Game.Asteroids();
		Assert.Equal(Enumerable.Range(0, 30).Select(i => 1.5f * i), ring.Select(a => a.GetHeight()));
		Quaternion turn = ring[0].transform.rotation;

		Game.ClimbTo(21);
		Assert.NotEqual(turn, ring[0].transform.rotation);
		// After the climb to 21 the former lowest asteroid sits on top at 45, which is 30 × 1.5,
		// and ring[1] at 1.5 is now the lowest.
		Assert.Equal(45, ring[0].GetHeight());
		Assert.Equal(1.5f, ring[1].GetHeight());
	}

	[Fact]
	public void ShootingStarsComeFromHeight20AtMostOnceIn10Seconds()
	{
		Game.Load();
		Game.Run("click play");
		// A jump followed by 59 frames of falling covers 10 − 10 = 0 units, so the ship spends 11
		// seconds near the start without reaching height 20.
		for(int i = 0; i < 11; i++)	Game.Run("tap", "wait 59");
		Assert.All(Stars, star => Assert.Equal(-10, star.transform.position.x));

		Game.ClimbTo(20);
		Game.Run("wait 1");
		ShootingStar star = Assert.Single(Stars, s => s.transform.position.x != -10);
		Assert.True(star.transform.position.y >= 30);

		Game.ClimbTo(40);
		// One star is still out after the climb to 40, so the first star's ten seconds are not
		// over yet.
		Assert.Single(Stars, s => s.transform.position.x != -10);
	}

	[Fact]
	public void HeartSpawns20AboveAtHeight100()
	{
		Game.Load();
		Game.Run("click play");
		Game.ClimbTo(99);
		Assert.False(Heart.activeSelf);

		Game.ClimbTo(100);
		Assert.True(Heart.activeSelf);
		// The heart appears at 120, which is 20 above the height of 100 that set it off.
		Assert.Equal(120, Heart.transform.position.y);
	}

	[Fact]
	public void FallingEightBelowTheBestEndsTheRun()
	{
		Game.Load();
		Game.Run("click play");
		Game.ClimbTo(10);
		// Waits at most 300 frames, five seconds, for the fall to end the run.
		for(int frame = 0; Manager._State != GameManager.State.OVER && frame < 300; frame++)	Game.Run("wait 1");
		int score = Game.Score();
		string over = Game.Output();

		// The ship ends about eight below the best height, with one unit of slack either side for
		// the last frame's step.
		Assert.InRange(Ship.GetY(), score - 9f, score - 7f);
		Assert.NotEqual(0, Manager._Camera.transform.position.x);
		Assert.Equal(1, Game.Count(over, "sound: CRASH"));
		Assert.Contains($"leaderboard LEADERBOARD_ID_PLACEHOLDER: score {score} reported", over);
		Assert.Equal(score, ScoreChecker.GetHighestScore());
		Assert.True(Shows(UI.gamePanel.overPage));
		Assert.Equal(score.ToString(), UI.gamePanel.overPage.score.text);
		Assert.Equal(score.ToString(), UI.gamePanel.overPage.highestScore.text);
	}

	[Fact]
	public void EscapeOrSpacePausesAndResumesTheRun()
	{
		Game.Load();
		Game.Run("click play", "tap", "key escape");
		float y = Ship.GetY();
		Game.Run("wait 30");
		Assert.Equal(GameManager.State.PAUSE, Manager._State);
		Assert.True(Shows(UI.gamePanel.pausePage));
		Assert.Equal(y, Ship.GetY());

		Game.Run("key space");
		Assert.Equal(GameManager.State.IDLE, Manager._State);
		Assert.False(Shows(UI.gamePanel.pausePage));

		// Space pauses again and the resume button unpauses; the frame after it moves the ship.
		Game.Run("key space", "click resume", "wait 1");
		Assert.Equal(GameManager.State.IDLE, Manager._State);
		Assert.False(Shows(UI.gamePanel.pausePage));
		Assert.NotEqual(y, Ship.GetY());
	}

	[Fact]
	public void HomeFromPauseOrOverPageShowsTheLobby()
	{
		void AssertLobby()
		{
			Assert.Equal(GameManager.State.QUIT, Manager._State);
			Assert.True(Shows(UI.mainPanel));
			Assert.False(UI.gamePanel.pausePage.gameObject.activeSelf || UI.gamePanel.overPage.gameObject.activeSelf);
			Assert.False(Manager._Camera.camera.enabled);
		}
		Game.Load();
		Game.Run("click play", "tap", "key escape", "click pausehome");
		AssertLobby();
		Game.Over();
		Game.Run("click overhome");
		AssertLobby();
	}

	[Fact]
	public void RestartStartsANewRun()
	{
		Game.Load();
		Game.Over();
		Game.Run("click restart");
		Assert.Equal(GameManager.State.READY, Manager._State);
		Assert.False(Shows(UI.gamePanel.overPage));
		Assert.True(Shows(UI.gamePanel.tutorial));
		Assert.Equal(0, Ship.GetY());
	}

	[Fact]
	public void EscapeInTheLobbyQuits()
	{
		Game.Load();
		Game.Run("key escape");
		Assert.Contains("application: quit", Game.Output());
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LeaderboardButtonShowsTheReportedScores()
	{
		Game.Load();
		Game.Over();
		Game.Run("click overhome", "click leaderboard");
		// The over page's run is still the panel's score after going home, so it must be the last
		// entry listed.
		Assert.Matches($"leaderboard shown: .*LEADERBOARD_ID_PLACEHOLDER {Game.Score()}\n", Game.Output());
	}

	[Fact]
	public void ShareCallsTheAndroidPlugin()
	{
		Game.Load();
		Game.Over();
		Game.Run("click share");
		Assert.Contains("android: com.fentarix.rocket.RocketAndroid.Share", Game.Output());
	}

	[Fact]
	public void MusicAndEffectsButtonsSwitchTheirSound()
	{
		Game.Load();
		SoundManager sound = SoundManager.GetInstance;
		Game.Output();
		// Each pair clicks once to switch the sound off, then again to switch it on; turning the
		// music source back on prints music through the stub's enabled setter.
		foreach((string click, AudioSource source, SwitchButton button) in new[] { ("click music", sound.bgm, sound.bgmBtn), ("click effects", sound.effect, sound.effectBtn) })
		{
			Game.Run(click);
			Assert.False(source.enabled);
			Assert.True(button.offMark.activeSelf);
			Game.Run(click);
			Assert.True(source.enabled);
			Assert.False(button.offMark.activeSelf);
		}
		Assert.Contains("music: bgm", Game.Output());
	}

	[Fact]
	public void StoreButtonOpensTheMarketPage()
	{
		Game.Load();
		Game.Run("click store");
		Assert.Contains("application: open market://details?id=com.fentarix.rocket", Game.Output());
	}
}
