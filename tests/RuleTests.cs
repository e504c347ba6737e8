/*
 * Drives a loaded game through the Game helper and checks its rules by asserting on logged output
 * and on game state. It covers ending a run once, saving and showing the best score, recycling the
 * asteroid ring, muting effects, and sharing before the Android plugin starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using fentarix.flying.controller;
using fentarix.flying.core;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests
{
	static GameManager Manager => GameManager.GetInstance;
	static fentarix.flying.ui.OverPage OverPage => UIManager.GetInstance._GamePanel.overPage;

	[Fact]
	public void ARunEndsOnce()
	{
		Game.Load();
		Game.Over();
		// A second GameOver after Game.Over must not log another crash sound or report.
		Manager.GameOver();
		string over = Game.Output();
		Assert.Equal(1, Game.Count(over, "sound: CRASH"));
		Assert.Equal(1, Game.Count(over, "reported"));
	}

	[Fact]
	public void BestScoreIsSavedOnlyWhenBeatenAndShownAsZeroAtMost()
	{
		Game.Load();
		Game.Run("click play");
		Manager.GameOver();
		Assert.Equal(("0", "0"), (OverPage.score.text, OverPage.highestScore.text));
		// A negative score is shown as 0.
		OverPage.SetScore(-3);
		Assert.Equal("0", OverPage.score.text);

		ScoreChecker.SetHighestScore(100);
		Game.Run("click restart", "tap", "wait 150");
		Assert.Equal(100, ScoreChecker.GetHighestScore());
		Assert.Equal("100", OverPage.highestScore.text);

		ScoreChecker.SetHighestScore(1);
		// This run scores 2, which beats 1, so the new best is saved and shown.
		Game.Run("click restart", "tap", "wait 150");
		Assert.Equal(2, ScoreChecker.GetHighestScore());
		Assert.Equal("2", OverPage.highestScore.text);
	}

	[Fact]
	public void LowestAsteroidMovesUp45WhenShipIsMoreThan20AboveAndTheRingWraps()
	{
		Game.Load();
		Game.Run("click play");
		Asteroid[] ring = Game.Asteroids();
		Game.ClimbTo(20);
		Assert.Equal(0, ring[0].GetHeight());
		Game.ClimbTo(21);
		Assert.Equal(45, ring[0].GetHeight());

		Game.ClimbTo(65);
		// At 65, all 30 heights run 45, 46.5, up to 88.5.
		Assert.Equal(Enumerable.Range(0, 30).Select(i => 1.5f * i + 45), ring.Select(a => a.GetHeight()));
		Game.ClimbTo(66);
		// At 66 the ship is more than 20 above ring[0] at 45, so it wraps up 45 to 90, just above
		// the top asteroid at 88.5.
		Assert.Equal(90, ring[0].GetHeight());
	}

	[Fact]
	public void WithEffectsOffJumpAndCrashPlayNoSound()
	{
		Game.Load();
		Game.Run("click effects");
		Game.Over();
		Assert.Equal(GameManager.State.OVER, Manager._State);
		Assert.DoesNotContain("sound:", Game.Output());
	}

	[Fact]
	public void ShareBeforeTheAndroidPluginIsInitialisedDoesNothing()
	{
		Game.Load(start: false);
		Game.Run("click share");
		Assert.DoesNotContain("android:", Game.Output());
	}
}
