using UnityEngine;
using Heyzap;

/// <summary>
/// Ads, analytics and billing for every screen. Like SoundController, the first instance keeps
/// itself across scene loads and any later copy destroys itself.
/// </summary>
public class IntegrationManager : MonoBehaviour
{
	#region PUBLICVARIABLES
	public static IntegrationManager Instance;
	#endregion

	#region PRIVATEVARIABLES
	GameObject canvas;
	#endregion

	void Awake()
	{
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad(this.gameObject);
		} else {
			Destroy(this.gameObject);
		}
	}

	public void SetCanvas(GameObject sceneCanvas)
	{
		canvas = sceneCanvas;
	}

	public void UpdateAnalytics(string screen)
	{
		print("Analytics: " + screen);
	}

	#region ADS
	public void ShowBanner()
	{
		HZBannerAd.Show();
	}

	public void HideBanner()
	{
		HZBannerAd.Hide();
	}

	public void EveryLoadingScreen() { ShowInterstitial(); }
	public void GameFailPanel() { ShowInterstitial(); }
	public void GameCompletePanel() { ShowInterstitial(); }
	public void GamePausePanel() { ShowInterstitial(); }
	public void MoreGameExitPanel() { ShowInterstitial(); }
	public void SpecialAdsCalling() { ShowInterstitial(); }

	public void ExitGamePanel()
	{
		ShowInterstitial();
		Application.Quit();
	}

	void ShowInterstitial()
	{
		HZInterstitialAd.Show();
	}

	// A rewarded video watched to the end respawns the car through the open crash popup.
	public void ShowUnityAds_RewardedVideo()
	{
		if (!HZIncentivizedAd.IsAvailable()) {
			print("Rewarded video not available");
			return;
		}
		HZIncentivizedAd.SetDisplayListener(delegate (string adState, string adTag) {
			VideoPopUp videoPopUp = FindObjectOfType<VideoPopUp>();
			if (adState.Equals("incentivized_result_complete") && videoPopUp != null) {
				videoPopUp.Reset();
			}
		});
		HZIncentivizedAd.Show();
	}
	#endregion

	#region BILLING
	public string getLocalizePrice(string productId)
	{
		return Billing.GetLocalizedPrice(productId);
	}

	// Cash packs cp_1, cp_2 and cp_3 add 5000, 10000 and 20000 when paid.
	public void Purchase_Consumable(string productId)
	{
		string[] sPacks = {"cp_1", "cp_2", "cp_3"};
		int[] packCash = {5000, 10000, 20000};
		int pack = System.Array.IndexOf(sPacks, productId);
		if (pack >= 0 && Billing.Purchase(productId)) {
			Constants.AddTotalCash(packCash[pack]);
			UIController uiController = FindObjectOfType<UIController>();
			if (uiController != null) {
				uiController.UpdateTotalCashUI();
			}
		}
	}

	// VehicleSelection marks every vehicle and colour owned while Unlock_All is 1.
	public void Purchase_NonConsumable(string productId)
	{
		if (productId == "unlock_all" && Billing.Purchase(productId)) {
			PlayerPrefs.SetInt("Unlock_All", 1);
		}
	}
	#endregion
}
