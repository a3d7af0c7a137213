/*
 * Plays round one through Play's typed commands and checks the pieces every round shares: a task
 * panel opening and closing, the end by completion or by being caught, the girl's and the boss's
 * animations, the timer under pause, the return to a fresh game, and the sound controller. Each
 * test loads its own scene, so points, PlayerPrefs and the log start over each time. Assertions
 * read the scene by object path and the log by line prefix.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The round, its panels, the boss, the girl, the timer and sound.
/// </summary>
public class RoundTests
{
	[Fact]
	public void ATaskButtonOpensItsPanelAndItsCloseReopensTheButtons()
	{
		Play.Round(1);
		// While task 2 is open, the other task buttons stay disabled and the brush shows that
		// task's sprite. Its close removes the panel and the brush, and enables the buttons again.
		Play.Run("tap task2");
		Assert.True(Play.Shown("Tasks/Email"));
		Assert.Equal("task2 brush", Play.Sprite("Brush/brush"));
		Assert.False(Play.Get<tk2dButtonScript>("task5").IsEnabled);
		Play.Run("tap close");
		Assert.False(Play.Shown("Tasks/Email"));
		Assert.False(Play.Shown("Brush/brush"));
		Assert.True(Play.Get<tk2dButtonScript>("task5").IsEnabled);
	}

	[Fact]
	public void TheCloseAfterTheLastTaskCompletesTheGameWithTheTimeBonus()
	{
		Play.Round(1);
		TimeControl time = Play.Get<TimeControl>("time");
		tk2dSprite button = Play.Get<tk2dSprite>("task1");
		Play.CompleteRound();
		Assert.True(Play.Shown("Complete"));
		Assert.Equal("gameCompleteTask", button.GetCurrentSpriteDef().name);
		// 13200 is the sum of all eight task points listed in TaskTests, and each remaining second
		// adds 100.
		Assert.Equal((13200 + 100 * time.GetTimeRemaining()).ToString(), Play.Text("Complete/score"));
		// The check reads the last music line, not the first, because the game music was started
		// in between.
		Assert.Equal("audio Music: play menuMusic (loop)", Host.Output.FindLast(delegate(string line) { return line.StartsWith("audio Music: play"); }));
	}

	[Fact]
	public void TheBossFiresThePlayerWhenHeLooksAtAnOpenPanel()
	{
		Play.Round(1);
		tk2dSprite button = Play.Get<tk2dSprite>("task1");
		// The eye lashes are done for 1500 points, then the coconut panel is left open until the
		// boss looks.
		Play.Run("tap task1; tap lash1; tap lash2; tap lash3; tap lash4; tap lash5; tap close; tap task4; wait 4");
		Assert.True(Play.Shown("Boss/fired"));
		Assert.True(Play.Shown("Girl/fired"));
		Assert.False(Play.Shown("Tasks/Coconut"));
		Play.Run("wait 2");
		Assert.True(Play.Shown("GameOver"));
		// Only the eye lashes' 1500 were earned before the catch. The done task's button goes back
		// to its plain sprite.
		Assert.Equal("1500", Play.Text("GameOver/score"));
		Assert.Equal("gameTaskButton", button.GetCurrentSpriteDef().name);
	}

	[Fact]
	public void TheGirlSlacksWhileTheBossIsAway()
	{
		Play.Round(1);
		// At 10.3 s the boss is away, so the girl shows one of her idle animations instead of
		// typing.
		Play.Run("wait 10.3");
		Assert.False(Play.Shown("Girl/typing"));
		Assert.True(Play.Shown("Girl/mirror") || Play.Shown("Girl/giggle") || Play.Shown("Girl/yawning") || Play.Shown("Girl/happy"));
		// Polls in half-second steps, 20 s at most, until the boss's alert shows. By then the girl
		// must be typing again.
		for (int i = 0; i < 40 && !Play.Shown("Boss/alert"); i++)
		{
			Play.Run("wait 0.5");
		}
		Assert.True(Play.Shown("Girl/typing"));
		GirlAnimation girl = Play.Get<GirlAnimation>("Girl");
		// Toggling the boss flag and then firing must take the girl off her typing animation once
		// the 2.1 s wait has passed.
		girl.SetBossIsOnScreen(false);
		girl.SetBossIsOnScreen(true);
		girl.ShowGirlFired();
		Play.Run("wait 2.1");
		Assert.False(Play.Shown("Girl/typing"));
	}

	[Fact]
	public void TheTimerCountsDownAndStandsStillWhilePaused()
	{
		Play.Round(1);
		// The clock shows 119 at the start and loses one per second, so 2 s later it reads 117.
		Play.Run("wait 2");
		Assert.Equal("117", Play.Text("time"));
		// Three seconds of pause leave the clock unchanged, and tapping the pause layer resumes
		// the game.
		Play.Run("tap pause; wait 3; tap PauseLayer");
		Assert.Equal("117", Play.Text("time"));
		Play.Run("wait 1");
		Assert.Equal("116", Play.Text("time"));
	}

	[Fact]
	public void PauseFreezesTheBossAndResumeGoesOn()
	{
		Play.Round(1);
		Play.Run("tap pause");
		Assert.True(Play.Shown("PauseLayer"));
		AnimationState walk = Play.Get<Animation>("Boss")["BossWalk1"];
		float at = walk.time;
		Play.Run("wait 5");
		// Exact equality: the walk's time must not move at all while paused.
		Assert.Equal(at, walk.time);
		Play.Run("tap PauseLayer; wait 1");
		Assert.False(Play.Shown("PauseLayer"));
		Assert.True(walk.time > at + 0.9f);
	}

	[Fact]
	public void AgainAfterGameOverRestoresBossAndGirlForANewRound()
	{
		Play.Round(1);
		// Lost the same way as in the firing test, then the advert is closed before the again
		// button is tapped.
		Play.Run("tap task1; tap lash1; tap lash2; tap lash3; tap lash4; tap lash5; tap close; tap task4; wait 6.1; tap close ad; tap again");
		Assert.True(Play.Shown("Boss/main/face"));
		Assert.False(Play.Shown("Boss/fired"));
		Assert.True(Play.Shown("Girl/typing"));
		Assert.False(Play.Shown("Girl/fired"));
		Assert.True(Play.Get<Animation>("Boss").IsPlaying("BossWalk1"));
		// Everything returns to its start values: 119 s on the clock, no points, and BossWalk1
		// playing.
		Assert.Equal("119", Play.Text("time"));
		Assert.Equal(0, Play.Points);
	}

	[Fact]
	public void MenuAfterAnEndScreenLeadsToAFreshRound()
	{
		Play.Round(1);
		Play.CompleteRound();
		Play.Run("tap close ad; tap menu; tap instructions; tap start");
		for (int i = 1; i <= 8; i++)
		{
			Assert.True(Play.Get<tk2dButtonScript>("task" + i).IsEnabled);
			Assert.Equal("gameTaskButton", Play.Sprite("task" + i));
		}
		Play.Run("tap task3; tap nail1; tap nail2; tap nail3; tap nail4; tap nail5; tap close");
		// The nails give 1500 counted from zero, so the completed round's points did not carry
		// over.
		Assert.Equal(1500, Play.Points);
		// A second end, by the boss this time. The next game starts with the boss showing his face
		// and not fired.
		Play.Run("tap task1; wait 6.1; tap close ad; tap menu; tap instructions; tap start");
		Assert.False(Play.Shown("Boss/fired"));
		Assert.True(Play.Shown("Boss/main/face"));
	}

	[Fact]
	public void ATutorialHandShowsOnEachOpenPulsesAndHidesAfterUse()
	{
		Play.Round(1);
		Play.Run("tap task4");
		// The hand's x scale is read before and after half a second; a difference shows that it
		// pulses.
		Transform hand = Host.Find("Coconut/hand").transform;
		float scale = hand.localScale.x;
		Play.Run("wait 0.5");
		Assert.NotEqual(scale, hand.localScale.x);
		// Three coconut taps hide the hand, yet reopening the panel shows it again.
		Play.Run("tap coconut; tap coconut; tap coconut");
		Assert.False(Play.Shown("Coconut/hand"));
		Play.Run("tap close; tap task4");
		Assert.True(Play.Shown("Coconut/hand"));
	}

	[Fact]
	public void EffectsOverlapButPlayClipLetsAPlayingClipFinish()
	{
		Play.Start(1);
		SoundController sound = SoundController.Instance;
		// Immediate plays are one-shots, so both clicks are logged.
		sound.PlayClipImmediatley(SoundController.ClipName.click);
		sound.PlayClipImmediatley(SoundController.ClipName.click);
		Assert.Equal(2, Play.Count("audio Sound: one shot click"));
		// PlayClip skips a clip that is still playing. After 1.1 s the first play has ended, so
		// the third call plays again.
		sound.PlayClip(SoundController.ClipName.taskComplete);
		sound.PlayClip(SoundController.ClipName.taskComplete);
		Assert.Equal(1, Play.Count("audio Sound: play taskComplete"));
		Play.Run("wait 1.1");
		sound.PlayClip(SoundController.ClipName.taskComplete);
		Assert.Equal(2, Play.Count("audio Sound: play taskComplete"));
		// Stopping the clip leaves the controller's audio source silent.
		sound.StopClip(SoundController.ClipName.taskComplete);
		Assert.False(sound.GetComponent<AudioSource>().isPlaying);
	}
}
