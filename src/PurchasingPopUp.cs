using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks before a vehicle or colour is bought. VehicleSelection sets isPurchase before showing it
/// and PurchasingType after, so the type is read on the buy click.
/// </summary>
public class PurchasingPopUp : MonoBehaviour
{
	#region PUBLICVARIABLES
	[HideInInspector]
	public bool isPurchase;
	// true buys the shown vehicle, false the chosen colour.
	[HideInInspector]
	public bool PurchasingType;
	public Text msg;
	#endregion

	void OnEnable()
	{
		msg.text = isPurchase ? "Do you want to buy it?" : "Not enough cash!";
	}

	public void BuyBtnClicked()
	{
		if (isPurchase) {
			VehicleSelection vehicleSelection = FindObjectOfType<VehicleSelection>();
			if (PurchasingType) {
				vehicleSelection.PurchaseActiveVehicle();
			} else {
				vehicleSelection.PurchaseActiveColor();
			}
		}
		gameObject.SetActive(false);
	}

	public void CloseBtnClicked()
	{
		gameObject.SetActive(false);
	}
}
