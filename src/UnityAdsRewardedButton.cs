/*
 * Grants a reward from a rewarded video, or from spent coins, to either resume the current run or
 * skip the current level, with isResumePanel choosing which. ShowRewardedAd plays a Unity Ads
 * video when one is ready and otherwise asks GoogleMobileAdsDemoScript for its video. A finished
 * Unity video is handled in HandleShowResult, and ResumeFromGoogleMobileAds and
 * SkipFromGoogleMobileAds are public entry points for the other path. Resume unpauses, refills the
 * timer in static game state and turns play back on. Skip advances CurrentLevel, and Level too
 * when they were equal, then reloads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
public class UnityAdsRewardedButton : MonoBehaviour
{
    public GameObject VideoPanel;
    public GameObject GamePlay; 
    public GameObject PlayerWeapons;
    public GameObject fire;
    public GameObject CoinsImage;
    public GameObject SkipPenal;

    /// <summary>
    /// These static flags are set when falling back to the other ad provider and record which
    /// reward is pending. They persist across scene loads and are never cleared in this class.
    /// </summary>
    public static bool isResumed = false;
    public static bool isSkipped = false;

    /// <summary>
    /// True for the resume panel and false for the skip panel. Every path, Unity or Google,
    /// branches on it.
    /// </summary>
    public bool isResumePanel;
    /// <summary>
    /// Chooses between the Admob and the Inmobi marker object in the Google paths, and is reset to
    /// false after it is used.
    /// </summary>
    public bool admobCmpltd;
    public GameObject resumeOnVideo, resumeUnityCmplt, resumeAdmobCmplt, resumeInmobiCmplt;
    public GameObject skipOnVideo, skipUnitycmpltd, skipAdmobcmpltd, skipInmobicmpltd, skiponCoins, skippedoncoins;
    public GameObject resumeOnArcade;


    /// <summary>
    /// Set by the resume paths and consumed by the next Update, which reactivates PlayerWeapons
    /// from the main loop instead of from the ad callback.
    /// </summary>
    bool restoreWeapons;
    /// <summary>
    /// Counts resumes granted by video. Being static, it outlasts scene reloads within a session.
    /// </summary>
    public static int videoCounter=0;
    /// <summary>
    /// Set true after rewards are granted and when coins are short. It is never cleared in this
    /// class.
    /// </summary>
    public static bool IsTimeStoped;

    /// <summary>
    /// Start overwrites it, so if several instances exist, the last one started wins.
    /// </summary>
    public static UnityAdsRewardedButton instance;
    // Start is called before the first frame update
    void Start()
    {

        instance = this;
        restoreWeapons = false;
        CoinsImage.SetActive(false);
        SkipPenal.SetActive(false);
    }

    private void OnEnable()
    {
    }


    // Update is called once per frame
    void Update()
    {
        if (restoreWeapons == true)
        {
            PlayerWeapons.SetActive(true);
            restoreWeapons = false;
        }
    }

    // Implement a function for showing a rewarded video ad:
    public void ShowRewardedAd()
    {
        // The "rewardedVideo" placement must already be loaded, or the fallback provider is used
        // right away.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);

           

        }
        else
        {
          
            // The reward flags below are set right after the request, before the fallback video
            // has been watched.
            GoogleMobileAdsDemoScript.instance.ShowRewardBasedVideoInMobiAds();


            if (isResumePanel)
            {
                isResumed = true;
            }
            else
            {
                isSkipped = true;
            }
        }

        // Runs whichever provider was chosen and marks which panel started a video.
        if (isResumePanel)
        {
            resumeOnVideo.SetActive(true);
        }

        else

        {
            skipOnVideo.SetActive(true);
        }

       
    }

    /// <summary>
    /// A skip costs 500 Cash. With 700 Cash, the balance drops to 200, the level advances and the
    /// scene reloads. With 300 Cash, nothing is spent and CoinsImage opens instead. skiponCoins is
    /// activated in both cases.
    /// </summary>
    public void SkipWithCoins()
    {
        skiponCoins.SetActive(true);
        if (PlayerPrefs.GetInt("Cash") >= 500)
        {
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - 500);

            // Equal values mean the player is on their furthest level, so both counters rise.
            // Example: Level 4 and CurrentLevel 4 become 5 and 5, while CurrentLevel 2 becomes 3
            // and Level stays 4.
            if (PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
                PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
            }

            else
            {
                PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
            }

            skippedoncoins.SetActive(true);
            SceneManager.LoadScene("GamePlay 1");
        }

        else
        {
            IsTimeStoped = true;
            CoinsImage.SetActive(true);
        }
    }

    /// <summary>
    /// Closes both the coin prompt and SkipPenal.
    /// </summary>
    public void CoinsImageClose()
    {
       

        CoinsImage.SetActive(false);
        SkipPenal.SetActive(false);
    }

    /// <summary>
    /// Only Finished grants anything. Skipped and Failed just log, and the panel that started the
    /// video stays as it was.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

               
                IsTimeStoped = true;

                if (isResumePanel)
                {
                  
                  
                    // Setting Time.timeScale to 1 undoes a pause, and clearing the
                    // GamePlayController flags lets the timer and bullet logic run again.
                    videoCounter = videoCounter + 1;
                    fire.SetActive(true);
                    Time.timeScale = 1;
                    GamePlayController.instance.timerStop = false;
                    GamePlayController.instance.bulletCount = false;
                    // In arcade mode, 60 is added to the timer. In level mode, 15 is added and
                    // bullets reset to 5. Example: a timer of 3 becomes 63 in arcade or 18 in
                    // level mode.
                    if (MenuController.isArcadeModeActive)
                    {
                        GamePlayController.timer = GamePlayController.timer + 60;
                        
                    }
                    else
                    {
                        GamePlayController.timer = GamePlayController.timer + 15;
                        Weapon.bulletCounter = 5;
                    }
                    GamePlayController.updateScore = true;
                    // PlayerWeapons is reactivated by the next Update, not here.
                    restoreWeapons = true;
                    VideoPanel.SetActive(false);
                    GamePlay.SetActive(true);
                    Movement.isRun = true;
                    CubeCollision.isFinished = false;
                    GamePlayController.isVideoAdShown = true;

                    resumeUnityCmplt.SetActive(true);

                    if (MenuController.isArcadeModeActive)
                    {
                        resumeOnArcade.SetActive(true);
                    }
                }

                else
                {
                    skipUnitycmpltd.SetActive(true);

                    // This is the same level advance as SkipWithCoins, but with no coin cost.
                    if (PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("Level"))
                    {
                        PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);

                        PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
                    }
                    else
                    {
                        PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
                    }
                    // Reloads by scene name, so that scene must be in the build settings.
                    SceneManager.LoadScene("GamePlay 1");
                }

                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// This resume matches the finished Unity branch, except that it picks the Admob or Inmobi
    /// marker and never activates resumeOnArcade.
    /// </summary>
    public void ResumeFromGoogleMobileAds()
    {
       
        videoCounter = videoCounter + 1;
        fire.SetActive(true);
        Time.timeScale = 1;
        GamePlayController.instance.timerStop = false;
        GamePlayController.instance.bulletCount = false;
        if (MenuController.isArcadeModeActive)
        {
            GamePlayController.timer = GamePlayController.timer + 60;

        }
        else
        {
            GamePlayController.timer = GamePlayController.timer + 15;
            Weapon.bulletCounter = 5;
        }
        GamePlayController.updateScore = true;
        restoreWeapons = true;
        VideoPanel.SetActive(false);
        GamePlay.SetActive(true);
        Movement.isRun = true;
        CubeCollision.isFinished = false;
        GamePlayController.isVideoAdShown = true;
        if (admobCmpltd)
        {
            resumeAdmobCmplt.SetActive(true);
            admobCmpltd = false;
        }

        else
        {
            resumeInmobiCmplt.SetActive(true);
        }
        IsTimeStoped = true;
    }

    /// <summary>
    /// This is the same level advance as the other skip paths, followed by the marker choice and a
    /// scene reload.
    /// </summary>
    public void SkipFromGoogleMobileAds()
    {
        if (PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("Level"))
        {
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);

            PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
        }
        else
        {
            PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
        }

        if (admobCmpltd)
        {
            skipAdmobcmpltd.SetActive(true);
            admobCmpltd = false;
        }

        else
        {
            skipInmobicmpltd.SetActive(true);
        }

        SceneManager.LoadScene("GamePlay 1");
    }
}
