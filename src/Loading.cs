/*
 * Shows a fill bar for the level held in UIController.SelectedLevel, then a continue button that
 * loads the gameplay scene. Update drives the fill while the flag set in OnEnable holds, and
 * ContinueBtnClicked starts the delayed load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class Loading : MonoBehaviour {

	public Image ProgressBarSlider;
	public GameObject ProgressBarPanel;
	private bool isProgBarStart;

	public GameObject continueBtn;

	private SoundController soundController;
	public Text levelNo;
	
	// Use this for initialization
	void OnEnable () {
		isProgBarStart = true;
	}


	void Start() {
		
		soundController = FindObjectOfType<SoundController> ();
		LevelNoHeadingUpdateUI ();
	}

	// Update is called once per frame
	void Update () {
		if (ProgressBarSlider.fillAmount <= 1f && isProgBarStart) {
			// Each frame adds 0.01, so filling from empty takes about 100 frames and the fill time
			// follows the frame rate.
			ProgressBarSlider.fillAmount = ProgressBarSlider.fillAmount + 0.01f;
			print ("Scene Loading Update");
		if (ProgressBarSlider.fillAmount >= 1) {
				isProgBarStart = false;
				continueBtn.SetActive(true);
				ProgressBarPanel.SetActive (false);
			}
		}
	}

	// level no. heading ui update.............
	void LevelNoHeadingUpdateUI()
	{
		levelNo.text = "level # "+UIController.SelectedLevel;
	}

	public void ContinueBtnClicked(){
		
		// The coroutine waits 0.1 seconds before loading, so the button sound played just after
		// this call gets a moment to start.
		StartCoroutine(WaitForDelay(1));
		if (soundController != null) {
			soundController.ButtonSoundPlay();
		}
	}

	IEnumerator WaitForDelay(int val) {
		
		yield return new WaitForSeconds (0.1f);
		switch (val) 
		{
		case 1:
			SceneManager.LoadScene ("GamePlay");
			print ("WaitForDelay Scene Loading Update");
			break;
		}
	}

}
