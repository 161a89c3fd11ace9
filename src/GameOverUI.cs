using UnityEngine;

public class GameOverUI : BaseUI
{

	/// <summary>
	/// This OnEnable is used instead of BaseUI's, so game over logs no pause-screen event.
	/// </summary>
	private void OnEnable()
	{
	}

	/// <summary>
	/// Caches the shared sound controller and UI manager, reports the failure panel, then logs this
	/// screen with its mode and level.
	/// </summary>
	private new void Start()
    {
		base.Start();
		if (IntegrationManager.Instance != null)
		{
			IntegrationManager.Instance.GameFailPanel();
		}
		if (IntegrationManager.Instance != null)
		{
			IntegrationManager.Instance.UpdateAnalytics("Gameover Screen : Mission Mode : " + UIController.SelectedMissionMode + "Selected Level : " + UIController.SelectedLevel);
		}

	}
	void FixedUpdate()

	{
	}
	
}
