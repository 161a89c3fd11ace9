/*
 * Runs the buttons of an in-game pause panel and is the base for the level-complete and game-over
 * panels. Start caches the sound controller and UI manager. Each enable logs an analytics event
 * with the mission mode and level. The buttons restart the level, go to the main menu, resume
 * play, or open the settings and store panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUI : MonoBehaviour
{
	#region PRIVATEVARIABLES
	SoundController soundController;
	UIManager uiManager;
	#endregion

	private void OnEnable()
	{
		if (IntegrationManager.Instance != null)
		{
			IntegrationManager.Instance.UpdateAnalytics("Pause Screen : Mission Mode : " + UIController.SelectedMissionMode + "Selected Level : " + UIController.SelectedLevel);
		}
	}

	#region BASE
	protected void Start()
	{
		soundController = FindObjectOfType<SoundController>();
		uiManager = FindObjectOfType<UIManager>();
	}

	public void Replay()
	{
		if (IntegrationManager.Instance != null)
		{
			IntegrationManager.Instance.EveryLoadingScreen();
		}
		if (soundController != null)
			soundController.ButtonSoundPlay();

		// Time.timeScale persists across scene loads, so it is reset here before reloading;
		// otherwise a paused scale of 0 would carry into the new scene.
		Time.timeScale = 1f;

		Application.LoadLevel(Application.loadedLevel);
	}

	public void Home()
	{
		if (IntegrationManager.Instance != null)
		{
			IntegrationManager.Instance.EveryLoadingScreen();
		}
		if (soundController != null)
			soundController.ButtonSoundPlay();

		Time.timeScale = 1f;


		Application.LoadLevel("MainMenu");
	}

	public void Resume()
	{
		if (soundController != null)
			soundController.ButtonSoundPlay();

		AudioListener.volume = 1;
		AudioListener.pause = false;
		uiManager.MainCamStatus(true);
		Time.timeScale = 1f;
		gameObject.SetActive(false);
	}

	public void VehicleSettingsClicked()
	{
		uiManager = FindObjectOfType<UIManager>();
		uiManager.controlSettings.SetActive(true);
	}
	public void StoreBtnClicked()
	{
		Time.timeScale = 1;
		uiManager = FindObjectOfType<UIManager>();
		uiManager.storeUI.SetActive(true);
	}
	#endregion

}
