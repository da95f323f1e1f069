/*
 * Keeps the background music on/off choice and its volume in PlayerPrefs, and applies them to two
 * AudioSources, a slider and the on/off indicator objects. Start restores the saved state, or on
 * first run saves defaults taken from the slider. bgMusic switches between on and off, and
 * OnValueChange copies slider moves to both sources and saves them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayMusicController : MonoBehaviour {
    public GameObject SoundOn;
    public GameObject SoundOff;
	public AudioSource MusicforLevleSelection;
    public AudioSource MusicforArcadeMode;
    public Slider soundSlider;
    private float sound;
	// Use this for initialization
	void Start () {

        // GamePlayMusic is the on/off flag, with 1 meaning on. Both keys are written together on
        // first run, so the flag's presence means a saved volume exists too.
        if (PlayerPrefs.HasKey("GamePlayMusic"))
        {
            bgMusic(PlayerPrefs.GetInt("GamePlayMusic"));
            MusicforLevleSelection.volume = PlayerPrefs.GetFloat("GamePlayVolume");
            MusicforArcadeMode.volume = PlayerPrefs.GetFloat("GamePlayVolume");
            soundSlider.value = PlayerPrefs.GetFloat("GamePlayVolume");
        }

        else
        {
            PlayerPrefs.SetInt("GamePlayMusic", 1);
            // On first run, the slider's inspector value becomes the stored volume, and the source
            // volumes are left unchanged.
            PlayerPrefs.SetFloat("GamePlayVolume", soundSlider.value);
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
        }
	}

    /// <summary>
    /// Any value other than 1 counts as off. Both branches store Snd, so the choice survives a
    /// restart.
    /// </summary>
    public void bgMusic(int Snd)
    {
        if (Snd == 1)
        {
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
            PlayerPrefs.SetInt("GamePlayMusic", Snd);
            MusicforLevleSelection.volume = PlayerPrefs.GetFloat("GamePlayVolume");
            MusicforArcadeMode.volume = PlayerPrefs.GetFloat("GamePlayVolume");
            soundSlider.value = PlayerPrefs.GetFloat("GamePlayVolume");
            soundSlider.interactable = true;
            MusicforLevleSelection.Play();
            MusicforArcadeMode.Play();
        }
        else
        {
            SoundOff.SetActive(true);
            SoundOn.SetActive(false);
            PlayerPrefs.SetInt("GamePlayMusic", Snd);
            soundSlider.interactable = false;
            MusicforLevleSelection.Stop();
            MusicforArcadeMode.Stop();

        }
    }

    /// <summary>
    /// Meant for the slider's change event. Save writes to disk at once, so the volume survives the
    /// app being closed.
    /// </summary>
    public void OnValueChange()
    {
        MusicforLevleSelection.volume = soundSlider.value;
        MusicforArcadeMode.volume = soundSlider.value;
        PlayerPrefs.SetFloat("GamePlayVolume", soundSlider.value);
        PlayerPrefs.Save();

    }
}
