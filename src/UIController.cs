/*
 * Drives the main menu. It holds the static selections that later screens read, such as mission
 * mode and level. It shows banner ads and analytics through IntegrationManager, plays menu music,
 * and fills the cash, score and unlock-all price labels. Button handlers play a click sound, then
 * open a popup, a panel or an external page. Popups are created as children of this object, and
 * PopUpObj holds the current one, so a second store or free-cash popup opens only after the first
 * is gone.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIController : MonoBehaviour {

	public static int SelectedMissionMode = 1;
	public static int SelectedLevel = 1;
	public static int LevelStar = 1;

	public Text totalCash;

	public Text totalScore;

	public GameObject canvas;
	public IntegrationManager referencescript;
	public TweenPosition[] missionModeAnim;
	private LevelSelection levelSelection;

	private SoundController soundController;

	public GameObject storeUI;
	public GameObject freeCash;
	public GameObject moreGames;

	public Text unlockAll_txt;

	private GameObject PopUpObj;


	void OnEnable() {

		ChartboostSDK.Chartboost.setAutoCacheAds(true);
		// The unlock-all label is set five seconds after each enable, and until then it keeps its
		// scene text.
		Invoke ("SetServerValues", 5f);
	}

	public void UnlockAll(string val){

		IntegrationManager.Instance.Purchase_NonConsumable (val);
	}

	void SetServerValues(){
		print ("server values");
		string localizedPrice = IntegrationManager.Instance.getLocalizePrice("unlock_all");
			
				if (localizedPrice != string.Empty) {
					
			unlockAll_txt.text = localizedPrice;
					
				} else {

			unlockAll_txt.text = "8.99$";
				}
			}


	// Use this for initialization
	void Start () {

		if (IntegrationManager.Instance != null) {
			IntegrationManager.Instance.ShowBanner ();
			IntegrationManager.Instance.UpdateAnalytics ("MainMenu Screen");
		}
	

		IntegrationManager.Instance.SetCanvas (canvas);
		UpdateTotalCashUI ();
		levelSelection = FindObjectOfType<LevelSelection>();
		soundController = FindObjectOfType<SoundController> ();
		
		if (soundController != null) {
			soundController.MenuMusicPlay();
		}

		TotalScoreUIUpdate ();
		// Resets the stored isPlayerDieOnce value to 0 each time the menu starts.
		PlayerPrefs.SetInt ("isPlayerDieOnce", 0);

		if (IntegrationManager.Instance != null) {
			IntegrationManager.Instance.ShowBanner ();
		}
	}

	void OnApplicationQuit(){

		// Stores the quit time as the 64-bit DateTime.ToBinary value written as text, so it can be
		// parsed as a long and read back with DateTime.FromBinary.
		PlayerPrefs.SetString ("NowDate", DateTime.Now.ToBinary ().ToString ());
	}

	public void CurrencyPack(string val){
		
		IntegrationManager.Instance.Purchase_Consumable (val);
	}

	// total Score ui update.............
	public void TotalScoreUIUpdate()
	{
		totalScore.text = Constants.GetTotalScore().ToString();
	}

	// palyed button clicked......
	public void PressedMissionMode(int val){
		
		if (IntegrationManager.Instance != null) {
			IntegrationManager.Instance.HideBanner ();
		}

		SelectedMissionMode = val;
		PlayTweenAnim (1);
		levelSelection.CheckToUpdateLevelsUnlock ();
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
		print ("SelectedMissionMode "+SelectedMissionMode);
	}

	public void ExitBtnClicked(){
		
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
		if (IntegrationManager.Instance != null) {
			IntegrationManager.Instance.ExitGamePanel();
		}

	}

	public void SettingBtnClicked(){
		
		soundController.ButtonSoundPlay();
	}

	public void DailyBonusBtnClicked(){
		
		soundController.ButtonSoundPlay();
	}

	
	public void MoreGameBtnClicked(){
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
		moreGames.SetActive (true);
	}
	
	public void MoreGameBtnEXITClicked(){
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
		moreGames.SetActive (false);
		if (IntegrationManager.Instance != null) {
			IntegrationManager.Instance.MoreGameExitPanel ();
		}
	}
	
	public void FreeCashBtnClicked(){

		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
		// PopUpObj compares as null again only once its object is destroyed, for example by the
		// store's back button in the menu scene. A popup that is only hidden still blocks a new
		// one.
		if (PopUpObj == null) {
			PopUpShow (freeCash);
		}
	}
	
	public void RateusBtnClicked(){

		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
		Application.OpenURL ("https://play.google.com/store/apps/details?id="+Application.bundleIdentifier);
	}
	
	public void StoreBtnClicked(){
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}

		if (PopUpObj == null) {
			PopUpShow (storeUI);
		}

		if (IntegrationManager.Instance != null) {
			IntegrationManager.Instance.SpecialAdsCalling ();
		}

	}

	void PopUpShow(GameObject popUp) {
		
		PopUpObj = Instantiate (popUp);

		// Passing false keeps the prefab's local position, rotation and scale instead of holding
		// its world placement under the new parent.
		PopUpObj.transform.SetParent (this.gameObject.transform, false);
	}

	public void PlayTweenAnim(int animMode){

		for (int i = 0; i < missionModeAnim.Length; i++) {

			// Mode 1 plays every mission-mode tween in reverse, and any other value plays them
			// forward.
			if (animMode == 1) {
				missionModeAnim [i].PlayReverse ();
			} else {
				missionModeAnim [i].PlayForward ();
			}
		}
	}

	// total Cash ui update.............
	public void UpdateTotalCashUI()
	{
		totalCash.text = Constants.GetTotalCash().ToString();
	}
	
}
