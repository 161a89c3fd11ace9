/*
 * Runs a store popup that slides in with a tween. Five seconds after Start, it fills each price
 * label from the localized price for packs cp_1 to cp_3, and falls back to the matching PriceVales
 * entry written as a dollar price. Purchases go through IntegrationManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Store : MonoBehaviour {

	public TweenPosition tweenPos;
	public Text[] cashPrices;
	public int[] PriceVales = new int[3]{3, 5,7};

	private void Start(){

		Invoke ("SetServerValues", 5f);
		tweenPos.enabled = true;
		tweenPos.ResetToBeginning ();
		tweenPos.PlayForward ();
	}

	void Update(){

	}

	void SetServerValues(){
		print ("server values");
		for (int i = 0; i < PriceVales.Length; i++) {

			string[] sPacks = {"cp_1", "cp_2", "cp_3"};
			string localizedPrice = IntegrationManager.Instance.getLocalizePrice(sPacks[i]);

			if (localizedPrice != string.Empty) {

				cashPrices [i].text = localizedPrice;

			} else {

				// With the default values, the second label shows 5.99$.
				cashPrices [i].text = PriceVales [i] + ".99$";
			}
		}
	}

	public void BackBtnClicked()
	{
		
		if (SceneManager.GetActiveScene ().name == "MainMenu") {

			Destroy (this.gameObject);
		} else {
			
			this.gameObject.SetActive (false);
		}
	}

	public void Back_BtnClicked()
	{
		
		// GetSceneByName returns a scene carrying that name only while it is loaded, so this hides
		// the popup during gameplay and destroys it otherwise.
		if (SceneManager.GetSceneByName ("GamePlay").name == "GamePlay") {
		 
			this.gameObject.SetActive (false);
		} else {

			Destroy (this.gameObject);
		}
	}

	public void CurrencyPack(string val){

		IntegrationManager.Instance.Purchase_Consumable (val);
		print ("ia m called");
	}
			
}
