/*
 * Shows a pop-up whose title, message and button labels are set through InitPopUp, and whose back
 * button closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericPopUp : MonoBehaviour
{

	#region PUBLICVARIABLES
	public Text title;
	public Text msg;
	public Text btnText;
	public GameObject backBtn;
	#endregion

	#region PRIVATEVARIABLES
	UIManager uiManager;
	VehicleCamera vehicleCamera;
	VehicleSelection vehicleSelection;
	SoundController soundController;
	#endregion


	private void Start()
	{
		uiManager = FindObjectOfType<UIManager>();
		vehicleSelection = FindObjectOfType<VehicleSelection>();
		soundController = FindObjectOfType<SoundController>();
	}

	public void InitPopUp(string setTitle, string setMsg, string setBtnText)
	{
		title.text = setTitle;
		msg.text = setMsg;
		btnText.text = setBtnText;
	}

	public void ButtonCLicked()
	{
		
	}

	/// <summary>
	/// Plays the click sound and asks a freshly found UI manager to show the game-over pop-up with
	/// zero delay. It then destroys this pop-up and restores normal time scale.
	/// </summary>
	public void BackButtonCLicked()
	{
		if (soundController != null)
			soundController.ButtonSoundPlay();

		uiManager = FindObjectOfType<UIManager>();
		
		if (uiManager != null) {
			
						uiManager.DelayPopUpShow ("GameOver",0);
			print("game over ");
		}
			
		Destroy (gameObject);
		Time.timeScale = 1f;
	
	}
}
