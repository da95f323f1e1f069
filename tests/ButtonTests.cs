/*
 * Tests for the level screen's buttons and for ad pacing. Each test starts a level from the menu,
 * presses buttons by name through GamePlayController.OnButtonPressed, and checks panel visibility,
 * Time.timeScale, the timer, prefs and captured console output. The harness redirects the console
 * to log, so output from Application.OpenURL and the ad scripts can be searched.
 */
using System;
using UnityEngine;
using Xunit;

public class ButtonTests : GameTest
{
	[Fact]
	public void PauseResumeSettingsCloseAndPanels()
	{
		StartLevel(1);
		Button("ok");
		Button("pause");
		Assert.True(On("pausePenal"));
		Assert.False(On("fireButton"));
		// Pausing is expected to set Time.timeScale to 0; the one-second wait shows it stays
		// there.
		Wait(1);
		Assert.Equal(0, Time.timeScale);
		Button("resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(On("pausePenal"));
		Assert.True(On("fireButton"));

		Button("gamePlaySetting");
		Assert.True(On("settingPenalForChallenges"));
		// The timer must not move while the settings panel is open, and must run again once it is
		// closed.
		float time = GamePlayController.timer;
		Wait(1);
		Assert.Equal(time, GamePlayController.timer);
		Button("close");
		Assert.False(On("settingPenalForChallenges"));
		Assert.True(GamePlayController.timer < time);

		Button("SkipPenalOn");
		Assert.True(On("skipPenal"));
		Button("SkipPenalOff");
		Assert.False(On("skipPenal"));

		Obj("RateUsPenal").SetActive(true);
		Button("skip");
		Assert.False(On("RateUsPenal"));
		Obj("RateUsPenal").SetActive(true);
		Button("rateUS");
		Assert.False(On("RateUsPenal"));
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
		// The OpenURL stub prints instead of opening a browser, so the captured log proves the URL
		// was opened.
		Assert.Contains("OpenURL https://", log.ToString());
	}

	[Fact]
	public void DifficultyButtonsReloadWithTheirTimeBulletsAndObjective()
	{
		StartLevel(4);
		// Each tuple gives a button, its round time, its bullets and its objective panel for level
		// 4 (index 3). The level label must not change between difficulties.
		foreach (var (button, time, bullets, panel) in new[] { ("medium", 45, 8, "mediumObjectivePenal[3]"), ("hard", 30, 6, "HardObjectivePenal[3]"), ("easy", 60, 10, "objectivePenal[3]") })
		{
			Button(button);
			// The range allows for the frame that Button runs after the reload.
			Assert.InRange(GamePlayController.timer, time - 0.1f, time);
			Assert.Equal(bullets, Weapon.bulletCounter);
			Assert.True(On(panel));
			Assert.Equal("Lvl : 4", Text("gamePlayText[0]"));
		}
	}

	[Fact]
	public void HomeReplayNextEpisodeAndGunUpgrade()
	{
		StartLevel(3);
		Button("replay");
		Assert.Equal("Lvl : 3", Text("gamePlayText[0]"));
		Assert.Equal(1, PlayerPrefs.GetInt("arrow1"));
		Button("home");
		Assert.NotNull(Obj("MenuGui"));

		// Levels 6, 12 and 18 end an episode. nextEpisode goes back to the menu, unlocks the next
		// level and sets StartingScreen to 1, 2 or 3.
		foreach (var (level, screen) in new[] { (6, 1), (12, 2), (18, 3) })
		{
			StartLevel(level);
			Button("nextEpisode");
			Assert.NotNull(Obj("MenuGui"));
			Assert.Equal(level + 1, PlayerPrefs.GetInt("Level"));
			Assert.Equal(screen, GamePlayController.StartingScreen);
		}

		// The upgrade is refused on level 4. On level 5 it costs 1000 out of 1500 cash, leaving
		// 500, and after about 3 seconds the game moves on to level 6 with GunActive[1] on.
		StartLevel(4);
		Button("gunUpGarde");
		Assert.False(GamePlayController.isGunUpgrade);
		StartLevel(5);
		Button("ok");
		PlayerPrefs.SetInt("Cash", 1500);
		Button("gunUpGarde");
		Assert.Equal("WEAPON IS UPGARDED....", Game.gunUpgardeText.text);
		Assert.True(Game.gunAnim.GetComponent<Animator>().enabled);
		Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
		Wait(3.1f);
		Frame();
		Assert.Equal("Lvl : 6", Text("gamePlayText[0]"));
		Assert.True(On("GunActive[1]"));
	}

	[Fact]
	public void ZoomNarrowsTheViewWithItsCrosshairAndBack()
	{
		StartLevel(1);
		Button("ok");
		// With sl at 10, the first Zoom is expected to narrow the field of view from 60 to 40 and
		// show the zoom crosshair; the second Zoom undoes both.
		Game.sl.value = 10;
		Send("GamePlayController", "Zoom", "zoom");
		Assert.Equal(40, Camera.main.fieldOfView);
		Assert.True(On("CrosshirZoom"));
		Send("GamePlayController", "Zoom", "zoom");
		Assert.Equal(60, Camera.main.fieldOfView);
		Assert.False(On("CrosshirZoom"));
	}
}

public class AdTests : GameTest
{
	/// <summary>
	/// Returns one character per replay: "i" for an interstitial, "v" for a video after a loss, "-"
	/// for no ad. The log is cleared first, so only that replay's output is counted.
	/// </summary>
	string AdsOnReplay(int replays)
	{
		var shown = "";
		for (int i = 0; i < replays; i++)
		{
			log.GetStringBuilder().Clear();
			Button("replay");
			var said = log.ToString();
			shown += said.Contains("shows Google interstitial") ? "i" : said.Contains("shows Google video after a loss") ? "v" : "-";
		}
		return shown;
	}

	[Fact]
	public void AdsBetweenRoundsStopOnceRemoveAdsIsPaid()
	{
		StartLevel(2);
		Assert.Equal("-i-v", AdsOnReplay(4));

		// Without a paid purchase, removeAd must not unlock anything, and the RemoveAdd button
		// stays on.
		Send("GamePlayController", "removeAd");
		Assert.False(PlayerPrefs.HasKey("ADSUNLOCK"));
		Assert.True(On("RemoveAdd"));

		Billing.Store.SetPaid("no_ads", true);
		Send("GamePlayController", "removeAd");
		Assert.Equal(1, PlayerPrefs.GetInt("ADSUNLOCK"));
		Assert.Equal("----", AdsOnReplay(4));
		Assert.False(On("RemoveAdd") || On("RemoveAdd2") || On("RemoveAdd3"));
	}

	[Fact]
	public void AdCadenceFollowsTheLevelBand()
	{
		foreach (var (level, cadence) in new[] { (1, "----"), (6, "-i-v"), (7, "-iv"), (13, "iiv"), (19, "iv") })
		{
			// AdsCounter is static and would carry over from one level to the next inside this
			// loop, so it is reset before each level.
			GoogleMobileAdsDemoScript.AdsCounter = 0;
			StartLevel(level);
			Assert.Equal(cadence, AdsOnReplay(cadence.Length));
		}
	}
}
