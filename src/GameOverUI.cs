using UnityEngine;

public class GameOverUI : BaseUI
{

	/// <summary>
	/// Reports the failure panel first, then logs this screen with its mode and level.
	/// </summary>
	private void Start()
    {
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
