/*
 * Runs one round of a shooting level. Start reads the chosen level and mode from PlayerPrefs and
 * from static flags set by other classes. It builds either a numbered level, with time and bullet
 * budgets for the chosen difficulty, or the arcade setup, and holds the game at Time.timeScale 0
 * until the "ok" button starts it. Update counts down the shared static timer, applies zoom and
 * refreshes score text on request. It also watches counters owned by Weapon, CubeCollision and
 * BottleDCollision to decide win or loss, and each outcome fans out into delayed coroutines that
 * reveal panels, stars and sounds. OnButtonPressed maps UI button strings to scene loads, progress
 * writes and ad counting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayController : MonoBehaviour
{


	/// <summary>
	/// levels and the three objective-panel arrays are indexed by level - 1. results uses indices 0
	/// to 5 across result, Cash and lvlScore. soundMatchingText uses indices 0 to 2 in
	/// soundController. enemy is refilled with the objects tagged "Finish", and its Length is read
	/// as the number of targets left.
	/// </summary>
	public GameObject[] levels,objectivePenal,stars,mediumObjectivePenal,HardObjectivePenal,enemy,results,soundMatchingText;

	/// <summary>
	/// Indices used here: 0 to 2 by soundController, 3 by btnClickSound, 4 by LvlCompleteSound, 5
	/// by StarSound, 6 by penalsound, 7 by LvlFailedSound, 9 and 10 by the two background methods,
	/// and 11 by the looping warning.
	/// </summary>
	public AudioSource[] sounds;

	/// <summary>
	/// Start enables index 1 when isGunUpgrade is set, otherwise the index GunSelections.GunCount,
	/// so the array must cover every value GunCount can take.
	/// </summary>
	public GameObject[] GunActive;

	public GameObject[] arcadePoistion, ArcadeRotation, ArcadeLevels;

	/// <summary>
	/// Indices 0 to 7 are switched on at fixed delays by the victory coroutines, and lvlCompelete
	/// switches all of them off again.
	/// </summary>
	public GameObject[] victoryAniamtion;

	/// <summary>
	/// Indices as used below: 0 level label, 1 countdown, 2 targets left or bottles hit, 3 bullets,
	/// 4 score, 5 saved score, 6 cash, 7 high score, 8 elapsed seconds, 9 Weapon.bottleCounter1, 10
	/// Weapon.ShootedBullet, 11 arcade-only element, 12 play prompt.
	/// </summary>
	public Text[] gamePlayText;

	/// <summary>
	/// Each array is indexed by level - 1 and must be at least as long as the highest level played.
	/// levelSelectionActive picks the easy, medium or hard pair from the GoogleMobileAdsDemoScript
	/// flags.
	/// </summary>
	public int[] levelTime, bullet, MediumlevelTime, Mediumbullet, hardlevelTime, hardbullet;

	public GameObject[] playerHnads,AnalyticLevelComplete,AnalyticLevelFail;
	public GameObject player, LevelImage, playerOff, trackPad, GamePlaySettingBtn, LevelFieldPenal, nextButton, objectivePenalOff, settingPenalForChallenges, LevelNumberOff;
	public GameObject 	gameplayOff, PauseButton, enemyOFf,pausePenal,fireButton,ArcadeObjective,blingImage,SandA_Puffy_Psys,SandA_Puffy_Psys1,watchVideoPopup,RateUsPenal,arcdeSpwanPosition,gameOver;
   	public GameObject 	LevelFiled, crossHair,crossHair1,bulletImage,gunActivePenal,BossLevelCompletePenal, VictoryBaseBg, CompleteButton,completeButtonThroughWatchVedio ,failButton, failButtonThroughWatchVedio;

	public GameObject   cameraa;
	/// <summary>
	/// changetimer holds the whole seconds remaining and changetimer2 the whole seconds elapsed.
	/// arcdaeModeTimer is the arcade starting time and also selects the cash bonus tier in
	/// lvlFailed.
	/// </summary>
	public int level, changetimer,changetimer2,arcdaeModeTimer;
	/// <summary>
	/// timer counts down and timer2 counts up. Both are static, so they outlive scene reloads,
	/// which is why the mode setup methods assign them fresh.
	/// </summary>
	public static float ConuterTimer,timer2,timer=0;

	/// <summary>
	/// timerStop freezes the countdown and is set on timeout, on a BottleDCollision loss and by the
	/// settings button. bulletCount latches when bullets run out in level mode, so that branch of
	/// Update fires only once.
	/// </summary>
	public bool  timerStop,bulletCount;
	/// <summary>
	/// levelCompeleted is set by LevelComplete and by the bottle-counter branch of Update. It stops
	/// the countdown and the win check, and it gates the failure panel inside lvlFailed.
	/// </summary>
	bool levelCompeleted,isarcadeBulletMiss;

	public GameObject[] desertEnviroment;
    public GameObject WaterEnvironment,greenEnvironment,greenPlan;
	public GameObject lvlFailedArrow,lvlClearArrow,playerPoz,poz2;
	public GameObject settingBtn,skipbtn,skipPenal;

	/// <summary>
	/// isEntered makes the red countdown and warning loop start only once inside the last 10
	/// seconds. isZoomAffect records that zoom altered the view, so it is undone only once.
	/// </summary>
	bool isEntered,isZoomAffect;
	/// <summary>
	/// These statics survive scene loads. updateScore is a one-shot request that other code raises
	/// and Update clears after refreshing the texts.
	/// </summary>
	public static bool timeScale,QuitPenalOff,isGunUpgrade,isNextEpisode,updateScore,arcade,isZoomed;
	public static bool isExitGame;
	public static bool levelCleared;

	/// <summary>
	/// StartingScreen is set to 1, 2 or 3 by the "nextEpisode" button before the Menu scene loads.
	/// </summary>
	public static int score, cash,StartingScreen;
	/// <summary>
	/// initFOV is the unzoomed field of view. timeLeftPercent is computed in LevelComplete to
	/// choose the star band.
	/// </summary>
	float initFOV = 60f,tampBullet , timeLeftPercent;
	/// <summary>
	/// soundController fires a cue on the call where counter reaches randomNumber.
	/// </summary>
	int randomNumber;
	int counter;

	public Slider sl;

	public GameObject TimeOutText, BulletFinishText;

	public GameObject victory;

	public GameObject objectiveText, TPSPlayer;

	public Animator anim,missCounterBollterAnimator;
	public Animator CompleteButtonAnimator;

	public Animator PlayerCamera;

	public static GamePlayController instance;
	public GameObject CrosshirZoom, RemoveAdd, RemoveAdd2, RemoveAdd3, TabaToPlayBtn, GoToArcadeBtn;
	public int Lvlcount;
	/// <summary>
	/// While isRewardPannelCounter is set, Update accumulates rewardPanelTime and closes the reward
	/// popup after 7 seconds.
	/// </summary>
	bool isRewardPannelCounter;
	public float Rotatespeed;
	float rewardPanelTime;

	public Text gunUpgardeText;
	public GameObject gunAnim;

	/// <summary>
	/// When true, the ad step that would show a Winner or Losser video in GameOverAds shows an
	/// interstitial instead and clears this flag.
	/// </summary>
	public static bool isVideoAdShown = false;

	private void Awake()
	{
		sl.value = 0;

		// Seeds the one-time progress flags with 0 so later reads can tell "not yet shown" (0)
		// from "shown" (1). lvlCompelete and the arrow logic set them to 1.
		if (!PlayerPrefs.HasKey("UpGradeGun"))
		{
			PlayerPrefs.SetInt("UpGradeGun", 0);
		}

		if (!PlayerPrefs.HasKey("NextEpisode"))
		{
			PlayerPrefs.SetInt("NextEpisode", 0);
		}

		if (!PlayerPrefs.HasKey("NextEpisode1"))
		{
			PlayerPrefs.SetInt("NextEpisode1", 0);
		}

		if (!PlayerPrefs.HasKey("NextEpisode2"))
		{
			PlayerPrefs.SetInt("NextEpisode2", 0);
		}

		if (!PlayerPrefs.HasKey("RateUs"))
		{
			PlayerPrefs.SetInt("RateUs", 0);
		}
		if(!PlayerPrefs.HasKey("arrow"))
        {
			PlayerPrefs.SetInt("arrow", 0);
        }
		if (!PlayerPrefs.HasKey("arrow1"))
		{
			PlayerPrefs.SetInt("arrow1", 0);
		}
	}
	void Start()
	{

		levelCleared = false;
		// level is 1-based and is used as level - 1 into the per-level arrays, so CurrentLevel
		// must be at least 1 when this scene starts.
		level = PlayerPrefs.GetInt("CurrentLevel");
		isZoomed = false;
		desertEnviroment[0].SetActive(false);
		desertEnviroment[1].SetActive(false);
		greenPlan.SetActive(false);
		greenEnvironment.SetActive(false);

		// instance is assigned in Start, so another script that reads it before this Start runs
		// still sees the object from the previous scene, or null.
		instance = this;
		JsController.isPlayerOFF = true;

		if (isGunUpgrade)
		{
			GunActive[1].SetActive(true);
		}
		else
		{
			GunActive[GunSelections.GunCount].SetActive(true);
		}
		skipPenal.SetActive(false);
		gunActivePenal.SetActive(false);
		BossLevelCompletePenal.SetActive(false);
		PlayerCamera.enabled = false;
		fireButton.SetActive(false);
		crossHair.SetActive(false);
		crossHair1.SetActive(false);
		missCounterBollterAnimator.enabled = false;
		CompleteButtonAnimator.enabled = false;
		watchVideoPopup.SetActive(false);
		RateUsPenal.SetActive(false);

		// The round stays frozen until the "ok" or "resume" button sets Time.timeScale back to 1.
		// Coroutines using WaitForSeconds also wait on scaled time, so they stall while it is 0.
		Time.timeScale = 0;

		LevelImage.SetActive(false);



		// Resetting the counter to 0 makes the first run-out or timeout of the round offer the
		// reward popup instead of failing at once.
		UnityAdsRewardedButton.videoCounter = 0;

		foreach (var item in results)
		{
			item.SetActive(false);
		}

		timerStop = false;
		// Per-round resets of static counters shared with other classes, which would otherwise
		// carry over from the previous scene.
		cash = 0;
		score = 0;
		Health.counter = 0;

		// Random.Range with ints excludes the upper bound, so the first sound cue fires on the 1st
		// or 2nd call to soundController.
		randomNumber = Random.Range(1, 3);

		Weapon.ShootedBullet = 0;
		Weapon.bottleCounter1 = 0;

		// Update ends the round as soon as CubeCollision lowers this counter from 5 to 0.
		CubeCollision.bottleCounter = 5;
		gamePlayText[0].text = "Lvl : " + PlayerPrefs.GetInt("CurrentLevel").ToString();


		LevelNumberOff.SetActive(false);

		nextButton.SetActive(false);
		LevelFieldPenal.SetActive(false);
		gameplayOff.SetActive(false);
		settingPenalForChallenges.SetActive(false);
		playerOff.SetActive(false);
		SandA_Puffy_Psys1.SetActive(false);
		levelCompeleted = false;
		ArcadeLevels[0].SetActive(false);

		// Both flags are checked in turn. arcadeModeActive clears islevelSelectionActive, so at
		// most one of the two setups runs.
		if (MenuController.isArcadeModeActive)
		{
			arcadeModeActive();
			BgSoundForArcadeMode();
		}
		if (MenuController.islevelSelectionActive)
		{

			levelSelectionActive();
			BgSoundForLevelselection();
			sounds[10].gameObject.SetActive(false);

		}
		// Stores the fresh score of 0 as the saved score for this level, so Score() shows 0 until
		// LevelComplete writes the final value.
		PlayerPrefs.SetInt("Score" + PlayerPrefs.GetInt("CurrentLevel"), score);
		PlayerPrefs.SetInt("Score", score);
		gamePlayText[3].text = "" + Weapon.bulletCounter;
		if(PlayerPrefs.GetInt("ADSUNLOCK")==1)
		  {
			RemoveAdd.SetActive(false);
			RemoveAdd2.SetActive(false);
			RemoveAdd3.SetActive(false);
		  }

		// Beyond level 24 the saved progress wraps back to level 1 and the arcade button replaces
		// the play button. The level field keeps its value for the rest of this scene.
		if(level>24)
        {
			GoToArcadeBtn.SetActive(true);
			TabaToPlayBtn.SetActive(false);
			PlayerPrefs.SetInt("Level", 1);
			PlayerPrefs.SetInt("CurrentLevel", 1);
			PlayerPrefs.Save();
        }
		if (level == 24)
        {
			Health.counter = 0;
        }
        else
        {
			Health.counter = 0;

        }
	}
    /// <summary>
    /// Both sound coroutines wait 1 second of scaled time before playing the outcome sound.
    /// </summary>
    IEnumerator lvlCompleteSound()
    {
        yield return new WaitForSeconds(1f);
        LvlCompleteSound();

    }
    IEnumerator lvlFailedSound()
    {
        yield return new WaitForSeconds(1f);
        LvlFailedSound();

    }
    void Update()
	{
		// The skybox angle is derived from total elapsed time rather than incremented each frame.
		// For example, with Rotatespeed 2 the angle is 20 after 10 seconds.
		RenderSettings.skybox.SetFloat("_Rotation", Time.time * Rotatespeed);
		// ExitGame raises this one-shot request, and it is cleared here after the fire button is
		// hidden.
		if (ExitGame.isFireButtonOff)
		{
			fireButton.SetActive(false);
			ExitGame.isFireButtonOff = false;
		}
		// Once the round has ended, the zoom crosshair is hidden but the field of view is left
		// where it was. Otherwise zoom maps the slider linearly: a slider value of 10 gives 60 - 2
		// * 10 = 40.
		if (levelCompeleted || timerStop || bulletCount)
		{
			if (isZoomAffect)
			{
				CrosshirZoom.SetActive(false);
				isZoomAffect = false;
			}
		}
		else if (isZoomed)
		{
			Camera.main.fieldOfView = initFOV - 2f * sl.value;
			CrosshirZoom.SetActive(true);
			isZoomAffect = true;
		}
		else if (isZoomAffect)
		{
			Camera.main.fieldOfView = initFOV;
			CrosshirZoom.SetActive(false);
			isZoomAffect = false;
		}
		// A countdown of 75.4 gives changetimer 75, which displays as 75 / 60 = 1 minute and 75 %
		// 60 = 15 seconds, shown as "01 : 15".
		if (!timerStop && !levelCompeleted && !bulletCount)
		{
			missCounterBollterAnimator.enabled = false;
			timer -= Time.deltaTime;
			changetimer = (int)timer;
			timer2 += Time.deltaTime;
			changetimer2 = (int)timer2;
			int min = changetimer / 60;
			int seconds = changetimer % 60;
			gamePlayText[1].text = string.Format("{0:00} : {1:00}", min, seconds);
			// Above 10 seconds the warning sound is stopped, the text colour is restored and
			// isEntered is cleared, so the warning can fire again if time is added back.
			if (timer < 300 && timer > 10)
			{
				warningSoundFasle();
				gamePlayText[1].color = new Color(255f, 255f, 255f, 255f);
				isEntered = false;
			}
			// On the first frame at or below 10 seconds the text turns red and the looping warning
			// starts. isEntered keeps later frames from restarting it.
			if (timer <= 10 && timer >= 0 && !isEntered)
			{
				gamePlayText[1].color = Color.red;
				timerSound();
				isEntered = true;
			}
		}
		// Refreshes the texts only on request. On level 24 the target field shows Weapon.hitBottle
		// instead of the count of objects tagged "Finish".
		if (updateScore)
		{
			gamePlayText[6].text = " " + cash.ToString();
			gamePlayText[4].text = " " + score.ToString();
			if (MenuController.islevelSelectionActive)
			{
				gamePlayText[3].text = "" + Weapon.bulletCounter;
				LevelNumberOff.SetActive(true);
				if (level == 24)
				{
					gamePlayText[2].text = Weapon.hitBottle.ToString();
				}
				else
				{
					enemy = GameObject.FindGameObjectsWithTag("Finish");
					gamePlayText[2].text = "" + enemy.Length.ToString();
				}
			}
			updateScore = false;
		}
		// Running the bottle counter down to 0 ends the round. The lvlFailed coroutine then reads
		// levelCompeleted, which is set here.
		if (CubeCollision.bottleCounter == 0 && !levelCompeleted)
		{
			warningSoundFasle();
			levelCompeleted = true;
			Movement.isRun = false;
			fireButton.SetActive(false);
			trackPad.SetActive(false);
			GamePlaySettingBtn.SetActive(false);
			StartCoroutine(lvlFailed());
			missCounterBollterAnimator.enabled = false;
		}
		// BottleDCollision.isTrue is a one-shot loss signal and is cleared here, so lvlFailed is
		// started once per signal.
		if (BottleDCollision.isTrue)
		{
			StartCoroutine(lvlFailed());
			Repeter.isINtantiate = true;
			trackPad.SetActive(false);
			GamePlaySettingBtn.SetActive(false);
			timerStop = true;
			BottleDCollision.isTrue = false;
		}
		// Running out of bullets in level mode runs once because it latches bulletCount.
		// Time.timeScale is set to 1 so the WaitForSeconds coroutines that follow can run. If no
		// reward video has been used this round (videoCounter <= 0), the watch-video popup is
		// offered; otherwise checkBullet leads straight to failure.
		if (Weapon.bulletCounter <= 0 && !bulletCount && MenuController.islevelSelectionActive)
		{
			Time.timeScale = 1f;
			Weapon.isAnimatorStop = false;
			Repeter.isINtantiate = true;
			trackPad.SetActive(false);
			GamePlaySettingBtn.SetActive(false);
			warningSoundFasle();
			bulletCount = true;
			fireButton.SetActive(false);
			PauseButton.SetActive(false);
			if( UnityAdsRewardedButton.videoCounter<=0)
			{
				if (!levelCleared)
				{
					StartCoroutine(videoPenal());
					isRewardPannelCounter = true;
				}
			}
			else
			{
				if (bulletCount)
				{
					StartCoroutine(checkBullet());
				}
			}

		}
		// A timeout takes the same offer-or-fail split in each mode. TimeUpText is started here in
		// every case, and timerStop makes the branch run only once.
		if (timer <= 0 && !timerStop && !levelCleared)
		{
			fireButton.SetActive(false);
			if (MenuController.isArcadeModeActive)
			{

				if (UnityAdsRewardedButton.videoCounter <= 0)
				{
					if (!levelCleared)
					{
						StartCoroutine(videoPenal());
						isRewardPannelCounter = true;
					}
				}
				else
				{
					StartCoroutine(TimeUpText());
					StartCoroutine(lvlFailed());
				}
			}
			if (MenuController.islevelSelectionActive)
			{
				if (UnityAdsRewardedButton.videoCounter <= 0)
				{
					if (!levelCleared)
					{
						StartCoroutine(videoPenal());
						isRewardPannelCounter = true;
					}
				}
				else
				{
					StartCoroutine(TimeUpText());
					StartCoroutine(lvlFailed());
				}
			}
			Repeter.isINtantiate = true;
			Time.timeScale = 1f;
			StartCoroutine(TimeUpText());
			timerStop = true;
			trackPad.SetActive(false);
			GamePlaySettingBtn.SetActive(false);
		}
		// In level mode the round is won when no "Finish" objects remain. The enemy array is only
		// refreshed in setup and when updateScore is raised, so a win is detected after that
		// refresh.
		if (enemy.Length <= 0 && !levelCompeleted && MenuController.islevelSelectionActive)
		{
			if (timerStop)
			{

			}
			else
			{
				// On these five levels LevelComplete is followed by the rate panel 10 seconds
				// later, but only while the "RateUs" flag is still 0.
				if (level == 2 || level == 7 || level == 13||level==17 || level == 23)
				{
					levelCompeleted = true;
					if (PlayerPrefs.GetInt("RateUs") == 0)
					{
                        LevelComplete();
						StartCoroutine(rate());

					}
					else
                    {
                        LevelComplete();

                    }

				}
				else
                {
						LevelComplete();
						levelCompeleted = true;
                }


			}
			trackPad.SetActive(false);
			GamePlaySettingBtn.SetActive(false);
		}
		// The reward popup closes itself after more than 7 seconds of scaled time. The count
		// pauses while UnityAdsRewardedButton.IsTimeStoped is true, and closing the popup
		// continues into the failure path through videoPenaloff.
		if(isRewardPannelCounter)
        {
			if (!UnityAdsRewardedButton.IsTimeStoped)
			{
				rewardPanelTime = rewardPanelTime + Time.deltaTime;
				print("timer " + rewardPanelTime);
			}
			if (rewardPanelTime > 7)
			{
				videoPenaloff();
				isRewardPannelCounter = false;
				rewardPanelTime = 0;
			}


		}
	}
	IEnumerator rate()
	{

		yield return new WaitForSeconds(10f);

		RateUsPenal.SetActive(true);
	}
	/// <summary>
	/// Shows the watch-video popup after 0.3 seconds of scaled time. Both callers set
	/// Time.timeScale to 1 beforehand.
	/// </summary>
	IEnumerator videoPenal()
	{
		yield return new WaitForSeconds(.3f);
		watchVideoPopup.SetActive(true);
	}

	/// <summary>
	/// Continues into the same out-of-bullets or time-up failure path that the "cancel" button
	/// uses.
	/// </summary>
	void videoPenaloff()
	{
		watchVideoPopup.SetActive(false);
		if (bulletCount)
		{
			StartCoroutine(checkBullet());
		}
		if (timerStop)
		{
			StartCoroutine(TimeUpText());
			StartCoroutine(lvlFailed());
		}
	}
	/// <summary>
	/// Called from outside this class. Level 1 plays no cues. Each call increments counter, and
	/// when it equals randomNumber a cue from 0 to 2 is shown and played. The next gap is then set
	/// to 2 or 3 calls: with randomNumber 3, the third call after a reset fires.
	/// </summary>
	public void soundController()
    {
		if (level==1)
        {

        }
        else
        {

		counter++;
		if (randomNumber == counter)
		{
			int cue = Random.Range(0, 3);
			randomNumber = Random.Range(2, 4);
			soundMatchingText[cue].SetActive(true);
			if (PlayerPrefs.GetInt("GamePlaySound") == 1)
			{
				sounds[cue].Play();
			}
			counter = 0;
		}
		}
	}
	IEnumerator BaseSound()
	{
		yield return new WaitForSeconds(0.3f);
		penalsound();
	}
	/// <summary>
	/// The victory reveal is timed from LevelComplete: 1.3 s background, 2 s base and particles, 3
	/// s banner, 4 s episode or clear text, and 4.5 s stars with their sound.
	/// </summary>
	IEnumerator VictoryBg()
	{
		yield return new WaitForSeconds(1.3f);
		victoryAniamtion[6].SetActive(true);
		StartCoroutine(BaseSound());
	}
	IEnumerator VictoryBase()
	{
		yield return new WaitForSeconds(2f);
		victoryAniamtion[0].SetActive(true);
		SandA_Puffy_Psys1.SetActive(true);

	}
	IEnumerator Victory()
	{
		yield return new WaitForSeconds(3f);
		victoryAniamtion[1].SetActive(true);
		StartCoroutine(BaseSound());
	}
	IEnumerator Episode()
	{
		yield return new WaitForSeconds(4f);
		victoryAniamtion[2].SetActive(true);
	}
	IEnumerator lvlclear()
	{
		yield return new WaitForSeconds(4f);
		victoryAniamtion[7].SetActive(true);
	}
	IEnumerator Stars()
	{
		yield return new WaitForSeconds(4.5f);
		victoryAniamtion[3].SetActive(true);
		victoryAniamtion[4].SetActive(true);
		victoryAniamtion[5].SetActive(true);
		StarSound();
	}


	/// <summary>
	/// Turns this scene into arcade mode. It clears islevelSelectionActive so the level-only checks
	/// in Update stay off, hides the numbered level, starts the arcade root and sets the countdown
	/// from arcdaeModeTimer. It needs an object tagged "playerPoz" in the scene, whose pose is
	/// copied into poz2.
	/// </summary>
	void arcadeModeActive()
	{

		MenuController.islevelSelectionActive = false;

		Weapon.isAnimatorStop = false;
		bulletImage.SetActive(false);
		gamePlayText[4].text = " " + score.ToString();
		Repeter.isINtantiate = true;
		SandA_Puffy_Psys.SetActive(false);
		WaterEnvironment.SetActive(true);
		greenEnvironment.SetActive(true);
		greenPlan.SetActive(false);
		sounds[9].gameObject.SetActive(false);
		gamePlayText[12].text = "Tap To Play";
		BgSoundForArcadeMode();
		levels[level - 1].SetActive(false);
		ArcadeLevels[0].SetActive(true);
		ArcadeObjective.SetActive(true);

		timer = arcdaeModeTimer;
		Weapon.missBulletCounter = 0;
		Health.counter = 0;
		Weapon.hitBottle = 0;
		playerPoz = GameObject.FindWithTag("playerPoz");
		poz2.transform.position = playerPoz.transform.position;
		poz2.transform.rotation = playerPoz.transform.rotation;
		LevelNumberOff.SetActive(false);
		enemyOFf.SetActive(false);
		arcdeSpwanPosition.SetActive(true);

	}
	public void removeAd()
	{
		InAppPurchaseHandler.Instance.BuyNoAds();
	}
	/// <summary>
	/// Shows the numbered level and picks its environment. Levels 1 to 6 and 13 to 18 get the green
	/// setup, and the rest get the desert. Levels 19 to 24 are then overridden to green plus water:
	/// level 20 first enables the desert, and the following block switches it off again.
	/// </summary>
	void levelSelectionActive()
	{
		levels[level - 1].SetActive(true);

		if (level > 0 && level < 7 || level > 12 && level < 19)
		{

			desertEnviroment[0].SetActive(false);
			desertEnviroment[1].SetActive(false);
			SandA_Puffy_Psys.SetActive(false);
			WaterEnvironment.SetActive(false);
			greenEnvironment.SetActive(true);
			greenPlan.SetActive(true);


		}
		else
		{

			desertEnviroment[0].SetActive(true);
			desertEnviroment[1].SetActive(true);
			SandA_Puffy_Psys.SetActive(true);
			WaterEnvironment.SetActive(false);
		}
		if (level > 18 && level < 25)
		{
			greenPlan.SetActive(false);
			greenEnvironment.SetActive(true);
			WaterEnvironment.SetActive(true);
			desertEnviroment[0].SetActive(false);
			desertEnviroment[1].SetActive(false);
			SandA_Puffy_Psys.SetActive(false);
		}
		Repeter.isINtantiate = false;
		ArcadeLevels[0].SetActive(false);
		Weapon.bottleCounter1 = 0;
		timer2 = 0;
		Weapon.ShootedBullet = 0;
		playerPoz = GameObject.FindWithTag("playerPoz");
		// Each difficulty block clears the other two flags. If several were set, an earlier block
		// wins: with easy and hard both true, the easy block clears hard and the easy budgets are
		// used.
		if (GoogleMobileAdsDemoScript.easy)
		{
			print("easy modfe");
			GoogleMobileAdsDemoScript.medium = false;
			GoogleMobileAdsDemoScript.hard = false;
			timer = levelTime[level - 1];
			Weapon.bulletCounter = bullet[level - 1];
			objectivePenal[level - 1].SetActive(true);
		}
		if (GoogleMobileAdsDemoScript.medium)
		{
			GoogleMobileAdsDemoScript.easy = false;
			GoogleMobileAdsDemoScript.hard = false;
			timer = MediumlevelTime[level - 1];
			Weapon.bulletCounter = Mediumbullet[level - 1];
			mediumObjectivePenal[level - 1].SetActive(true);
		}
		if (GoogleMobileAdsDemoScript.hard)
		{
			GoogleMobileAdsDemoScript.easy = false;
			GoogleMobileAdsDemoScript.medium = false;
			timer = hardlevelTime[level - 1];
			Weapon.bulletCounter = hardbullet[level - 1];
			HardObjectivePenal[level - 1].SetActive(true);
		}
		poz2.transform.position = playerPoz.transform.position;
		poz2.transform.rotation = playerPoz.transform.rotation;
		LevelNumberOff.SetActive(true);
	    // Level 24 is scored on bottles hit, so that count is shown in place of the remaining
	    // "Finish" objects.
	    if (level == 24)
		{
			gamePlayText[2].text = Weapon.hitBottle.ToString();
		}
		else
		{
			enemy = GameObject.FindGameObjectsWithTag("Finish");
			gamePlayText[2].text = "" + enemy.Length.ToString();
		}
		gamePlayText[4].text = " " + score.ToString();
	}
	/// <summary>
	/// After a win this shows the saved score for the current level; otherwise it shows the "Score"
	/// key, which Start sets to 0.
	/// </summary>
	void Score()
	{
		if (levelCompeleted)
		{
			gamePlayText[5].text = "" + PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("CurrentLevel"));
		}
		else
		{
			gamePlayText[5].text = "" + PlayerPrefs.GetInt("Score");
		}
	}

	/// <summary>
	/// Starts the reveal coroutines, then grades the win by the share of time left, measured
	/// against the easy table levelTime. Above 70 % gives 3 stars, between 30 % and 70 % gives 2,
	/// and below 30 % gives 1. The round's cash is doubled on medium or tripled on hard before the
	/// band bonus is added.
	/// </summary>
	void LevelComplete()
	{
		warningSoundFasle();
		fireButton.SetActive(false);
		warningSoundFasle();
		PauseButton.SetActive(false);
		Weapon.GunReload = true;
		levelCompeleted = true;
		StartCoroutine(lvlCompleteSound());
		Weapon.GunReload = true;
		StartCoroutine(VictoryBg());
		StartCoroutine(VictoryBase());
		StartCoroutine(Victory());
		if (level == 6 || level == 12)
		{
			StartCoroutine(Episode());
		}
		else
		{
			StartCoroutine(lvlclear());
		}
		StartCoroutine(Stars());
		StartCoroutine(lvlCompelete());
		StartCoroutine(levelcompleteText());
		// For example, levelTime 100 and timer 80 give 80 %, so 3 stars. On medium, round cash of
		// 40 becomes 40 * 2 + 100 = 180, and the saved score becomes score + 300. A value of
		// exactly 70 or 30 falls in no band, so no stars or cash are written.
		timeLeftPercent = timer / levelTime[level - 1] * 100;
		if (timeLeftPercent < 100 && timeLeftPercent > 70 && Weapon.bulletCounter >= Weapon.bulletCounter / 2)
		{
			StartCoroutine(star1());
			StartCoroutine(star2());
			StartCoroutine(star3());
			if (GoogleMobileAdsDemoScript.medium)
			{
				cash *= 2;
			}
			if (GoogleMobileAdsDemoScript.hard)
			{
				cash *= 3;
			}
			
			cash += 100;
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + cash);
			PlayerPrefs.SetInt("Stars" + PlayerPrefs.GetInt("CurrentLevel"), 3);
			PlayerPrefs.SetInt("Score" + PlayerPrefs.GetInt("CurrentLevel"), score + 300);
			updateScore = true;
			print("3 sTARS");


		}
		if (timeLeftPercent < 70 && timeLeftPercent > 30 && Weapon.bulletCounter >= Weapon.bulletCounter / 2)
		{
			StartCoroutine(star1());
			StartCoroutine(star2());
			if (GoogleMobileAdsDemoScript.medium)
			{
				cash *= 2;
			}
			if (GoogleMobileAdsDemoScript.hard)
			{
				cash *= 3;
			}

			cash += 75;
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + cash);
			PlayerPrefs.SetInt("Stars" + PlayerPrefs.GetInt("CurrentLevel"), 2);
			PlayerPrefs.SetInt("Score" + PlayerPrefs.GetInt("CurrentLevel"), score + 200);
			updateScore = true;
		}
		if (timeLeftPercent < 30 && Weapon.bulletCounter > Weapon.bulletCounter / 4)
		{
			PlayerPrefs.Save();
			StartCoroutine(star1());
			if (GoogleMobileAdsDemoScript.medium)
			{
				cash *= 2;
			}
			if (GoogleMobileAdsDemoScript.hard)
			{
				cash *= 3;
			}

			cash += 50;
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + cash);
			PlayerPrefs.SetInt("Stars" + PlayerPrefs.GetInt("CurrentLevel"), 1);
			PlayerPrefs.SetInt("Score" + PlayerPrefs.GetInt("CurrentLevel"), score + 100);
			updateScore = true;
		}

		// Keeps a per-level best under "eachLevelsHighScore" + level and one overall best under
		// "levelsHighScore". The overall best is the one shown in text 7.
		if (PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("CurrentLevel")) > PlayerPrefs.GetInt("eachLevelsHighScore" + PlayerPrefs.GetInt("CurrentLevel")))
		{
			PlayerPrefs.SetInt("eachLevelsHighScore" + PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("CurrentLevel")));

		}



		if (PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("CurrentLevel")) > PlayerPrefs.GetInt("levelsHighScore"))
		{
			PlayerPrefs.SetInt("levelsHighScore", PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("CurrentLevel")));
			gamePlayText[7].text = "" + PlayerPrefs.GetInt("levelsHighScore").ToString();

		}
		else
		{
			gamePlayText[7].text = "" + PlayerPrefs.GetInt("levelsHighScore").ToString();

		}
		// The analytics object is picked by level - 1, so the array must have an entry for every
		// playable level.
		AnalyticLevelComplete[level - 1].SetActive(true);
	}
	/// <summary>
	/// After 0.5 seconds the out-of-bullets text is queued and the bullet count is forced to 0.
	/// checkFail then starts lvlFailed 0.5 seconds later, unless the round was already won.
	/// </summary>
	IEnumerator checkBullet()
	{
		yield return new WaitForSeconds(0.5f);
		Weapon.GunReload = true;
		gamePlayText[5].text = "" + PlayerPrefs.GetInt("Score");
		StartCoroutine(outOffBulletText());
		Weapon.bulletCounter = 0;
		StartCoroutine(checkFail());
		if (PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("CurrentLevel")) > PlayerPrefs.GetInt("levelsHighScore"))
		{
			PlayerPrefs.SetInt("levelsHighScore", PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("CurrentLevel")));
			gamePlayText[7].text = "" + PlayerPrefs.GetInt("levelsHighScore").ToString();

		}
		else
		{
			gamePlayText[7].text = "" + PlayerPrefs.GetInt("levelsHighScore").ToString();

		}
	}
	IEnumerator penalSound()
	{
		yield return new WaitForSeconds(-0.4f);
		penalsound();
	}
	/// <summary>
	/// Plays the panel sound only when gameplay sound is enabled. penalsound checks the same
	/// preference again.
	/// </summary>
	void PenalSound()
	{
		if (PlayerPrefs.GetInt("GamePlaySound") == 1)
		{
			StartCoroutine(penalSound());
		}
	}

	/// <summary>
	/// Counts finished rounds in GoogleMobileAdsDemoScript.AdsCounter unless "ADSUNLOCK" is 1, and
	/// shows ads at points that depend on the level band. When the video step is reached, a Winner
	/// or Losser video is chosen by levelCompeleted and the counter resets to 0. If isVideoAdShown
	/// is set instead, an interstitial is shown and the flag is cleared.
	/// </summary>
	public void GameOverAds()
	{
		// Levels 2 to 6: an interstitial on the 2nd counted round and the video step on the 4th.
		// Level 1 is never counted.
		if (level > 1 && level <= 6)
		{
			if(PlayerPrefs.GetInt("ADSUNLOCK")==0)
			{
				GoogleMobileAdsDemoScript.AdsCounter++;
				if (GoogleMobileAdsDemoScript.AdsCounter == 2)
				{
					GoogleMobileAdsDemoScript.instance.ShowInterstitial();

				}

				if (GoogleMobileAdsDemoScript.AdsCounter == 4)
				{
					if (!isVideoAdShown)
					{
						if (levelCompeleted)
						{
							GoogleMobileAdsDemoScript.instance.Winner();
						}
						else
						{
							GoogleMobileAdsDemoScript.instance.Losser();
						}
						GoogleMobileAdsDemoScript.AdsCounter = 0;
					}
					else
					{
						isVideoAdShown = false;
						GoogleMobileAdsDemoScript.instance.ShowInterstitial();
					}
		
				}
			}
		}
		// Levels 7 to 12: an interstitial on the 2nd counted round and the video step on the 3rd.
		if (level > 6 && level <= 12)
		{
			if(PlayerPrefs.GetInt("ADSUNLOCK")==0)
			{

			GoogleMobileAdsDemoScript.AdsCounter++;
			if (GoogleMobileAdsDemoScript.AdsCounter == 2)
			{

					GoogleMobileAdsDemoScript.instance.ShowInterstitial();


			}
			if (GoogleMobileAdsDemoScript.AdsCounter == 3)
			{
					if (!isVideoAdShown)
					{
                    if (levelCompeleted)
                    {
                        GoogleMobileAdsDemoScript.instance.Winner();
                    }
                    else
                    {
                        GoogleMobileAdsDemoScript.instance.Losser();
                    }
						GoogleMobileAdsDemoScript.AdsCounter = 0;
					}
					else
					{
						isVideoAdShown = false;
						GoogleMobileAdsDemoScript.instance.ShowInterstitial();
					}

			}
		}
	}
		// Levels 13 to 18: interstitials on the 1st and 2nd counted rounds and the video step on
		// the 3rd.
		if (level > 12 && level <= 18)
		{
			if(PlayerPrefs.GetInt("ADSUNLOCK")==0)
			{
			GoogleMobileAdsDemoScript.AdsCounter++;
			if (GoogleMobileAdsDemoScript.AdsCounter == 2 || GoogleMobileAdsDemoScript.AdsCounter == 1)
			{
				
					GoogleMobileAdsDemoScript.instance.ShowInterstitial();


			}
			if (GoogleMobileAdsDemoScript.AdsCounter == 3)
			{
					if (!isVideoAdShown)
					{
						if (levelCompeleted)
						{
							GoogleMobileAdsDemoScript.instance.Winner();
						}
						else
						{
							GoogleMobileAdsDemoScript.instance.Losser();
						}
						GoogleMobileAdsDemoScript.AdsCounter = 0;
					}
					else
					{
						isVideoAdShown = false;
						GoogleMobileAdsDemoScript.instance.ShowInterstitial();
					}
			}
		}
		}
		// Levels 19 to 24: an interstitial on the 1st counted round and the video step on the 2nd.
		if (level > 18 && level <= 24)
		{
			if(PlayerPrefs.GetInt("ADSUNLOCK")==0)
			{
			GoogleMobileAdsDemoScript.AdsCounter++;
			if (GoogleMobileAdsDemoScript.AdsCounter == 1)
			{
					GoogleMobileAdsDemoScript.instance.ShowInterstitial();

			}
			if (GoogleMobileAdsDemoScript.AdsCounter == 2)
			{
					if (!isVideoAdShown)
					{
					if (levelCompeleted)
					{
						GoogleMobileAdsDemoScript.instance.Winner();
					}
					else
					{
						GoogleMobileAdsDemoScript.instance.Losser();
					}

					GoogleMobileAdsDemoScript.AdsCounter = 0;
					}
					else
					{
						isVideoAdShown = false;
						GoogleMobileAdsDemoScript.instance.ShowInterstitial();
					}

				}

			}
		}
	}

	/// <summary>
	/// Every press plays the click sound first. The strings are compared one after another, and
	/// since they are distinct a press runs one branch; "gunUpGarde" also requires level 5.
	/// </summary>
	public void OnButtonPressed(string button)
	{
		btnClickSound();
		if (button == "setting")
		{
			settingPenalForChallenges.SetActive(true);
		}
		// Each difficulty button sets exactly one flag and reloads the gameplay scene. LoadScene
		// takes effect on the next frame, so the line after it still runs on this scene's objects.
		if (button == "easy")
		{


			GoogleMobileAdsDemoScript.easy = true;
			GoogleMobileAdsDemoScript.medium = false;
			GoogleMobileAdsDemoScript.hard = false;
			SceneManager.LoadScene("GamePlay 1");
			settingPenalForChallenges.SetActive(false);
		}
		if (button == "medium")
		{
			GoogleMobileAdsDemoScript.medium = true;
			GoogleMobileAdsDemoScript.hard = false;
			GoogleMobileAdsDemoScript.easy = false;
			SceneManager.LoadScene("GamePlay 1");
			settingPenalForChallenges.SetActive(false);
		}
		if (button == "hard")
		{
			GoogleMobileAdsDemoScript.hard = true;
			GoogleMobileAdsDemoScript.easy = false;
			GoogleMobileAdsDemoScript.medium = false;
			SceneManager.LoadScene("GamePlay 1");
			settingPenalForChallenges.SetActive(false);
		}

		if (button == "gamePlaySetting")
		{
			timerStop = true;
			settingPenalForChallenges.SetActive(true);
		}
		// Advances to the next level. If the current level is the highest unlocked ("Level"), both
		// keys rise: Level 4 and CurrentLevel 4 become 5 and 5. Replaying level 2 with Level 4
		// only moves CurrentLevel to 3.
		if (button == "nextCompletePenal")
		{
			if(PlayerPrefs.GetInt("arrow")==0)
            {
				lvlClearArrow.SetActive(false);
				PlayerPrefs.SetInt("arrow", 1);
            }
			if (PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("Level"))
			{
				PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
				PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
			}
			else
            {
				PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
			}
			gamePlayText[0].text = "Lvl : " + PlayerPrefs.GetInt("CurrentLevel").ToString();
			SceneManager.LoadScene("GamePlay 1");
			WheelParent.timeScale = false;
			WheelMOve.wheelMove = false;
			GameOverAds();
		}
		// Returning home after a win unlocks the next level when the player was on the newest one,
		// but leaves CurrentLevel unchanged.
		if (button == "homeCompletePenal")
		{

			isExitGame = true;
			isGunUpgrade = false;
			isNextEpisode = false;
			if (PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("Level"))
			{
				PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
			}
			GameOverAds();
			SceneManager.LoadScene("Menu");
		}
		// Only on level 5: it marks the upgrade, deducts 1000 from the stored cash, and after 3
		// seconds gunUpdate saves the gun and loads the next level.
		if (button == "gunUpGarde" && level == 5)
		{
			isGunUpgrade = true;
			gunUpgardeText.text = "WEAPON IS UPGARDED....";
			gunAnim.GetComponent<Animator>().enabled = true;
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 1000);
			StartCoroutine(gunUpdate());
			GameOverAds();
		}
		// The boss levels 6, 12 and 18 tell the Menu which episode screen to open through
		// StartingScreen (1, 2 or 3), and unlock the next level when playing the newest.
		if (button == "nextEpisode")
		{
			PlayerPrefs.DeleteKey("lvlClickHand");
			if (level == 6)
			{
				StartingScreen = 1;
				isNextEpisode = true;
				SceneManager.LoadScene("Menu");
				if (PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("Level"))
				{
					PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
				}

			}
			if (level == 12)
			{
				StartingScreen = 2;
				isNextEpisode = true;
				SceneManager.LoadScene("Menu");
				if (PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("Level"))
				{
					PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
				}
			}
			if (level == 18)
			{
				Debug.Log("next episode");
				StartingScreen = 3;
				isNextEpisode = true;
				SceneManager.LoadScene("Menu");
				if (PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("Level"))
				{
					PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
				}
			}
			GameOverAds();
			
		}
		if (button == "home")
		{
			isGunUpgrade = false;
			isNextEpisode = false;
			isExitGame = true;
			// The home button counts rounds on its own schedule from level 2 up: an interstitial
			// on the 2nd count and a Winner video with a reset on the 4th.
			if (level > 1)
            {
				if( PlayerPrefs.GetInt("ADSUNLOCK")==0)
				{
				GoogleMobileAdsDemoScript.AdsCounter++;
				if (GoogleMobileAdsDemoScript.AdsCounter == 2)
				{
						GoogleMobileAdsDemoScript.instance.ShowInterstitial();


				}
				if (GoogleMobileAdsDemoScript.AdsCounter == 4)
				{
					GoogleMobileAdsDemoScript.instance.Winner();
					GoogleMobileAdsDemoScript.AdsCounter = 0;
					
				}
			}
			}
			SceneManager.LoadScene("Menu");
		}
		if (button == "close")
		{
			timerStop = false;
			settingPenalForChallenges.SetActive(false);
		}
		if (button == "interst")
		{
			print("admob");
			GoogleMobileAdsDemoScript.instance.ShowInterstitialInMobiAds();
		}
		if (button == "rewaerdVid")
		{
			print("heyzap");
			GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideoInMobiAds();
		}
		if (button == "interstRequest")
		{
			print("admob");
			GoogleMobileAdsDemoScript.instance.RequestInterstitialInMobiAds();
		}
		if (button == "rewaerdVidRequest")
		{
			print("heyzap");
			GoogleMobileAdsDemoScript.instance.RequestRewardBasedVideoInMobiAds();
		}
		if (button == "replay")
		{
			if (PlayerPrefs.GetInt("arrow1") == 0)
			{
				lvlFailedArrow.SetActive(false);
				PlayerPrefs.SetInt("arrow1", 1);
			}
			GameOverAds();
			SceneManager.LoadScene("GamePlay 1");
		}
		if (button == "rateUS")
		{
			PlayerPrefs.SetInt("RateUs", 1);
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bottlegame");
			RateUsPenal.SetActive(false);
		}
		if (button == "skip")
		{
			RateUsPenal.SetActive(false);
		}
		// Stops the sounds and movement flags and shows the pause panel. Time.timeScale drops to 0
		// only when pauseAction's 0.9-second scaled wait ends.
		if (button == "pause")
		{
			warningSoundFasle();
			soundStops();
			WheelParent.timeScale = false;
			WheelMOve.wheelMove = false;
			WheelParent1.isRun = false;
			pausePenal.SetActive(true);
			gameplayOff.SetActive(false);
			fireButton.SetActive(false);
			playerOff.SetActive(false);	
			StartCoroutine(pauseAction());
			Movement.isRun = false;
			crossHair.SetActive(false);

			GameOverAds();
		}
		// Restarts the warning loop when between 0.5 and 10 seconds remain and picks the
		// background track for the current mode, then reverses everything "pause" switched off.
		if (button == "resume")
		{
			if (timer < 10 && timer > .5)
			{
				timerSound();
			}
			if (MenuController.islevelSelectionActive)
			{
				BgSoundForLevelselection();
			}
			else
			{
				BgSoundForArcadeMode();
			}

			QuitPenalOff = true;
			Time.timeScale = 1;
			if(MenuController.isArcadeModeActive)
            {
				gamePlayText[11].gameObject.SetActive(false);
            }
			pausePenal.SetActive(false);
			gameplayOff.SetActive(true);
			LevelImage.SetActive(false);
			fireButton.SetActive(true);
			playerOff.SetActive(true);
			WheelParent.timeScale = true;
			WheelMOve.wheelMove = true;
			Movement.isRun = true;
			WheelParent1.isRun = true;
			crossHair.SetActive(true);
		}
		// Starts the round that Start left frozen: it sets Time.timeScale to 1 and turns the
		// player, movement, crosshair and fire button on.
		if (button == "ok")
		{
			fireButton.SetActive(true);
			WheelMOve.wheelMove = true;
			WheelParent1.isRun = true;
			DoorCollision.collision = true;
			WheelParent.timeScale = true;
			blingImage.SetActive(true);
			objectivePenalOff.SetActive(false);
			Time.timeScale = 1;
			player.SetActive(true);
			gameplayOff.SetActive(true);
			playerOff.SetActive(true);
			Movement.isRun = true;
			crossHair.SetActive(true);
		}
		if (button == "GoToArcade")
		{
			arcade = true;
			print("GoToArcade");
			SceneManager.LoadScene("Menu");

		}
		if(button=="SkipPenalOff")
        {
			skipPenal.SetActive(false);
        }
		if (button == "SkipPenalOn")
		{
			skipPenal.SetActive(true);
		}

		if (button == "CoinsImageFalse")
		{
		}

		// Declines the reward video. It continues into whichever failure path is pending (bullets
		// out or time up) and fills the end-of-round statistics texts.
		if (button == "cancel")
		{
			watchVideoPopup.SetActive(false);
			playerOff.SetActive(true);
			if (bulletCount)
			{
				StartCoroutine(checkBullet());
			}
			if (timerStop)
			{
				StartCoroutine(TimeUpText());
				StartCoroutine(lvlFailed());
			}
			playerOff.SetActive(false);
			gameplayOff.SetActive(false);
			LevelImage.SetActive(false);
			if (MenuController.islevelSelectionActive)
			{
				gamePlayText[8].text = changetimer2.ToString();
			}
			if (MenuController.isArcadeModeActive)
			{
				gamePlayText[8].text = changetimer2.ToString();
			}
			gamePlayText[9].text = Weapon.bottleCounter1.ToString();
			gamePlayText[10].text = Weapon.ShootedBullet.ToString();

			
		}
	}

	/// <summary>
	/// After 3 seconds of scaled time it stores the gun unlock and loads the next level. Because
	/// the load happens on the next frame, the PlayerPrefs writes after LoadScene still apply.
	/// </summary>
	IEnumerator gunUpdate()
	{
		yield return new WaitForSeconds(3f);
		PlayerPrefs.SetInt("gun1", 1);
		SceneManager.LoadScene("GamePlay 1");
		if (PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("Level"))
		{
			PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
			PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
		}
		else
		{
			PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
		}
	}

	void completeTime()
	{
		gamePlayText[8].text = changetimer2.ToString();
	}
	/// <summary>
	/// Waits 5.6 seconds of scaled time in total before showing the results, so the victory
	/// animations finish first. Afterwards it may swap the complete button for a one-time gun or
	/// episode panel, guarded by the flags seeded in Awake.
	/// </summary>
	IEnumerator lvlCompelete()
	{
		if (PlayerPrefs.GetInt("arrow") == 0)
		{
			lvlClearArrow.SetActive(true);
		}

		crossHair1.SetActive(false);
		crossHair.SetActive(false);
		blingImage.SetActive(false);
		yield return new WaitForSeconds(1.6f);
		yield return new WaitForSeconds(4f);
		StartCoroutine(Cash());
		StartCoroutine(lvlScore());
		PlayerCamera.enabled = true;
		victory.gameObject.SetActive(false);
		gameplayOff.SetActive(false);
		nextButton.SetActive(true);
		// Hides the held weapon through a fixed hierarchy path: child 0 of playerOff, then the
		// child at GunSelections.GunCount, then that child's first child.
		playerOff.transform.GetChild(0).GetChild(GunSelections.GunCount).GetChild(0).gameObject.SetActive(false);
		gamePlayText[9].text = Weapon.bottleCounter1.ToString();
		gamePlayText[10].text = Weapon.ShootedBullet.ToString();
		result();
		PenalSound();
		completeTime();
		Score();
		StartCoroutine(ButtonOn());
		// levelUnlock.isLevelClear picks the watch-video variant of the complete button and is
		// consumed, reset to false, here.
		if (levelUnlock.isLevelClear)
		{
			completeButtonThroughWatchVedio.SetActive(true);
			CompleteButton.SetActive(false);
			levelUnlock.isLevelClear = false;
		}
		else
		{
			completeButtonThroughWatchVedio.SetActive(false);
			CompleteButton.SetActive(true);
		}

		if (level == 5)
		{
			if (!GunSelections.gunActive)
			{
				if (PlayerPrefs.GetInt("UpGradeGun") == 0)
				{
					StartCoroutine(gunActive());
					PlayerPrefs.SetInt("UpGradeGun", 1);
					CompleteButton.SetActive(false);
				}

			}
			else
			{
				CompleteButton.SetActive(true);

			}
		}
		if (level == 6 && PlayerPrefs.GetInt("NextEpisode") == 0)
		{
			StartCoroutine(nextEpisodeActive());
			PlayerPrefs.SetInt("NextEpisode", 1);
			CompleteButton.SetActive(false);
		}
		if (level == 12 && PlayerPrefs.GetInt("NextEpisode1") == 0)
		{
			StartCoroutine(nextEpisodeActive());
			PlayerPrefs.SetInt("NextEpisode1", 1);
			CompleteButton.SetActive(false);
		}
		if (level == 18 && PlayerPrefs.GetInt("NextEpisode2") == 0)
		{
			StartCoroutine(nextEpisodeActive());
			PlayerPrefs.SetInt("NextEpisode2", 1);
			CompleteButton.SetActive(false);
		}
		foreach (var item in victoryAniamtion)
		{
			item.SetActive(false);
		}
	}

	/// <summary>
	/// Plays the fail sound after 0.8 seconds and shows the failure screen 2 seconds later. Both
	/// steps are skipped if the round counts as completed by then.
	/// </summary>
	IEnumerator lvlFailed()
	{
		yield return new WaitForSeconds(0.8f);
		if (!levelCompeleted)
		{
			StartCoroutine(lvlFailedSound());
		}
		yield return new WaitForSeconds(2f);
		if (PlayerPrefs.GetInt("arrow1") == 0)
		{
			lvlFailedArrow.SetActive(true);
		}
		if (!levelCompeleted)
		{
			WheelParent1.isRun = false;
			WheelParent.timeScale = true;
			WheelMOve.wheelMove = true;
			crossHair.SetActive(false);
			PlayerCamera.enabled = true;
			LevelFieldPenal.SetActive(true);
			playerOff.transform.GetChild(0).GetChild(GunSelections.GunCount).GetChild(0).gameObject.SetActive(false);
			gameplayOff.SetActive(false);
			LevelImage.SetActive(false);
			BulletFinishText.gameObject.SetActive(false);
			TimeOutText.gameObject.SetActive(false);
			warningSoundFasle();
			fireButton.SetActive(false);
			PauseButton.SetActive(false);
			Movement.isRun = false;
			StartCoroutine(Cash());
			StartCoroutine(lvlScore());
			PenalSound();
			completeTime();
			gamePlayText[9].text = Weapon.bottleCounter1.ToString();
			gamePlayText[10].text = Weapon.ShootedBullet.ToString();
			result();
			// In arcade mode, failure is the normal end. The arcade high score is updated, and
			// cash gets a tier bonus from arcdaeModeTimer: 200 passes "> 180" for +150, while 115
			// or less earns nothing.
			if (MenuController.isArcadeModeActive)
			{
				gamePlayText[11].gameObject.SetActive(true);
				missCounterBollterAnimator.enabled = false;
				StartCoroutine(BottleCounterOff());
				if (score > PlayerPrefs.GetInt("ArcadeHighScore"))
				{
					PlayerPrefs.SetInt("ArcadeHighScore", score);
					gamePlayText[7].text = "" + PlayerPrefs.GetInt("ArcadeHighScore").ToString();

				}
				else
				{
					gamePlayText[7].text = "" + PlayerPrefs.GetInt("ArcadeHighScore").ToString();

				}
				if (arcdaeModeTimer > 220)
				{
					cash += 200;
				}
				else if (arcdaeModeTimer > 180)
				{
					cash += 150;
				}
				else if (arcdaeModeTimer > 150)
				{
					cash += 100;
				}
				else if (arcdaeModeTimer > 115)
				{
					cash += 50;
				}
				PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + cash);
				gameOver.SetActive(true);
				LevelFiled.SetActive(false);
				settingBtn.SetActive(false);
				skipbtn.SetActive(false);
				Score();
			}
			else
			{
				Score();
				gamePlayText[11].gameObject.SetActive(false);
				gamePlayText[5].text = "" + PlayerPrefs.GetInt("Score");
				gameOver.SetActive(false);
				LevelFiled.SetActive(true);
				skipbtn.SetActive(true);
				settingBtn.SetActive(true);
				if (PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("CurrentLevel")) > PlayerPrefs.GetInt("levelsHighScore"))
				{
					PlayerPrefs.SetInt("levelsHighScore", PlayerPrefs.GetInt("Score" + PlayerPrefs.GetInt("CurrentLevel")));
					gamePlayText[7].text = "" + PlayerPrefs.GetInt("levelsHighScore").ToString();

				}
				else
				{
					gamePlayText[7].text = "" + PlayerPrefs.GetInt("levelsHighScore").ToString();

				}


			}

			// Like the complete screen, levelUnlock.isLevelClear picks the watch-video fail button
			// and is reset here.
			if (levelUnlock.isLevelClear)
			{
				failButtonThroughWatchVedio.SetActive(true);
				failButton.SetActive(false);
				levelUnlock.isLevelClear = false;
			}
			else
			{
				failButton.SetActive(true);
				failButtonThroughWatchVedio.SetActive(false);
			}
			AnalyticLevelFail[level - 1].SetActive(true);
		}
	}
	IEnumerator levelcompleteText()
	{
		yield return new WaitForSeconds(0.9f);
		if (level == 6)
		{
			victory.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Shows the out-of-bullets text after 0.9 seconds only if the round was not completed in the
	/// meantime.
	/// </summary>
	IEnumerator outOffBulletText()
	{
		yield return new WaitForSeconds(0.9f);
		if (levelCompeleted)
		{
			BulletFinishText.gameObject.SetActive(false);
		}
		else
		{
			BulletFinishText.gameObject.SetActive(true);
		}
	}
	IEnumerator TimeUpText()
	{
		yield return new WaitForSeconds(0.5f);
		TimeOutText.gameObject.SetActive(true);
	}
	IEnumerator BottleCounterOff()
	{
		yield return new WaitForSeconds(0.9f);
	}
	/// <summary>
	/// WaitForSeconds counts scaled time, so the freeze lands 0.9 seconds after the pause press, as
	/// long as time was still running.
	/// </summary>
	IEnumerator pauseAction()
	{
		yield return new WaitForSeconds(0.9f);
		Time.timeScale = 0;
	}
	/// <summary>
	/// The stars appear 7, 8 and 9 seconds after LevelComplete, each with a glow 1 second later.
	/// Invoke finds the glow methods by name, so renaming them breaks the glow.
	/// </summary>
	IEnumerator star1()
	{
		yield return new WaitForSeconds(7f);
		stars[0].SetActive(true);
		StartCoroutine(ButtonOn());
		Invoke("glow1", 1f);
	}
	IEnumerator star2()
	{
		yield return new WaitForSeconds(8f);
		stars[1].SetActive(true);
		StartCoroutine(ButtonOn1());
		Invoke("glow2", 1f);
	}
	IEnumerator star3()
	{
		yield return new WaitForSeconds(9f);
		stars[2].SetActive(true);
		StartCoroutine(ButtonOn2());
		Invoke("glow3", 1f);
	}
	bool isEntered2;
	/// <summary>
	/// isEntered2 keeps a second run-out in this scene from starting lvlFailed again.
	/// </summary>
	IEnumerator checkFail()
	{
		yield return new WaitForSeconds(.5f);
		if (!levelCompeleted && !isEntered2)
		{
			StartCoroutine(lvlFailed());
			isEntered2 = true;
		}
	}
	IEnumerator blingingImage()
	{
		yield return new WaitForSeconds(.7f);
		blingImage.SetActive(true);
	}
	IEnumerator gunActive()
	{
		yield return new WaitForSeconds(3f);
		gunActivePenal.SetActive(true);
		penalsound();
	}
	IEnumerator nextEpisodeActive()
	{
		yield return new WaitForSeconds(3.5f);
		BossLevelCompletePenal.SetActive(true);
	}

	/// <summary>
	/// The three variants enable the complete-button animation after 4, 5 or 6 seconds, matching
	/// the star they follow.
	/// </summary>
	IEnumerator ButtonOn()
	{
		yield return new WaitForSeconds(4f);
		CompleteButtonAnimator.enabled = true;
	}
	IEnumerator ButtonOn1()
	{
		yield return new WaitForSeconds(5f);
		CompleteButtonAnimator.enabled = true;
	}
	IEnumerator ButtonOn2()
	{
		yield return new WaitForSeconds(6f);
		CompleteButtonAnimator.enabled = true;
	}
	IEnumerator Cash()
	{
		yield return new WaitForSeconds(0.5f);
		results[1].SetActive(true);
	}
	IEnumerator lvlScore()
	{
		yield return new WaitForSeconds(1.5f);
		results[4].SetActive(true);
	}
	/// <summary>
	/// Shows the result rows that appear at once. Rows 1 and 4 are shown later by Cash and
	/// lvlScore.
	/// </summary>
	void result()
	{
		results[0].SetActive(true);
	
		results[2].SetActive(true);
		results[3].SetActive(true);
		results[5].SetActive(true);
	}
	public GameObject gloow1, gloow2, gloow3;
	void glow1()
	{
		gloow1.SetActive(true);
	}
	void glow2()
	{
		gloow2.SetActive(true);
	}
	void glow3()
	{
		gloow3.SetActive(true);
	}
	void btnClickSound()
	{
		if (PlayerPrefs.GetInt("GamePlaySound") == 1)
		{
			sounds[3].Play();
		}
	}
	void StarSound()
	{
		if (PlayerPrefs.GetInt("GamePlaySound") == 1)
		{
			sounds[5].Play();
		}
	}
	/// <summary>
	/// The sound helpers play only when the "GamePlaySound" or "GamePlayMusic" preference equals 1.
	/// </summary>
	void penalsound()
	{
		if (PlayerPrefs.GetInt("GamePlaySound") == 1)
		{
			sounds[6].Play();
		}
	}
	void LvlFailedSound()
	{
		if (PlayerPrefs.GetInt("GamePlaySound") == 1)
		{
			sounds[7].Play();
			sounds[9].Stop();
			sounds[10].Stop();
		}
	}
	void LvlCompleteSound()
	{
		if (PlayerPrefs.GetInt("GamePlaySound") == 1)
		{
			sounds[4].Play();
			sounds[9].Stop();
		}

	}
	void BgSoundForLevelselection()
	{
		if (PlayerPrefs.GetInt("GamePlayMusic") == 1)
		{
			sounds[9].Play();
		}

	}
	void BgSoundForArcadeMode()
	{
		if (PlayerPrefs.GetInt("GamePlayMusic") == 1)
		{
			sounds[10].Play();
		}
	}
	void soundStops()
	{
		sounds[3].Stop();
		sounds[6].Stop();
		sounds[9].Stop();
		sounds[10].Stop();
	}
	/// <summary>
	/// Clears loop as well as stopping, so a later plain Play of sound 11 does not repeat unless
	/// timerSound sets loop again.
	/// </summary>
	void warningSoundFasle()
    {
		sounds[11].Stop();
		sounds[11].loop = false;
	}
	void timerSound()
	{
		if (PlayerPrefs.GetInt("GamePlayMusic") == 1)
		{
			sounds[11].Play();
			sounds[11].loop = true;
		}
	}
	/// <summary>
	/// Toggles zoom on the "zoom" command, and Update applies or undoes the field of view. Any
	/// other string is ignored.
	/// </summary>
	public void Zoom(string s)
	{
		if (s == "zoom")
		{
			if (isZoomed)
			{
				isZoomed = false;
			}
			else
			{
				isZoomed = true;
			}

		}


	}
}
