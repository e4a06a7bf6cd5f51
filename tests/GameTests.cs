/*
 * Tests the game by typing commands into Program.Run and reading the returned screen text,
 * PlayerPrefs and components found by name. The engine's time, objects and prefs are static and
 * carry over from test to test. So each test loads its own scene first and reads stored totals
 * before it plays, rather than expecting zeros. Play fixes the spinner's number before each tap,
 * which makes the runs of every ball known.
 */
using System;
using System.IO;

using UnityEngine;
using Xunit;

// One class: the engine's state is static. Each test plays through the player's scenes, frames and taps.
public class GameTests
{

	/// <summary>
	/// BookTap is the book's centre, (277 + 150, 90 + 150). HomeTap lies below the book, and in
	/// these tests it takes an end screen to LoadMain.
	/// </summary>
	private const string BookTap = "click 427 240";

	private const string HomeTap = "click 427 410";

	// Plays balls, each with the spinner on a known run; gives the screen after the last tap.
	private static string Play(int run, int balls)
	{
		string screen = String.Empty;
		for (int ball = 0; ball < balls; ball++)
		{
			GameObject.Find("Spinner").GetComponent<NumberSpinner>().number = run;
			screen = Program.Run(BookTap);
			// 0.6 s outlasts the book's 0.5 s page turn, so the next tap counts.
			Program.Run("wait 0.6");
		}
		return screen;
	}

	[Theory]
	[InlineData("Load", "Loading...", "0.4", "MainMenu")]
	[InlineData("LoadMain", "Loading...", "0", "MainMenu")]
	[InlineData("LoadGP", "Loading...", "0", "Single")]
	[InlineData("NetCheck", "Populating Players...", "1.9", "Online")]
	public void LoadingScreensOpenTheirSceneInTime(string scene, string message, string before, string next)
	{
		Assert.Contains("label " + message, Program.Run("load " + scene));
		// The scene is still shown after the "before" wait and has moved on 0.2 s later. For
		// example, Load is still up at 0.4 s and MainMenu is up by 0.6 s.
		Assert.StartsWith("scene " + scene + "\n", Program.Run("wait " + before));
		Assert.StartsWith("scene " + next + "\n", Program.Run("wait 0.2"));
	}

	[Fact]
	public void MainMenuShowsTheStoredTotal()
	{
		PlayerPrefs.SetInt("TotalRuns", 42);
		Assert.Contains("button Total Runs:\n42 [", Program.Run("load MainMenu"));
	}

	[Fact]
	public void MoreGamesOpensTheStore()
	{
		StringWriter output = new StringWriter();
		// OpenURL only prints the address, so the console output is captured.
		Console.SetOut(output);
		Program.Run("load MainMenu");
		Program.Run("click 95 420");
		Assert.Contains("open https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID", output.ToString());
	}

	[Fact]
	public void QuitEndsThePlayer()
	{
		// "wait 0.6" lets Load reach MainMenu. The Quit click at 759 420 then sets quit, so Main
		// stops before "load Single" is read.
		Console.SetIn(new StringReader("wait 0.6\nclick 759 420\nload Single\n"));
		Program.Main();
		Assert.True(Player.quit);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SpinnerTurnsAfterTheFirstSecondAndHoldsWhenStopped()
	{
		Program.Run("load Single");
		NumberSpinner spinner = GameObject.Find("Spinner").GetComponent<NumberSpinner>();
		spinner.number = 7;
		// The spinner keeps the set 7 until 0.9 s, and by 1.2 s it shows a number from 0 to 6.
		Program.Run("wait 0.9");
		Assert.Equal(7, spinner.number);
		string screen = Program.Run("wait 0.3");
		Assert.Contains("Spinner: " + spinner.number + "\n", screen);
		Assert.InRange(spinner.number, 0, 6);
		// After a ball the spinner holds for at least 0.5 s and is turning again by 0.9 s.
		Program.Run(BookTap);
		spinner.number = 7;
		Program.Run("wait 0.5");
		Assert.Equal(7, spinner.number);
		Program.Run("wait 0.4");
		Assert.InRange(spinner.number, 0, 6);
	}

	[Fact]
	public void SingleInningsAddsToTheTotalAndEndsOnTheFinalScore()
	{
		PlayerPrefs.SetInt("First", 0);
		int total = PlayerPrefs.GetInt("TotalRuns", 0);
		int games = PlayerPrefs.GetInt("GamesPlayed", 0);
		Assert.Contains("texture instruction", Program.Run("load Single"));
		string screen = Play(3, 1);
		// One ball of 3 gives a score of 3, and the balls go from 20 to 19.
		Assert.Contains("Score: 3\nRuns: 3\nWickets: 0/5\nBalls: 19\n", screen);
		Assert.DoesNotContain("instruction", screen);
		// 3 + 19 × 4 = 79, and the balls reach 0.
		Assert.Contains("Score: 79\nRuns: 4\nWickets: 0/5\nBalls: 0\n", Play(4, 19));
		Assert.Equal(total + 79, PlayerPrefs.GetInt("TotalRuns", 0));
		// Counting Play's own 0.6 s, the final score appears between 0.9 s and 1.1 s after the
		// last tap.
		Assert.DoesNotContain("finalScore", Program.Run("wait 0.3"));
		screen = Program.Run("wait 0.2");
		Assert.Contains("texture finalScore", screen);
		Assert.Contains("button : 79 [", screen);
		Assert.Equal(games + 1, PlayerPrefs.GetInt("GamesPlayed", 0));
		Program.Run(HomeTap);
		// One 0.02 s frame reaches LoadMain, and one more shows MainMenu with the new total.
		Assert.StartsWith("scene LoadMain\n", Program.Run("wait 0.02"));
		Assert.Contains("Total Runs:\n" + (total + 79), Program.Run("wait 0.02"));
	}

	[Fact]
	public void FifthWicketEndsTheInningsWithoutAddingToTheTotal()
	{
		int total = PlayerPrefs.GetInt("TotalRuns", 0);
		Program.Run("load Single");
		// Five balls of 0 runs take five wickets and leave 15 balls.
		Assert.Contains("Wickets: 5/5\nBalls: 15\n", Play(0, 5));
		Assert.DoesNotContain("wicketDown", Program.Run("wait 0.3"));
		Assert.Contains("texture wicketDown", Program.Run("wait 0.2"));
		// A tap after the fifth wicket plays no ball.
		Assert.Contains("Balls: 15\n", Play(2, 1));
		Assert.Equal(total, PlayerPrefs.GetInt("TotalRuns", 0));
	}

	[Fact]
	public void BeatingTheCpuWinsAndLeavesTheTotal()
	{
		int total = PlayerPrefs.GetInt("TotalRuns", 0);
		string screen = Program.Run("load CPU");
		int target = GameObject.Find("GamePlay").GetComponent<MultiPC>().target;
		Assert.InRange(target, 10, 110);
		Assert.Contains("Target: CPU: " + target + "\n", screen);
		// 20 × 6 = 120 runs beats any target up to 110.
		Play(6, 20);
		Assert.DoesNotContain("texture win", Program.Run("wait 0.3"));
		Assert.Contains("texture win", Program.Run("wait 0.2"));
		Assert.Equal(total, PlayerPrefs.GetInt("TotalRuns", 0));
		Program.Run(HomeTap);
		Assert.StartsWith("scene LoadMain\n", Program.Run("wait 0.02"));
	}

	[Fact]
	public void OnlineOpponentIsStoredAndIsTheTarget()
	{
		Program.Run("load NetCheck");
		string screen = Program.Run("wait 2.1");
		string name = PlayerPrefs.GetString("CName");
		int runs = PlayerPrefs.GetInt("CRuns");
		Assert.StartsWith("Player ", name);
		Assert.InRange(runs, 10, 110);
		Assert.Contains("Target: " + name + ": " + runs + "\n", screen);
		Play(3, 20);
		// 20 × 3 = 60 runs, which wins only above the stored runs; an equal score loses, as the
		// next test shows.
		Assert.Contains(60 > runs ? "texture win" : "texture lost", Program.Run("wait 0.5"));
	}

	[Fact]
	public void MatchingTheTargetLoses()
	{
		PlayerPrefs.SetInt("CRuns", 20);
		Program.Run("load Online");
		// 20 × 1 = 20 runs, the same as CRuns.
		Play(1, 20);
		Assert.Contains("texture lost", Program.Run("wait 0.5"));
	}

	/// <summary>
	/// Each load makes new Ads objects, so the counts belong to this one game.
	/// </summary>
	private static int[] AdsAfterFiveWickets()
	{
		Program.Run("load Single");
		Play(0, 5);
		Program.Run("wait 0.5");
		return new int[] { GameObject.Find("Ads").GetComponent<Ads>().shown, GameObject.Find("VideoAds").GetComponent<Ads>().shown };
	}

	[Fact]
	public void FinishedGamesAlternateTheAdsAndDisableAdSkipsOne()
	{
		PlayerPrefs.SetInt("GamesPlayed", 0);
		// With GamesPlayed at 0 the first game shows Ads and the second shows VideoAds. After
		// DisableAd is set, the third game shows none and the fourth shows VideoAds, and all four
		// are counted.
		Assert.Equal(new int[] { 1, 0 }, AdsAfterFiveWickets());
		Assert.Equal(new int[] { 0, 1 }, AdsAfterFiveWickets());
		PlayerPrefs.SetInt("DisableAd", 1);
		Assert.Equal(new int[] { 0, 0 }, AdsAfterFiveWickets());
		Assert.Equal(new int[] { 0, 1 }, AdsAfterFiveWickets());
		Assert.Equal(4, PlayerPrefs.GetInt("GamesPlayed", 0));
	}

	[Fact]
	public void ClicksOffTheBookOrWhileItsPageTurnsChangeNothing()
	{
		Program.Run("load Single");
		// A click off the book leaves 20 balls. A second tap during the page turn is dropped, so
		// two taps give 19.
		Assert.Contains("Balls: 20\n", Program.Run("click 10 10"));
		Program.Run(BookTap);
		Assert.Contains("Balls: 19\n", Program.Run(BookTap));
	}

}
