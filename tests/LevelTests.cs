/*
 * Level flow tests: starting from the menu, the countdown, scoring bottles, the win screen, stars
 * and cash, freeze levels, level advance, the environment for each level range, and the wrap to
 * arcade after level 24. Each test goes through the GameTest helpers and checks visible objects,
 * text fields and saved prefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void LevelStartsFromTheMenuAndOkSetsItGoing()
	{
		Load("Menu");
		// With no Level pref saved, level 2 is locked, so pressing it must not load the game
		// scene.
		Send("MenuController", "OnButtonPressed", "2");
		Assert.Null(Obj("GamePlayController"));

		Send("MenuController", "OnButtonPressed", "1");
		Assert.True(On("levels[0]") && On("objectivePenal[0]") && On("greenEnvironment"));
		Assert.False(On("levels[1]") || On("desertEnviroment[0]") || On("ArcadeLevels[0]"));
		Assert.Equal(new[] { "Lvl : 1", "3", "10" }, new[] { Text("gamePlayText[0]"), Text("gamePlayText[2]"), Text("gamePlayText[3]") });
		// The timer has already run slightly below 60 by the end of the loading frame, yet
		// timeScale stays 0 until ok is pressed.
		Assert.InRange(GamePlayController.timer, 59.9f, 60);
		Assert.Equal(0, Time.timeScale);

		Button("ok");
		Assert.Equal(1, Time.timeScale);
		Assert.True(On("fireButton") && On("crossHair"));
		Assert.False(On("objectivePenalOff"));
	}

	[Fact]
	public void RoundClockCountsDownAndWarnsInTheLastTenSeconds()
	{
		StartLevel(1);
		Button("ok");
		Wait(5.5f);
		// 60 - 5.5 = 54.5 seconds left, shown as whole seconds: "00 : 54".
		Assert.Equal("00 : 54", Text("gamePlayText[1]"));
		var warning = Game.sounds[11];
		Assert.False(warning.isPlaying);

		Wait(45);
		// After 50.5 s in total, 9.5 seconds are left, shown as "00 : 09". The clock text turns
		// red and the warning clip plays on loop.
		Assert.Equal("00 : 09", Text("gamePlayText[1]"));
		Assert.Equal(new Color(1, 0, 0, 1), Obj("gamePlayText[1]").GetComponent<Text>().color);
		Assert.True(warning.isPlaying && warning.loop);
	}

	[Fact]
	public void DestroyedBottleScoresAndCountsDown()
	{
		StartLevel(2);
		Button("ok");
		float time = GamePlayController.timer;
		Send("bottle2_1", "ReduceHealth", 100);
		Assert.Null(Obj("bottle2_1"));
		// One kill gives 100 score and 15 in the gamePlayText[6] field, and leaves 2 bottles in
		// the gamePlayText[2] count.
		Assert.Equal(new[] { " 100", " 15", "2" }, new[] { Text("gamePlayText[4]"), Text("gamePlayText[6]"), Text("gamePlayText[2]") });
		Assert.InRange(GamePlayController.timer, time + 1.8f, time + 2);
		Assert.Equal(100, PlayerPrefs.GetInt("Score"));

		Send("bottle2_2", "ReduceHealth", 100);
		Assert.Contains(Game.soundMatchingText, cue => cue.activeSelf);

		// A bottle touching the victory trigger also counts as destroyed, and the trigger itself
		// is removed.
		Obj("bottle2_3").SendMessage("OnTriggerEnter", Obj("victoryTrigger").GetComponent<Collider>());
		Frame();
		Assert.Null(Obj("bottle2_3"));
		Assert.Null(Obj("victoryTrigger"));
		Assert.Equal(" 300", Text("gamePlayText[4]"));
	}

	[Fact]
	public void WinningShowsStarsResultsAndSavesScores()
	{
		StartLevel(2);
		Button("ok");
		Wait(10);
		KillBottles(2);
		Wait(10);
		// Level 2 on easy with 10 s used earns 3 stars, 145 cash and a score of 600.
		Assert.All(Game.stars.Concat(Game.results), o => Assert.True(o.activeSelf));
		Assert.True(On("nextButton"));
		Assert.Equal(3, PlayerPrefs.GetInt("Stars2"));
		Assert.Equal(145, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(600, PlayerPrefs.GetInt("Score2"));
		Assert.Equal(600, PlayerPrefs.GetInt("eachLevelsHighScore2"));
		Assert.Equal("600", Text("gamePlayText[7]"));
		Assert.True(On("RateUsPenal"));
	}

	[Fact]
	public void RateUsPanelOnlyOnItsLevelsUntilRated()
	{
		// Each tuple is a level, the RateUs pref, and whether the panel is expected: shown on
		// level 7 while unrated, hidden on level 3, and hidden on level 13 once rated.
		foreach (var (level, rated, shown) in new[] { (7, 0, true), (3, 0, false), (13, 1, false) })
		{
			PlayerPrefs.SetInt("RateUs", rated);
			StartLevel(level);
			Button("ok");
			KillBottles(level);
			Wait(10.5f);
			Assert.True(On("nextButton"));
			Assert.Equal(shown, On("RateUsPenal"));
		}
	}
}

public class LevelRuleTests : GameTest
{
	// Stars follow the time left against the easy time; cash is the kills' cash times the
	// difficulty, plus the stars' bonus.
	[Fact]
	public void StarsAndCashFollowTimeLeftAndDifficulty()
	{
		// Medium with 10 s used gives 2 stars and 45 * 2 + 75 = 165 cash. Hard with 20 s used
		// gives 1 star and 45 * 3 + 50 = 185 cash.
		foreach (var (difficulty, waited, stars, cash) in new[] { ("medium", 10f, 2, 45 * 2 + 75), ("hard", 20f, 1, 45 * 3 + 50) })
		{
			// Prefs are cleared on each pass so Cash from the first pass does not add to the
			// second.
			PlayerPrefs.DeleteAll();
			StartLevel(3, difficulty);
			Button("ok");
			Wait(waited);
			KillBottles(3);
			Wait(10);
			Assert.Equal(stars, PlayerPrefs.GetInt("Stars3"));
			Assert.Equal(stars, Game.stars.Count(s => s.activeSelf));
			Assert.Equal(cash, PlayerPrefs.GetInt("Cash"));
			Assert.Equal(300 + 100 * stars, PlayerPrefs.GetInt("Score3"));
		}
	}

	// On levels 14, 16, 17 and 22, while the player is on, only targets marked isFreeze are held still.
	[Fact]
	public void FreezeLevelsHoldOnlyTheTargetsMarkedToFreeze()
	{
		StartLevel(14);
		Button("ok");
		Obj("bottle14_1").GetComponent<Health>().isFreeze = true;
		// Setting isPlayerOFF to false makes the player count as on, without any input.
		JsController.isPlayerOFF = false;
		Frame();
		Assert.True(Obj("bottle14_1").GetComponent<Rigidbody>().isKinematic);
		Assert.False(Obj("bottle14_2").GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void NextLevelAdvancesLevelOnlyFromTheFurthestOne()
	{
		// Level 4 is the furthest level. Going next from level 2 only moves CurrentLevel to 3;
		// going next from level 4 raises Level to 5.
		PlayerPrefs.SetInt("Level", 4);
		StartLevel(2);
		Button("nextCompletePenal");
		Assert.Equal((4, 3), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("CurrentLevel")));
		Assert.Equal("Lvl : 3", Text("gamePlayText[0]"));

		StartLevel(4);
		Button("nextCompletePenal");
		Assert.Equal((5, 5), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("CurrentLevel")));
		Assert.True(On("levels[4]"));
	}

	[Fact]
	public void EachLevelRangeHasItsEnvironment()
	{
		// Expected environments: levels 1 to 6 green, 7 to 12 desert, 13 to 18 green, 19 to 24
		// green with water.
		foreach (var (level, desert, green, water) in new[] { (6, false, true, false), (7, true, false, false), (12, true, false, false), (13, false, true, false), (19, false, true, true), (24, false, true, true) })
		{
			StartLevel(level);
			Assert.Equal((desert, green, water), (On("desertEnviroment[0]") && On("desertEnviroment[1]"), On("greenEnvironment"), On("WaterEnvironment")));
		}
	}

	[Fact]
	public void PastLevelTwentyFourWrapsToLevelOneAndOffersArcade()
	{
		// Starting level 25 is expected to reset both Level and CurrentLevel to 1 and to offer the
		// arcade button instead of the tap-to-play button.
		PlayerPrefs.SetInt("Level", 25);
		StartLevel(25);
		Assert.True(On("GoToArcadeBtn"));
		Assert.False(On("TabaToPlayBtn"));
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("CurrentLevel")));

		Button("GoToArcade");
		Assert.True(MenuController.isArcadeModeActive);
		Assert.True(On("ArcadeLevels[0]"));
	}
}
