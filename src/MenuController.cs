using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The "Menu" scene's script: picks a level or arcade mode and loads "GamePlay 1", which reads the
/// two flags in its Start.
/// </summary>
public class MenuController : MonoBehaviour
{
	public static bool isArcadeModeActive, islevelSelectionActive;

	void Start()
	{
		// "Level" is the furthest unlocked level, "CurrentLevel" the one to play.
		if (!PlayerPrefs.HasKey("Level"))
		{
			PlayerPrefs.SetInt("Level", 1);
		}
		if (!PlayerPrefs.HasKey("CurrentLevel"))
		{
			PlayerPrefs.SetInt("CurrentLevel", 1);
		}
		// Set by the "GoToArcade" button of the gameplay scene.
		if (GamePlayController.arcade)
		{
			GamePlayController.arcade = false;
			OnButtonPressed("arcade");
		}
	}

	public void OnButtonPressed(string button)
	{
		int chosen;
		if (button == "arcade")
		{
			isArcadeModeActive = true;
			islevelSelectionActive = false;
			SceneManager.LoadScene("GamePlay 1");
		}
		else if (int.TryParse(button, out chosen) && chosen > 0 && chosen <= PlayerPrefs.GetInt("Level"))
		{
			PlayerPrefs.SetInt("CurrentLevel", chosen);
			islevelSelectionActive = true;
			isArcadeModeActive = false;
			SceneManager.LoadScene("GamePlay 1");
		}
	}
}
