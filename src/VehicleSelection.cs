/*
 * Runs the vehicle selection screen. Counter indexes the shown vehicle, and ownership lives in the
 * PlayerPrefs keys "Vehicle_i" and "Color_i", where 1 means owned and a missing key or 0 means
 * locked. Awake shows vehicle Counter before Start seeds first-run ownership (vehicle 0 only), so
 * Start then refreshes the lock icons, center lock and color buttons. The arrow and direct buttons
 * change Counter and call ShowVehicle, which also saves the selection. The buy buttons only open
 * purchasingPopUp with an affordability flag and a type. PurchaseActiveVehicle and
 * PurchaseActiveColor then record ownership and deduct cash.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Heyzap;
using SimpleJSON;

public class VehicleSelection : MonoBehaviour
{
    public GameObject[] vehicleList;
    public GameObject[] vehicleBodyList;
    public Material[] vehicleMaterialList_1;
    public Material[] vehicleMaterialList_2;
    public Material[] vehicleMaterialList_3;
    public Material[] vehicleMaterialList_4;
    public Material[] vehicleMaterialList_5;
    [HideInInspector]
    public int Counter;
    [HideInInspector]
    public int ColorCounter;
    SoundController soundController;
    public GameObject loadingPanel;
    public GameObject vehicleSelection_UI;
    public GameObject MsgPopUp;
    public GameObject carsPanel;
    public GameObject mainCam;
    public Text EnergyMsg;

    public GameObject[] vehicle_LowerLockList;
    public GameObject[] ColorBtnList;

    public GameObject[] ColorList;
    public GameObject vehicle_CenterLock;
    public GameObject buyBtn;
    public GameObject continueBtn;
    public Text vehicleBuy_txt;
    public GameObject[] StatsList;

    public GameObject purchasingPopUp;

    private static HZIncentivizedAd.AdDisplayListener ci;

    /// <summary>
    /// The price for each vehicle index, read through Counter, so every vehicle index needs an
    /// entry here.
    /// </summary>
    int[] vehiclePriceList = { 5000, 6000, 7000, 8000,10000};
    /// <summary>
    /// The price for each color index, read through ColorCounter or the index passed to
    /// ColorBuyBtnClicked.
    /// </summary>
    int[] colorPriceList = { 1000, 1500, 2000, 2500, 3000 };

    void OnEnable()
    {
        // Calls HideBanner after 1 s and then every 3 s until OnDisable cancels it.
        InvokeRepeating("HideBanner", 1f, 3f);
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.UpdateAnalytics("Vehicle Selection Screen");
            IntegrationManager.Instance.HideBanner();
        }

        UnLockAll();
    }

    void UnLockAll()
    {
        // Only a stored 1 unlocks everything, by writing 1 for every vehicle and color index and
        // overwriting any locks.
        if (PlayerPrefs.GetInt("Unlock_All", 0) == 1)
        {
            for (int i = 0; i < vehicleList.Length; i++)
            {
                PlayerPrefs.SetInt("Vehicle_" + i, 1);
            }
            for (int i = 0; i < ColorList.Length; i++)
            {
                PlayerPrefs.SetInt("Color_" + i, 1);
            }
        }
    }

    void OnDisable()
    {
        CancelInvoke("HideBanner");

    }

    void HideBanner()
    {
    }

    void Awake()
    {
        ShowVehicle();
        soundController = FindObjectOfType<SoundController>();
    }

    void Start()
    {
        InitVehicleLock();
        VehicleLowerLocksEnable();
        CenterLock();
        ColorEnable();
    }

    void ShowVehicle()
    {

        for (int i = 0; i < vehicleList.Length; i++)
        {
            vehicleList[i].SetActive(false);
        }
        // Counter must be a valid index here; ShowVehicle then saves it as the selected vehicle.
        vehicleList[Counter].SetActive(true);
        SetSelectedVehicle(Counter);
        StatsShow();
        CenterLock();
        ColorEnable();
    }

    void InitVehicleLock()
    {
        // The presence of the key Vehicle_0 marks that seeding has happened, so the defaults are
        // written only once. The loop runs over vehicle_LowerLockList's length.
        if (!PlayerPrefs.HasKey("Vehicle_" + 0))
        {
            for (int i = 0; i < vehicle_LowerLockList.Length; i++)
            {
                if (i == 0)
                    PlayerPrefs.SetInt("Vehicle_" + i, 1);
                else
                    PlayerPrefs.SetInt("Vehicle_" + i, 0);
            }
        }

    }

    void VehicleLowerLocksEnable()
    {
        for (int i = 0; i < vehicle_LowerLockList.Length; i++)
        {
            // GetInt returns 0 for a missing key, so unseeded vehicles count as locked.
            if (PlayerPrefs.GetInt("Vehicle_" + i) == 0)
                vehicle_LowerLockList[i].SetActive(true);
            else
                vehicle_LowerLockList[i].SetActive(false);
        }
    }

    public void PurchaseActiveVehicle()
    {
        // Records ownership and deducts the price without checking the balance; the check happens
        // in vehicleBuyBtnClicked, which sets isPurchase on the popup.
        PlayerPrefs.SetInt("Vehicle_" + Counter, 1);
        Constants.ConsumeTotalCash(vehiclePriceList[Counter]);
        CenterLock();
        VehicleLowerLocksEnable();
    }

    public void PurchaseActiveColor()
    {
        PlayerPrefs.SetInt("Color_" + ColorCounter, 1);
        Constants.ConsumeTotalCash(colorPriceList[ColorCounter]);
        ColorEnable();
    }

    void ColorEnable()
    {
        for (int i = 0; i < ColorBtnList.Length; i++)
        {
            // ColorList is indexed with the same i, so it needs at least as many entries as
            // ColorBtnList. A locked color shows its buy button and disables its swatch.
            if (PlayerPrefs.GetInt("Color_" + i) == 0)
            {
                ColorBtnList[i].SetActive(true);
                ColorList[i].GetComponent<Button>().interactable = false;
            }
            else
            {
                ColorBtnList[i].SetActive(false);
                ColorList[i].GetComponent<Button>().interactable = true;
            }
        }
    }

    void CenterLock()
    {
        // A locked vehicle shows the lock and the buy button and disables Continue; the price text
        // is set in both cases.
        if (PlayerPrefs.GetInt("Vehicle_" + Counter) == 0)
        {
            vehicle_CenterLock.SetActive(true);
            buyBtn.SetActive(true);
            continueBtn.GetComponent<Button>().interactable = false;
        }
        else
        {
            vehicle_CenterLock.SetActive(false);
            buyBtn.SetActive(false);
            continueBtn.GetComponent<Button>().interactable = true;
        }
        vehicleBuy_txt.text = "" + vehiclePriceList[Counter];
    }

    void StatsShow()
    {
        for (int i = 0; i < StatsList.Length; i++)
        {
            StatsList[i].SetActive(false);
        }
        StatsList[Counter].SetActive(true);

    }

    public void ColorBuyBtnClicked(int index)
    {
        // Stored before the popup opens so that a confirmed purchase buys this index.
        ColorCounter = index;

        // Example: with 1200 cash and index 1, which costs 1500, isPurchase is false.
        if (Constants.GetTotalCash() >= colorPriceList[index])
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;
            print("buy success");
        }
        else
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;
            print("not buy");
        }

        purchasingPopUp.SetActive(true);
        // False marks a color purchase; vehicleBuyBtnClicked sets true for a vehicle purchase.
        purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = false;

    }

    public void vehicleBuyBtnClicked()
    {
        if (Constants.GetTotalCash() >= vehiclePriceList[Counter])
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = true;
        }
        else
        {
            purchasingPopUp.GetComponent<PurchasingPopUp>().isPurchase = false;
        }

        purchasingPopUp.SetActive(true);
        purchasingPopUp.GetComponent<PurchasingPopUp>().PurchasingType = true;
    }

    public void ArrowBtnClicked(string arrowName)
    {

        if (arrowName.Equals("Left"))
        {

            // Wraps around: from 0, Counter is set to Length and then decremented, so with 5
            // vehicles it lands on 4.
            if (Counter == 0)
            {
                Counter = vehicleList.Length;
            }
            Counter = Counter - 1;
            ShowVehicle();
        }
        else
        {

            // At the last index, Counter is set to -1 so the increment wraps it to 0.
            if (Counter == (vehicleList.Length - 1))
            {
                Counter = -1;
            }
            Counter = Counter + 1;
            ShowVehicle();
        }
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }

    public void ColorClicked(int index)
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        // Saves the color before applying it. The material list is chosen by Counter, and any
        // Counter of 4 or more uses the fifth list.
        SetSelectedVehicleColor(index);
        if (Counter == 0)
            vehicleBodyList[Counter].GetComponent<MeshRenderer>().material = vehicleMaterialList_1[index];
        else if (Counter == 1)
            vehicleBodyList[Counter].GetComponent<MeshRenderer>().material = vehicleMaterialList_2[index];
        else if (Counter == 2)
            vehicleBodyList[Counter].GetComponent<MeshRenderer>().material = vehicleMaterialList_3[index];
        else if (Counter == 3)
            vehicleBodyList[Counter].GetComponent<MeshRenderer>().material = vehicleMaterialList_4[index];
        else
            vehicleBodyList[Counter].GetComponent<MeshRenderer>().material = vehicleMaterialList_5[index];

    }

    public void DirectVehicleShow(int index)
    {
        // No range check is made here; index must be a valid vehicle index.
        Counter = index;
        ShowVehicle();
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }

    public void ContinueBtnClicked()
    {
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.EveryLoadingScreen();
        }
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        loadingPanel.SetActive(true);
        vehicleSelection_UI.SetActive(false);
    }

    public void WatchVideoGetEnergy()
    {
        
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        // If an ad is ready, it is shown and the popup closes; otherwise the popup shows an error
        // message.
        if (HZIncentivizedAd.IsAvailable())
        {
            IncentivizedHeyApp();
            MsgPopUp.SetActive(false);
        }
        else
        {
            EnergyMsg.text = "Video Not Available Check Your Internet Connection!";
        }
    }

    public void BackBtnPopUp()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        MsgPopUp.SetActive(false);
        carsPanel.SetActive(true);
    }

    public void BackBtnClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
        // Returns to the main camera view and refreshes the cash display, which purchases may have
        // changed.
        vehicleSelection_UI.SetActive(false);
        mainCam.SetActive(true);
        FindObjectOfType<UIController>().UpdateTotalCashUI();


    }

    public void UnlimitedEnergyClicked()
    {
        if (soundController != null)
        {
            soundController.ButtonSoundPlay();
        }
    }

    public void SetSelectedVehicle(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicle", index);
    }

    public void SetSelectedVehicleColor(int index)
    {
        PlayerPrefs.SetInt("SelectedVehicleColor", index);
    }

    public void IncentivizedHeyApp()
    {

        // The listener is registered after Show, and its branches take no action for any state.
        // Fetch runs either way to request the next ad.
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();

            HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
            {
                if (adState.Equals("fetched_failed"))
                {
                }

                if (adState.Equals("incentivized_result_complete"))
                {

                }

                if (adState.Equals("incentivized_result_incomplete"))
                {
                    // The user did not watch the ad
                }
            };
            HZIncentivizedAd.SetDisplayListener(listener);
        }
        else
        {
            // No ad is available
        }
        HZIncentivizedAd.Fetch();
    }
}
