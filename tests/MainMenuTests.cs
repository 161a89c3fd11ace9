/*
 * Checks the main menu scene. Each test resets prefs and console capture with Game.Start and sets
 * stored values. It then clicks through menu panels and reads labels, button interactability,
 * panel positions and the logged analytics, ad, billing and audio lines. Purchases take effect
 * only while Billing.testPaid is true, and level access follows the stored TotalUnlockLevels
 * count.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void MenuOpensWithTotalsMusicAndUnlockAllPrice()
	{
		var output = Game.Start();
		PlayerPrefs.SetInt("TotalCash", 1200);
		PlayerPrefs.SetInt("TotalScore", 340);
		// Player.Start runs again so the menu reads the cash and score set after the first start.
		Player.Start();
		Assert.Contains("Analytics: MainMenu Screen", output.ToString());
		Assert.Contains("Heyzap stand-in: no banner shown", output.ToString());
		Assert.Equal("1200", Game.Text("TotalCash"));
		Assert.Equal("340", Game.Text("TotalScore"));
		AudioSource music = Game.Find("SoundController").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.Equal("menu_music", music.clip.name);
		// The unlock-all price label is checked only after a 5-second wait.
		Game.Run("wait 5");
		Assert.Equal("8.99$", Game.Text("UnlockAllPrice"));
	}

	[Fact]
	public void MissionModeShowsOnlyUnlockedLevels()
	{
		Game.Start();
		PlayerPrefs.SetInt("TotalUnlockLevels", 2);
		// Mode 2 slides the mode buttons down to y -500 within a second. With TotalUnlockLevels at
		// 2, level buttons 1 and 2 are clickable and button 3 is not.
		Game.Run("click Mode2Btn", "wait 1");
		Assert.Equal(2, UIController.SelectedMissionMode);
		Assert.Equal(new Vector3(0f, -500f, 0f), Game.Find("Mode1Btn").transform.localPosition);
		Assert.True(Game.Interactable("Level1Btn") && Game.Interactable("Level2Btn"));
		Assert.False(Game.Interactable("Level3Btn"));
	}

	[Fact]
	public void LockedLevelDoesNothingAndUnlockedOpensVehicleSelection()
	{
		Game.Start();
		// SelectedLevel is set first, so the test can see that clicking the locked Level2Btn
		// leaves it at 1 and opens nothing.
		UIController.SelectedLevel = 1;
		Game.Run("click Mode1Btn", "click Level2Btn");
		Assert.Null(Game.Find("VehicleSelection"));
		Assert.Equal(1, UIController.SelectedLevel);
		PlayerPrefs.SetInt("TotalUnlockLevels", 2);
		Game.Run("click Mode1Btn", "click Level2Btn");
		Assert.Equal(2, UIController.SelectedLevel);
		Assert.NotNull(Game.Find("VehicleSelection"));
		// Opening vehicle selection hides MainCamera and the levels panel.
		Assert.Null(Game.Find("MainCamera"));
		Assert.Null(Game.Find("LevelsPanel"));
	}

	[Fact]
	public void StoreOpensOncePricesDefaultAndOnlyPaidPacksAddCash()
	{
		var output = Game.Start();
		// Two StoreBtn clicks still give a single Store clone under Canvas, which sits at the
		// origin after a second. The prices fill in by 5 seconds.
		Game.Run("click StoreBtn", "click StoreBtn", "wait 1");
		Assert.Equal(1, Game.Count("Store(Clone)", "Canvas"));
		Assert.Equal(new Vector3(0f, 0f, 0f), Game.Find("Store(Clone)").transform.localPosition);
		Game.Run("wait 4");
		Assert.Equal(new[] { "3.99$", "5.99$", "7.99$" }, new[] { Game.Text("StorePrice1"), Game.Text("StorePrice2"), Game.Text("StorePrice3") });
		// An unpaid purchase is logged and adds nothing. Once paid, pack 2 raises cash from 0 to
		// 10000.
		Game.Run("click StorePack1");
		Assert.Contains("Billing stand-in: cp_1 not paid", output.ToString());
		Assert.Equal("0", Game.Text("TotalCash"));
		Billing.testPaid = true;
		Game.Run("click StorePack2");
		Assert.Equal("10000", Game.Text("TotalCash"));
		Game.Run("click StoreBackBtn");
		// Back destroys the clone, so StoreBtn can open a new one.
		Assert.Equal(0, Game.Count("Store(Clone)", "Canvas"));
		Game.Run("click StoreBtn");
		Assert.Equal(1, Game.Count("Store(Clone)", "Canvas"));
	}

	[Fact]
	public void UnlockAllOwnsEverythingOnlyWhenPaid()
	{
		Game.Start();
		// An unpaid unlock-all leaves vehicle 4 locked. Once paid, it stores Vehicle_4 as 1 and
		// opens the lock, Continue and colour 4.
		Game.Run("click UnlockAllBtn", "click Mode1Btn", "click Level1Btn", "click VehicleBtn_4");
		Assert.NotNull(Game.Find("CenterLock"));
		Game.Run("click VehicleBackBtn");
		Billing.testPaid = true;
		Game.Run("click UnlockAllBtn", "click Mode1Btn", "click Level1Btn", "click VehicleBtn_4");
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle_4"));
		Assert.Null(Game.Find("CenterLock"));
		Assert.True(Game.Interactable("ContinueBtn"));
		Assert.True(Game.Interactable("ColorBtn_4"));
	}

	[Fact]
	public void OtherMenuButtons()
	{
		var output = Game.Start();
		Game.Run("click FreeCashBtn", "click MoreGamesBtn");
		Assert.NotNull(Game.Find("FreeCash(Clone)"));
		Assert.NotNull(Game.Find("MoreGames"));
		Game.Run("click MoreGamesCloseBtn");
		Assert.Null(Game.Find("MoreGames"));
		Assert.Contains("Heyzap stand-in: no interstitial shown", output.ToString());
		Game.Run("click RateUsBtn");
		Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.Company.ProductName", output.ToString());
		// The log is cleared so the count covers only these two clicks. Split yields one more
		// piece than there are matches, so Length - 1 = 2 button sounds.
		output.GetStringBuilder().Clear();
		Game.Run("click SettingsBtn", "click DailyBonusBtn");
		Assert.Equal(2, output.ToString().Split("Audio plays once button").Length - 1);
		// Exit quits the application and stores a NowDate key.
		Game.Run("click ExitBtn");
		Assert.True(Application.isQuitting);
		Assert.True(PlayerPrefs.HasKey("NowDate"));
	}
}
