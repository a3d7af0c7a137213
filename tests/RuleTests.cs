/*
 * Checks the rules the game depends on at their edges: side alternation in the tapping tasks,
 * drops outside a target, the boss catching an open panel or walking on, high-score ties, the
 * rating prompt and the rotating dialog, email spacing, done buttons, the reset after a round-two
 * game over, and the full-screen advert. Most tests enter through Play.Task, which lets the boss's
 * first visit pass before opening a panel. The table and dialog tests call their components
 * directly.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the game rests on, and their mistakes.
/// </summary>
public class RuleTests
{
	[Fact]
	public void TheSameSideTwiceIsIgnored()
	{
		Play.Task(1, 8);
		Play.Run("tap left; tap left");
		// Tapping the same side again adds nothing: two left taps give one step of 0.05, a
		// twentieth of the bar.
		Assert.Equal(0.05f, Play.Get<ProgressBar>("Drink/progress").GetProgress(), 4);
		Play.Run("tap close; tap task5; tap right; tap right");
		// The cola counts frames: two right taps advance it only to 01, and a left tap then moves
		// it to 02.
		Assert.Equal("cola 01", Play.Sprite("Cola/cola"));
		Play.Run("tap left");
		Assert.Equal("cola 02", Play.Sprite("Cola/cola"));
		Play.Task(3, 3);
		Play.Run("tap left; tap left; tap right; tap right");
		// In the knitting, left, left, right, right still yields a single 0.05 step.
		Assert.Equal(0.05f, Play.Get<ProgressBar>("Knitting/progress").GetProgress(), 4);
	}

	[Fact]
	public void ADropOutsideSendsTheCoconutObjectBack()
	{
		Play.Task(1, 4);
		// Four taps crack the coconut. The straw, dropped at the crack's end, returns to its start
		// at (-3.5, 1.2, -0.3), and the task does not clear.
		Play.Run("tap coconut; tap coconut; tap coconut; tap coconut; press straw; drag crack end; release");
		Assert.Equal(new Vector3(-3.5f, 1.2f, -0.3f), Host.Find("straw").transform.localPosition);
		Play.Run("wait 0.1");
		Assert.False(Play.Shown("Coconut/cleared"));
	}

	[Theory]
	[InlineData(false, false, "hole2", "hole1")]
	[InlineData(false, true, "hole2", "hole1")]
	[InlineData(true, false, "close", "hole3")]
	public void ADropOutsideSendsTheMovedObjectBack(bool oneArea, bool specificHoles, string miss, string hit)
	{
		Play.Task(3, 4);
		MoveObjectTask task = Play.Get<MoveObjectTask>("MoveObjects");
		// The flags are set on the live component before any drag, so each case plays under them.
		task.oneArea = oneArea;
		task.specificHoles = specificHoles;
		// ball2 first fills hole2. ball1's miss is then the filled hole, or the close button when
		// oneArea is set, and the ball returns to (-3, 1.5, -0.3).
		Play.Run("press ball2; drag hole2; release; press ball1; drag " + miss + "; release");
		Assert.Equal(new Vector3(-3f, 1.5f, -0.3f), Host.Find("ball1").transform.localPosition);
		Play.Run("press ball1; drag " + hit + "; release");
		Assert.NotEqual(new Vector3(-3f, 1.5f, -0.3f), Host.Find("ball1").transform.localPosition);
		// The accepted drop leaves ball1 at a world x above 0.5, away from its start.
		Assert.True(Host.Find("ball1").transform.position.x > 0.5f);
	}

	[Fact]
	public void ThePlayerIsCaughtByAPanelOpenedWhileTheBossLooks()
	{
		Play.Round(1);
		// The boss looks at about 4.1 s. A panel opened then still shows 0.1 s later, then it
		// closes and the game fails.
		Play.Run("wait 4.1; tap task2; wait 0.1");
		Assert.True(Play.Shown("Tasks/Email"));
		Play.Run("wait 0.1");
		Assert.False(Play.Shown("Tasks/Email"));
		Assert.True(Play.Shown("Boss/fired"));
		Assert.True(Play.Logged("analytics: event Game / Failed"));
	}

	[Fact]
	public void TheBossWalksOnWhenNoPanelIsOpenAndComesBackLater()
	{
		Play.Round(1);
		// From his look the boss walks on 2 s later, since no panel is open, and logs when his
		// walk restarts.
		Play.Run("wait 4.1");
		Assert.True(Play.Shown("Boss/main/look"));
		Play.Run("wait 2");
		Assert.True(Play.Get<Animation>("Boss").IsPlaying("BossWalk2"));
		Assert.False(Play.Shown("Boss/main/look"));
		Play.Run("wait 4.2");
		Assert.False(Play.Shown("Boss/alert"));
		Assert.True(Play.Logged("Restarting walk animation in seconds: "));
		// Waits up to 20 s in half-second steps for him to come back; no failure may be logged.
		for (int i = 0; i < 40 && !Play.Shown("Boss/alert"); i++)
		{
			Play.Run("wait 0.5");
		}
		Assert.True(Play.Shown("Boss/alert"));
		Assert.False(Play.Logged("analytics: event Game / Failed"));
	}

	[Fact]
	public void AScoreTyingACpuEntryPassesItButNotAPlayersOne()
	{
		Play.Start(1);
		HighScoreHandler table = Play.Get<GameStarter>("Title").highScores;
		// ANN's 15000 passes the CPU's 15000 at index 2. BOB's equal score stays behind ANN but
		// passes the CPU, which drops to index 4.
		table.AddScore(15000, "ANN");
		table.AddScore(15000, "BOB");
		Assert.Equal("ANN", PlayerPrefs.GetString("LocalHighScoreNames2"));
		Assert.Equal("BOB", PlayerPrefs.GetString("LocalHighScoreNames3"));
		Assert.Equal("CPU", PlayerPrefs.GetString("LocalHighScoreNames4"));
		// Two entries were pushed down, so index 9 now holds the former index 7, which is 9000.
		Assert.Equal(9000, PlayerPrefs.GetInt("LocalHighScores9"));
		// USER's 9000 passes that CPU entry. After that, equalling the lowest score no longer
		// qualifies, but 9001 does.
		table.AddScore(9000, "USER");
		Assert.Equal("USER", PlayerPrefs.GetString("LocalHighScoreNames9"));
		Assert.False(table.HasAchievedHighScore(9000));
		Assert.True(table.HasAchievedHighScore(9001));
		// A lower score leaves the table unchanged.
		table.AddScore(8999, "USER");
		Assert.Equal(9000, PlayerPrefs.GetInt("LocalHighScores9"));
	}

	[Fact]
	public void TheRatingPromptComesOnTheThirdMenuOpeningOnceEver()
	{
		Play.Start(1);
		// The menu shows the dialog at load, and again on its second opening after a lost game.
		Play.Run("tap instructions; tap start; tap task1; wait 6.1; tap close ad; tap menu");
		Assert.Equal(2, Play.Count("dialog: "));
		Play.Run("tap instructions; tap start; tap task1; wait 6.1; tap menu");
		// The third opening shows the rating prompt in place of the dialog, and instructions close
		// it.
		Assert.Equal(2, Play.Count("dialog: "));
		Assert.True(Play.Shown("Rate"));
		Play.Run("tap instructions");
		Assert.False(Play.Shown("Rate"));
		Assert.True(Play.Shown("Instructions/start"));
		// Restart saves the prefs, and the new run reads them. Its load shows a dialog, but its
		// next two openings show neither the dialog nor the prompt.
		Play.Restart(1);
		Play.Run("tap instructions; tap start; tap task1; wait 6.1; tap close ad; tap menu");
		Play.Run("tap instructions; tap start; tap task1; wait 6.1; tap menu");
		Assert.Equal(3, Play.Count("dialog: "));
		Assert.False(Play.Shown("Rate"));
	}

	[Fact]
	public void TheDialogMovesOnThroughSevenGamesAndTrueOpensTheLastShown()
	{
		Play.Start(1);
		YesNoDialogBox dialog = Play.Get<YesNoDialogBox>("Dialog");
		// In the list below, 0 is the load's dialog, 1 this answer's url, 2 to 8 the seven
		// pop-ups, and 9 the last answer's url.
		Play.Run("answer true");
		for (int i = 0; i < 7; i++)
		{
			dialog.showPopUpMessage();
		}
		Play.Run("answer true");
		System.Collections.Generic.List<string> shown = Host.Output.FindAll(delegate(string line) { return line.StartsWith("dialog: ") || line.StartsWith("open url"); });
		// After seven more pop-ups the dialog is back to the first one, and answering opens the
		// same page as at first.
		Assert.Equal(shown[0], shown[8]);
		Assert.NotEqual(shown[0], shown[2]);
		Assert.Equal(shown[1], shown[9]);
	}

	[Fact]
	public void AnEmailSpaceIsTypedWithTheLetterAfterIt()
	{
		Play.Task(1, 2);
		// A space is typed together with the letter after it, so the second tap types " a". Three
		// of the reply's 22 characters give a progress of 3/22.
		Play.Run("tap letter; tap keyboard; tap keyboard");
		Assert.Equal("I a", Play.Text("reply/typed"));
		Assert.Equal(3f / 22f, Play.Get<ProgressBar>("Email/progress").GetProgress(), 4);
	}

	[Fact]
	public void ADoneTasksButtonOpensNothing()
	{
		Play.Round(1);
		// Once the eye lashes are done and closed, their button is disabled and opens no panel.
		Play.Run("tap task1; tap lash1; tap lash2; tap lash3; tap lash4; tap lash5; tap close; tap task1");
		Assert.False(Play.Shown("Tasks/EyeLashes"));
		Assert.False(Play.Get<tk2dButtonScript>("task1").IsEnabled);
	}

	[Fact]
	public void AGameOverInRoundTwoResetsEveryTaskBeforeTheMasksAreOpened()
	{
		Play.Task(2, 8);
		// The curlers are done, then task1's panel stays open until the boss ends the game, for 30
		// s at most.
		Play.Run("tap strand1; tap strand2; tap strand3; tap strand4; tap close; tap task1");
		for (int i = 0; i < 60 && !Play.Shown("GameOver"); i++)
		{
			Play.Run("wait 0.5");
		}
		Play.Run("tap close ad; tap again");
		// Again must reset every task, the curlers included, without an exception in the log.
		Assert.False(Play.Logged("NullReferenceException"));
		Assert.Equal("gameTaskButton", Play.Sprite("task8"));
	}

	[Fact]
	public void AFullScreenAdvertTapOpensItsOwnPage()
	{
		Play.Round(1);
		// A lost game shows the full-screen advert. Tapping it logs its own page and hides its
		// fade.
		Play.Run("tap task1; wait 6.1; tap EndAdverts");
		Assert.True(Play.Logged("open url: market://details?id=com.example.end1"));
		Assert.False(Play.Shown("EndAdverts/Fade"));
	}
}
