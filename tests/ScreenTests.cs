/*
 * Checks the menu screens from a fresh load: the score table and first dialog, the store answer,
 * more games and parents, instructions with their interstitial, mute, the high scores kept across
 * a restart, the end screen's record, and the house and full-screen adverts. Restart saves
 * PlayerPrefs and reloads the scene, so values written in one run are read by the next.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The menu, its screens, the end screen and the adverts.
/// </summary>
public class ScreenTests
{
	[Fact]
	public void MenuOpensWithTheScoreTableAndTheDialog()
	{
		Play.Start(1);
		HighScoreHandler table = Play.Get<GameStarter>("Title").highScores;
		// The default table runs from 17500 at index 0 to 2500 at index 9, and one dialog is shown
		// at load.
		Assert.Equal("17500", table.highScoreScores[0].text);
		Assert.Equal(2500, PlayerPrefs.GetInt("LocalHighScores9"));
		Assert.Equal(1, Play.Count("dialog: "));
		Assert.False(Play.Shown("Rate"));
	}

	[Fact]
	public void DialogAnswerTrueOpensTheStorePage()
	{
		Play.Start(1);
		// Declining opens nothing, while accepting logs a store url.
		Play.Run("answer false");
		Assert.False(Play.Logged("open url"));
		Play.Run("answer true");
		Assert.True(Play.Logged("open url: market://details?id=com."));
	}

	[Fact]
	public void InstructionsCloseMoreGamesAndShowAnInterstitial()
	{
		Play.Start(1);
		// This interstitial is the first of the two counted at the end screen.
		Play.Run("tap more games; tap instructions");
		Assert.False(Play.Shown("Title"));
		Assert.False(Play.Shown("MoreGames"));
		Assert.True(Play.Shown("Instructions/start"));
		Assert.True(Play.Logged("interstitial shown"));
	}

	[Fact]
	public void StartingARoundPlaysTheGame()
	{
		Play.Round(1);
		Assert.True(Play.Logged("audio Music: play gameMusic"));
		// A new game starts at 119 s with no points.
		Assert.Equal("119", Play.Text("time"));
		Assert.Equal(0, Play.Points);
		Assert.True(Play.Get<Animation>("Boss").IsPlaying("BossWalk1"));
		Assert.True(Play.Shown("Girl/typing"));
	}

	[Fact]
	public void MuteStopsTheMusicAndSwapsTheButton()
	{
		Play.Start(1);
		Play.Run("tap mute");
		// The second mute tap plays the menu music again, which is its second play after the one
		// at load.
		Assert.True(Play.Logged("audio Music: stop menuMusic"));
		Assert.Equal("muted", Play.Sprite("mute"));
		Play.Run("tap mute");
		Assert.Equal(2, Play.Count("audio Music: play menuMusic"));
		Assert.Equal("muteBtn", Play.Sprite("mute"));
	}

	[Fact]
	public void HighScoresTakeAScoreInItsPlaceAndKeepIt()
	{
		Play.Start(1);
		Play.Run("tap high scores");
		Assert.Equal("17500", Play.Text("HighScores/score1"));
		Play.Run("tap back");
		Assert.False(Play.Shown("HighScores"));
		// 15500 lands at index 2. After the restart the rows below have moved down one: the old
		// 15000 to row 4 and 8000 to row 10.
		Play.Get<GameStarter>("Title").highScores.AddScore(15500, "USER");
		Play.Restart(1);
		Play.Run("tap high scores");
		Assert.Equal("USER", Play.Text("HighScores/name3"));
		Assert.Equal("15000", Play.Text("HighScores/score4"));
		Assert.Equal("8000", Play.Text("HighScores/score10"));
		HighScoreHandler table = Play.Get<HighScoreHandler>("HighScores");
		// 8000 equals the last row and still qualifies; 7999 does not.
		Assert.True(table.HasAchievedHighScore(8000));
		Assert.False(table.HasAchievedHighScore(7999));
		table.GetScore(0);
		// The logged line for row 3 shows the added score.
		Assert.True(Play.Logged("3: 15500"));
	}

	[Fact]
	public void TheEndScreenShowsAndRecordsTheFinalScore()
	{
		Play.Round(1);
		Play.CompleteRound();
		// The complete screen's score is saved at index 0 under USER, and exactly one analytics
		// event carries it.
		Play.Run("wait 0.1");
		string score = Play.Text("Complete/score");
		Assert.Equal(score, PlayerPrefs.GetInt("LocalHighScores0").ToString());
		Assert.Equal("USER", PlayerPrefs.GetString("LocalHighScoreNames0"));
		Assert.True(Play.Logged("analytics: event EndScreen / FinishedScore /  / " + score));
		Assert.Equal(1, Play.Count("analytics: event EndScreen / FinishedScore"));
		// Two interstitials: one at instructions and one at the end.
		Assert.Equal(2, Play.Count("interstitial shown"));
		Assert.True(Play.Get<MeshRenderer>("EndAdverts").enabled);
		Assert.True(Play.Shown("EndAdverts/close ad"));
	}

	[Fact]
	public void AHouseAdvertShowsSizedFromItsImageAndMovesOnWhenClosed()
	{
		Play.Start(1);
		Play.Run("tap more games; wait 0.1");
		Transform advert = Host.Find("advert1").transform;
		Assert.True(advert.GetComponent<MeshRenderer>().enabled);
		// The advert's scale comes from its image: 1.8 by 0.9.
		Assert.Equal(1.8f, advert.localScale.x, 3);
		Assert.Equal(0.9f, advert.localScale.y, 3);
		Play.Run("tap advert1");
		Assert.True(Play.Logged("open url: market://details?id=com.example.more1"));
		Play.Run("tap close; tap instructions; tap start; tap task1; wait 6.1");
		Assert.True(Play.Shown("EndAdverts/Fade"));
		Play.Run("tap close ad");
		DynamicAds end = Host.Find("EndAdverts").GetComponent<DynamicAds>();
		Assert.False(end.GetComponent<MeshRenderer>().enabled);
		Assert.False(Play.Shown("EndAdverts/Fade"));
		// Closing the end advert hides it and its fade, and moves its slot on to end2.
		Assert.Equal("end2", end.slotIdReference);
	}

	[Fact]
	public void MoreGamesAndParentsScreensOpenAndClose()
	{
		Play.Start(1);
		Play.Run("tap more games");
		Assert.True(Play.Shown("MoreGames"));
		// More games closes through its own button, and parents through a tap on the screen
		// itself.
		Play.Run("tap MoreGames/close");
		Assert.False(Play.Shown("MoreGames"));
		Play.Run("tap parents");
		Assert.True(Play.Shown("Parents"));
		Play.Run("tap Parents");
		Assert.False(Play.Shown("Parents"));
	}
}
