/*
 * Covers the vehicle and colour picker, which Open reaches by clicking mission mode 1 and level 1
 * from the menu. Each test resets with Game.Start and then browses or buys. It checks which
 * vehicle, stats and lock objects exist, the SelectedVehicle and SelectedVehicleColor prefs, and
 * the cash left. Cash for purchases comes from paid store packs, so the buying test goes through
 * the store first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class VehicleSelectionTests
{
	static void Open()
	{
		Game.Run("click Mode1Btn", "click Level1Btn");
	}

	[Fact]
	public void BrowseWrapsAndShowsLocksOfTheShownVehicle()
	{
		Game.Start();
		Open();
		// Left from the first vehicle wraps to vehicle 4. It is locked at 10000 and blocks
		// Continue, yet is still stored as SelectedVehicle. Right wraps back to the owned vehicle
		// 0.
		Game.Run("click LeftBtn");
		Assert.NotNull(Game.Find("Vehicle_4"));
		Assert.Null(Game.Find("Vehicle_0"));
		Assert.NotNull(Game.Find("Stats_4"));
		Assert.Null(Game.Find("Stats_0"));
		Assert.NotNull(Game.Find("CenterLock"));
		Assert.NotNull(Game.Find("BuyBtn"));
		Assert.Equal("10000", Game.Text("VehiclePrice"));
		Assert.False(Game.Interactable("ContinueBtn"));
		Assert.Equal(4, PlayerPrefs.GetInt("SelectedVehicle"));
		Game.Run("click RightBtn");
		Assert.NotNull(Game.Find("Vehicle_0"));
		Assert.Null(Game.Find("CenterLock"));
		Assert.True(Game.Interactable("ContinueBtn"));
		Game.Run("click VehicleBtn_2");
		Assert.NotNull(Game.Find("Vehicle_2"));
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedVehicle"));
	}

	[Fact]
	public void BuyingNeedsCashAndTakesThePrice()
	{
		Game.Start();
		Open();
		// With no cash, the buy prompt says so, and Yes leaves vehicle 1 locked.
		Game.Run("click VehicleBtn_1", "click BuyBtn");
		Assert.Equal("Not enough cash!", Game.Text("PurchasingMsg"));
		Game.Run("click PurchaseYesBtn");
		Assert.NotNull(Game.Find("LowerLock_1"));
		Game.Run("click VehicleBackBtn", "click StoreBtn");
		Billing.testPaid = true;
		// Pack 3 funds the retry. The final check expects 20000 - 6000 - 2000 = 12000: the pack
		// less vehicle 1 and colour 2.
		Game.Run("click StorePack3", "click StoreBackBtn");
		Open();
		Game.Run("click VehicleBtn_1", "click BuyBtn");
		Assert.Equal("Do you want to buy it?", Game.Text("PurchasingMsg"));
		Game.Run("click PurchaseYesBtn", "click ColorBuyBtn_2", "click PurchaseYesBtn");
		Assert.Null(Game.Find("LowerLock_1"));
		Assert.Null(Game.Find("CenterLock"));
		Assert.True(Game.Interactable("ColorBtn_2"));
		Assert.Null(Game.Find("ColorBuyBtn_2"));
		Assert.Equal(20000 - 6000 - 2000, Constants.GetTotalCash());
	}

	[Fact]
	public void OwnedColourPaintsTheShownVehicle()
	{
		Game.Start();
		PlayerPrefs.SetInt("Color_2", 1);
		Open();
		// An owned colour paints Body_3 with the Vehicle3_Color2 material and is stored. The
		// unowned colour 3 stays disabled, with its buy button shown.
		Game.Run("click VehicleBtn_3", "click ColorBtn_2");
		Assert.Equal("Vehicle3_Color2", Game.Find("Body_3").GetComponent<MeshRenderer>().material.name);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedVehicleColor"));
		Assert.False(Game.Interactable("ColorBtn_3"));
		Assert.NotNull(Game.Find("ColorBuyBtn_3"));
	}

	[Fact]
	public void EnergyVideoIsNotAvailable()
	{
		Game.Start();
		Open();
		// With no ad available, the energy video shows a connection message. Back closes the popup
		// and returns to the cars panel.
		Game.Run("click EnergyBtn", "click EnergyWatchBtn");
		Assert.Equal("Video Not Available Check Your Internet Connection!", Game.Text("EnergyMsg"));
		Game.Run("click EnergyBackBtn");
		Assert.Null(Game.Find("EnergyPopUp"));
		Assert.NotNull(Game.Find("CarsPanel"));
	}

	[Fact]
	public void BackReturnsToTheMenuWithFreshCash()
	{
		Game.Start();
		Open();
		// Cash changed while the picker is open shows on return, so the menu re-reads TotalCash.
		PlayerPrefs.SetInt("TotalCash", 700);
		Game.Run("click VehicleBackBtn");
		Assert.Null(Game.Find("VehicleSelection"));
		Assert.NotNull(Game.Find("MainCamera"));
		Assert.Equal("700", Game.Text("TotalCash"));
	}

	[Fact]
	public void ContinueLoadsTheLevelAfterTheBarFills()
	{
		Game.Start();
		Open();
		// After 1 s the bar is 20 to 40 percent full and the loading continue button is hidden. By
		// 4 s that button can be clicked, and the switch from MainMenu to GamePlay completes
		// within another 0.2 s.
		Game.Run("click ContinueBtn", "wait 1");
		Assert.Equal("level # 1", Game.Text("LevelHeading"));
		Assert.Null(Game.Find("LoadingContinueBtn"));
		Assert.InRange(Game.Find("LoadingBar").GetComponent<UnityEngine.UI.Image>().fillAmount, 0.2f, 0.4f);
		Game.Run("wait 3", "click LoadingContinueBtn");
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Game.Run("wait 0.2");
		Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
	}
}
