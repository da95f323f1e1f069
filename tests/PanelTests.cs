/*
 * Covers the rewarded-video and skip panels and the music and sound settings, driving them through
 * the GameTest helpers. The video test runs its level case once for each ad-readiness setting read
 * from an environment variable, then repeats the resume in arcade mode. The settings tests change
 * values, reload the level and check that the saved choices come back.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RewardedVideoTests : GameTest
{
	[Fact]
	public void WatchedVideoResumesTheRoundByUnityAdsOrTheGoogleFallback()
	{
		// Each pair gives a UNITY_ADS_READY value and the panel/child path of the marker that the
		// matching ad path must activate.
		foreach (var (unityReady, marker) in new[] { ("1", "ResumePanel/resumeUnityCmplt"), ("0", "SkipPanel/resumeInmobiCmplt") })
		{
			Environment.SetEnvironmentVariable("UNITY_ADS_READY", unityReady);
			StartLevel(1);
			Button("ok");
			// Emptying the bullets brings up the video offer within the half-second wait.
			Weapon.bulletCounter = 0;
			Wait(0.5f);
			Assert.True(On("watchVideoPopup"));
			float time = GamePlayController.timer;
			Send("ResumePanel", "ShowRewardedAd");
			// A watched video adds 15 seconds and 5 bullets, closes the offer and brings the fire
			// button back.
			Assert.InRange(GamePlayController.timer, time + 14.9f, time + 15);
			Assert.Equal(5, Weapon.bulletCounter);
			Assert.False(On("watchVideoPopup"));
			Assert.True(On("fireButton") && On("gameplayOff"));
			var parts = marker.Split('/');
			Assert.True(Obj(parts[0], parts[1]).activeSelf);
		}

		Environment.SetEnvironmentVariable("UNITY_ADS_READY", null);
		Load("Menu");
		Send("MenuController", "OnButtonPressed", "arcade");
		Button("ok");
		// In arcade mode a clock of 0.1 seconds runs out within the half-second wait. The video
		// then restores it to just under 60 seconds and marks the arcade resume.
		GamePlayController.timer = 0.1f;
		Wait(0.5f);
		Send("ResumePanel", "ShowRewardedAd");
		Assert.InRange(GamePlayController.timer, 59.5f, 60);
		Assert.True(Obj("ResumePanel", "resumeOnArcade").activeSelf);
	}

	[Fact]
	public void SkipByVideoOrCoinsAdvancesALevel()
	{
		// The 600 starting cash pays for one coin skip and leaves 100, so a coin skip costs 500.
		PlayerPrefs.SetInt("Cash", 600);
		StartLevel(1);
		// A skip by video advances one level whether or not the first ad source is ready, and the
		// level is saved.
		Send("SkipPanel", "ShowRewardedAd");
		Assert.Equal("Lvl : 2", Text("gamePlayText[0]"));
		Environment.SetEnvironmentVariable("UNITY_ADS_READY", "0");
		Send("SkipPanel", "ShowRewardedAd");
		Assert.Equal("Lvl : 3", Text("gamePlayText[0]"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));

		Send("SkipPanel", "SkipWithCoins");
		Assert.Equal("Lvl : 4", Text("gamePlayText[0]"));
		Assert.Equal(100, PlayerPrefs.GetInt("Cash"));

		// With only 100 cash left, a coin skip shows the coins image instead and changes neither
		// the level nor the cash. Closing the image hides it along with the skip panel.
		Button("SkipPenalOn");
		Send("SkipPanel", "SkipWithCoins");
		Assert.True(Obj("SkipPanel", "CoinsImage").activeSelf);
		Assert.Equal((4, 100), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("Cash")));
		Send("SkipPanel", "CoinsImageClose");
		Assert.False(Obj("SkipPanel", "CoinsImage").activeSelf || On("skipPenal"));
	}
}

public class SettingsTests : GameTest
{
	[Fact]
	public void MusicOffAndVolumeAreSavedAndRestored()
	{
		StartLevel(1);
		Assert.True(Game.sounds[9].isPlaying);
		var music = Obj("GamePlayMusicController").GetComponent<GamePlayMusicController>();
		Send("GamePlayMusicController", "bgMusic", 1);
		Assert.False(Game.sounds[10].isPlaying);
		music.soundSlider.value = 0.3f;
		Send("GamePlayMusicController", "OnValueChange");
		// Sending 0 turns the music off: its source stops, the slider locks and the SoundOff mark
		// shows.
		Send("GamePlayMusicController", "bgMusic", 0);
		Assert.False(Game.sounds[9].isPlaying || music.soundSlider.interactable);
		Assert.True(Obj("GamePlayMusicController", "SoundOff").activeSelf);

		// Reloading the level must restore the off state and the 0.3 volume, on both the slider
		// and the music source.
		StartLevel(1);
		music = Obj("GamePlayMusicController").GetComponent<GamePlayMusicController>();
		Assert.True(Obj("GamePlayMusicController", "SoundOff").activeSelf);
		Assert.Equal(0.3f, music.soundSlider.value);
		Assert.Equal(0.3f, Game.sounds[9].volume);
		Assert.False(music.soundSlider.interactable || Game.sounds[9].isPlaying);
	}

	[Fact]
	public void SoundEffectsOffAndVolumeAreSavedAndRestored()
	{
		StartLevel(1);
		var sound = Obj("GamePlaySoundController").GetComponent<GamePlaySoundController>();
		sound.soundSlider.value = 0.4f;
		Send("GamePlaySoundController", "OnValueChange");
		Assert.Equal(0.4f, Game.sounds[3].volume);
		sound.WarningSound.Play();
		// Turning effects off must stop a sound that is already playing, so the warning sound is
		// started by hand first. Starting the round afterwards must not play the source at index
		// 3.
		Send("GamePlaySoundController", "bgSound", 0);
		Assert.False(sound.WarningSound.isPlaying || sound.soundSlider.interactable);
		Button("ok");
		Assert.False(Game.sounds[3].isPlaying);

		// After a reload, the saved 0.4 volume and the off state come back. Turning effects on
		// again keeps the slider at 0.4 and lets the index-3 source play when the round starts.
		StartLevel(1);
		sound = Obj("GamePlaySoundController").GetComponent<GamePlaySoundController>();
		Assert.True(Obj("GamePlaySoundController", "SoundOff").activeSelf);
		Assert.Equal(0.4f, sound.perfectShot.volume);
		Send("GamePlaySoundController", "bgSound", 1);
		Assert.Equal(0.4f, sound.soundSlider.value);
		Button("ok");
		Assert.True(Game.sounds[3].isPlaying);
	}
}
