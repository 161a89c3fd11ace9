using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu's level list. Level 1 is open, and finishing the highest unlocked level opens the
/// next; only unlocked levels' buttons can be pressed.
/// </summary>
public class LevelSelection : MonoBehaviour
{
	#region PUBLICVARIABLES
	public GameObject levelsPanel;
	public Button[] levelBtnList;
	public GameObject mainCam;
	public GameObject vehicleSelection_UI;
	#endregion

	#region LEVELPREFS
	public static int GetTotalUnlockLevels()
	{
		return PlayerPrefs.GetInt("TotalUnlockLevels", 1);
	}

	public static void SetTotalUnlockLevels()
	{
		if (UIController.SelectedLevel == GetTotalUnlockLevels()) {
			PlayerPrefs.SetInt("TotalUnlockLevels", UIController.SelectedLevel + 1);
		}
	}

	public static int GetTotalStarsInEachLevel(int level)
	{
		return PlayerPrefs.GetInt("LevelStars_" + level, 0);
	}

	// Stored for the level being played.
	public static void SetTotalStarsInEachLevel(int stars)
	{
		PlayerPrefs.SetInt("LevelStars_" + UIController.SelectedLevel, stars);
	}
	#endregion

	public void CheckToUpdateLevelsUnlock()
	{
		levelsPanel.SetActive(true);
		for (int i = 0; i < levelBtnList.Length; i++) {
			levelBtnList[i].interactable = i < GetTotalUnlockLevels();
		}
	}

	public void LevelBtnClicked(int level)
	{
		UIController.SelectedLevel = level;
		levelsPanel.SetActive(false);
		mainCam.SetActive(false);
		vehicleSelection_UI.SetActive(true);
		print("SelectedLevel " + level);
	}
}
