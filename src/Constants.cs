using UnityEngine;

/// <summary>
/// Settings and totals kept in PlayerPrefs, shared by every screen.
/// </summary>
public static class Constants
{
	#region SETTINGS
	// Sound and music are on unless a setting stored them off.
	public static bool isSoundOn()
	{
		return PlayerPrefs.GetInt("isSoundOn", 1) == 1;
	}

	public static bool isMusicOn()
	{
		return PlayerPrefs.GetInt("isMusicOn", 1) == 1;
	}
	#endregion

	#region CASH
	public static int GetTotalCash()
	{
		return PlayerPrefs.GetInt("TotalCash", 0);
	}

	public static void AddTotalCash(int cash)
	{
		PlayerPrefs.SetInt("TotalCash", GetTotalCash() + cash);
	}

	public static void ConsumeTotalCash(int cash)
	{
		AddTotalCash(-cash);
	}
	#endregion

	#region SCORE
	public static int GetTotalScore()
	{
		return PlayerPrefs.GetInt("TotalScore", 0);
	}

	// Adds a level's bonus to the stored total.
	public static void SetTotalScore(int bonus)
	{
		PlayerPrefs.SetInt("TotalScore", GetTotalScore() + bonus);
	}
	#endregion
}
