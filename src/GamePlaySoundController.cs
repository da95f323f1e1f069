/*
 * Stores the sound-effects on/off flag and volume in PlayerPrefs and applies them to twelve effect
 * AudioSources, a slider and on/off indicators. Start restores the saved state, or on first run
 * saves defaults taken from the slider. bgSound switches the flag and stops all twelve sources
 * when it is off. OnValueChange pushes the slider value to every source and saves it. Its keys
 * differ from the music controller's, so music and effects are set independently.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlaySoundController : MonoBehaviour {

    public GameObject SoundOn;
    public GameObject SoundOff;

    public AudioSource ButtonClickSound;
    public AudioSource penalSound;
    public AudioSource starSound;
    public AudioSource lvlCompleteSound;
    public AudioSource lvlFailedSound;
    public AudioSource bulletShellSound;
    public AudioSource WarningSound;
    public AudioSource goodShot;
    public AudioSource AwesomeShot;
    public AudioSource perfectShot;
    public AudioSource missBottleCounter;
    public AudioSource BottleDestroySound;
    public Slider soundSlider;
    float volumeOn;

    // Use this for initialization
    void Start () {
        
        // A saved flag means a saved volume exists too, because the first-run branch writes both
        // keys together.
        if (PlayerPrefs.HasKey("GamePlaySound"))
        {
            // bgSound on its own restores only ButtonClickSound's volume. The lines after it give
            // all twelve sources the saved volume, whichever flag is stored.
            bgSound(PlayerPrefs.GetInt("GamePlaySound"));

            ButtonClickSound.volume = PlayerPrefs.GetFloat("GamePlaySoundvolume");
            penalSound.volume = PlayerPrefs.GetFloat("GamePlaySoundvolume");
            starSound.volume = PlayerPrefs.GetFloat("GamePlaySoundvolume");
            lvlCompleteSound.volume = PlayerPrefs.GetFloat("GamePlaySoundvolume");
            lvlFailedSound.volume = PlayerPrefs.GetFloat("GamePlaySoundvolume");
            bulletShellSound.volume = PlayerPrefs.GetFloat("GamePlaySoundvolume");
            WarningSound.volume = PlayerPrefs.GetFloat("GamePlaySoundvolume");
            goodShot.volume = PlayerPrefs.GetFloat("GamePlaySoundvolume");
            AwesomeShot.volume = PlayerPrefs.GetFloat("GamePlaySoundvolume");
            perfectShot.volume = PlayerPrefs.GetFloat("GamePlaySoundvolume");
            missBottleCounter.volume = PlayerPrefs.GetFloat("GamePlaySoundvolume");
            BottleDestroySound.volume = PlayerPrefs.GetFloat("GamePlaySoundvolume");
        }

        else
        {
            PlayerPrefs.SetInt("GamePlaySound", 1);
            // On first run, the slider's inspector value becomes the stored volume, and no source
            // volume is touched.
            PlayerPrefs.SetFloat("GamePlaySoundvolume", soundSlider.value);
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
           
        }
	}	
	
	/// <summary>
	/// Snd of 1 turns effects on and any other value turns them off. The value is stored exactly as
	/// given.
	/// </summary>
	public  void bgSound(int Snd)
    {
        if (Snd == 1)
        {
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
            PlayerPrefs.SetInt("GamePlaySound", Snd);
            ButtonClickSound.volume = PlayerPrefs.GetFloat("GamePlaySoundvolume");
            
            soundSlider.value = PlayerPrefs.GetFloat("GamePlaySoundvolume");
            // The slider is enabled only in the on branch and disabled in the off branch, so the
            // volume can be changed only while effects are on.
            soundSlider.interactable = true;
          
        }
        else
        {
            // Stop cuts any clip that is playing, but volumes are left as they are, so later
            // playback elsewhere is not blocked by this branch.
            SoundOff.SetActive(true);
            SoundOn.SetActive(false);
            PlayerPrefs.SetInt("GamePlaySound", Snd);
            soundSlider.interactable = false;
            ButtonClickSound.Stop();
            penalSound.Stop();
            starSound.Stop();
            lvlCompleteSound.Stop();
            lvlFailedSound.Stop();
            bulletShellSound.Stop();
            WarningSound.Stop();
            goodShot.Stop();
            perfectShot.Stop();
            AwesomeShot.Stop();
            missBottleCounter.Stop();
            BottleDestroySound.Stop();
        }
    }

    /// <summary>
    /// Copies one slider value to all twelve sources. AudioSource clamps volume to the 0–1 range.
    /// </summary>
    public void OnValueChange()
    {
        ButtonClickSound.volume = soundSlider.value;
        penalSound.volume = soundSlider.value;
        starSound.volume = soundSlider.value;
        lvlCompleteSound.volume = soundSlider.value;
        lvlFailedSound.volume = soundSlider.value;
        bulletShellSound.volume = soundSlider.value;
        WarningSound.volume = soundSlider.value;

        goodShot.volume = soundSlider.value;
        perfectShot.volume = soundSlider.value;
        AwesomeShot.volume = soundSlider.value;

        missBottleCounter.volume = soundSlider.value;
        BottleDestroySound.volume = soundSlider.value;
        // Save writes to disk right away, so the volume persists even if the app is killed.
        PlayerPrefs.SetFloat("GamePlaySoundvolume", soundSlider.value);
        PlayerPrefs.Save();
       
    }
}
