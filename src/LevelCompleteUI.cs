/*
 * Shows the level-complete panel. On start it reports completion, adds a star if the player never
 * died, unlocks levels and keeps the best star count for the selected level. It then fills in and
 * saves the bonus totals.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteUI : BaseUI
{

	public Text levelBonus_lbl;
	public Text starCollectBonus_lbl;
	public Text ringBonus_lbl;
	public Text totalBonus_lbl;

	private int levelBonus;
	private int starBonus;
	private int ringBonus;
	private int totalBonus;

	public GameObject doubleBonusBtn;


	public AudioClip scoreCounter_Clip;

	/// <summary>
	/// Replaces BaseUI's pause-screen log with a level-complete log.
	/// </summary>
	private void OnEnable()
	{
		if (IntegrationManager.Instance != null)
		{
			IntegrationManager.Instance.UpdateAnalytics("LevelComplete Screen : Mission Mode : " + UIController.SelectedMissionMode + "Selected Level : " + UIController.SelectedLevel);
		}
	}

	new void Start()
	{
		base.Start();
		if (IntegrationManager.Instance != null)
		{
			IntegrationManager.Instance.GameCompletePanel();
		}

		if (UIManager.isPlayerDieOnce == false)   //store star corosponding to the whole gameplay..how many times energy gone
		{
			
				UIController.LevelStar++;
		
		}


		LevelSelection.SetTotalUnlockLevels();

		// Only writes the star count when it beats the stored one, so replaying a level never
		// lowers its record.
		if (LevelSelection.GetTotalStarsInEachLevel(UIController.SelectedLevel) < UIController.LevelStar)
		{
		
			LevelSelection.SetTotalStarsInEachLevel(UIController.LevelStar);
		}

		UpdateUI();
	}
		
	void UpdateUI ()
	{
		levelBonus = 100;
		if (UIManager.isStarCollect)
		{
			starBonus = 50;
		}
		else
		{
			starBonus = 0;
		}
			
		// Each crossed green ring is worth 5; with the star taken and 4 rings, the total is 100 +
		// 50 + 20 = 170.
		ringBonus = UIManager.RingCrossingCounter * 5;
		totalBonus = levelBonus + starBonus + ringBonus;

			

		levelBonus_lbl.text = string.Empty + levelBonus;
		starCollectBonus_lbl.text = string.Empty + starBonus;
		ringBonus_lbl.text = string.Empty + ringBonus;
		totalBonus_lbl.text = string.Empty + totalBonus;

		Constants.SetTotalScore(totalBonus);
	}

	public void NextPressed()
	{
		Time.timeScale = 1f;

		Home();
	}

}
