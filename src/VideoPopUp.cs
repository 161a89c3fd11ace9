/*
 * Handles popups shown during play. The free-coin panel slides in or out with a tween.
 * CarRespawnVideo requests a rewarded video through IntegrationManager. Reset closes the crash
 * popup on the referenced UIManager and resumes play.
 */
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

public class VideoPopUp : MonoBehaviour
{

    public GameObject uiController;

    string popUpMsg;

    #region FreeCoin
    public TweenPosition FreeCoinpanel;
    /// <summary>
    /// A val of 1 plays the tween forward with a sound, and any other value plays it in reverse;
    /// enabling the tween first lets it run.
    /// </summary>
    public void FreeCoin(int val)
    {
        if (val == 1)
        {
            FreeCoinpanel.enabled = true;
            FreeCoinpanel.PlayForward();
            if (SoundController.Instance != null)
            {
                SoundController.Instance.notificationSoundPlay();
            }
        }
        else
        {
            FreeCoinpanel.enabled = true;
            FreeCoinpanel.PlayReverse();
        }
    }

    public void FreeCoinBtnClick()
    {
        if (SoundController.Instance != null)
        {
            SoundController.Instance.ButtonSoundPlay();
        }
        print("Free coin");
        FreeCoin(0);
    }

    #endregion
    public void CarRespawnVideo()
    {
        if (SoundController.Instance != null)
        {
            SoundController.Instance.ButtonSoundPlay();
        }

        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.ShowUnityAds_RewardedVideo();
        }
    }

    /// <summary>
    /// Marks the death as used and stores 0. It cancels every pending Invoke on the UIManager,
    /// including a delayed WatchVideoPopUpShow, restores the vehicles button and unfreezes time.
    /// </summary>
    public void Reset()
    {
        UIManager.isPlayerDieOnce = true;
        PlayerPrefs.SetInt("isPlayerDieOnce", 0);

        uiController.GetComponent<UIManager>().CancelInvoke();
        uiController.GetComponent<UIManager>().crashPopUp.SetActive(false);
        uiController.GetComponent<UIManager>().vehiclesBtn.SetActive(true);
        Time.timeScale = 1f;
    }
}
