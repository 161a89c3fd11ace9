/*
 * Drives the in-game HUD and the end-of-level flow. Start resets the per-run statics, starts the
 * music, assigns the first task through UIGameTotalTask, and shows the controls popup only on the
 * first run, which is tracked in PlayerPrefs. TaskTimerShow starts a countdown that Update runs,
 * hiding the vehicle controls meanwhile. When the countdown ends, it restores player physics and
 * calls UIGameTotalTask, which assigns the next task or disables all tasks once the level's total
 * is reached. GameOver, LevelComplete and GamePause freeze play by setting Time.timeScale to 0.
 * The crash popup and its rewarded video are shown after a delay through Invoke.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public GameObject gameOver;
    public GameObject levelComplete;
    public GameObject pause;
    public GameObject controlSettings;
    public GameObject taskTimerPanel;
    public Text gameTotalTask_txt;
    public Text eachTaskTimer_txt;
    [HideInInspector]
    public bool istasktimerStart;
    /// <summary>
    /// Seconds left on the current task countdown; only Update lowers it, and only while
    /// istasktimerStart is true.
    /// </summary>
    float localtasktimer;
    LevelManager levelManager;
    SoundController soundController;
    public GameObject VehicleControlsPanel;
    public TweenPosition taskDesPanel;
    public Text msgTaskDoing;
    public GameObject crashedImg;
    public GameObject TimesupImg;
    public GameObject canvas;
    PlayerController playerController;
    /// <summary>
    /// Set on the first GameOver call so later calls return at once.
    /// </summary>
    bool isGameOver;
    /// <summary>
    /// Static, so it survives scene loads; Start resets it and RingCrossingCounter for each run.
    /// </summary>
    public static bool isStarCollect;
    public static int RingCrossingCounter;

    public GameObject crashPopUp;
    public GameObject mainCam;
    public GameObject storeUI;

    public GameObject vehiclesBtn;

    GameObject genPopUpObj;

    /// <summary>
    /// TaskDesciptionPanel shows one of these messages, picked at random.
    /// </summary>
    [HideInInspector] public string[] TaskDescriptionList_new = {
       "Hi,\n Hey you're ready for the Rescue Mission?!\n Oh yea im damn ready to Rescue our People"
       ,"Hi,\n Hey you're ready for the  Rescue Mission?!\n Oh yea im damn ready to rescue our People\nI had a great sleep last night and i feel great now....all set"
       , "Hi,\n I've got to Save innocent Lives"
       , "Hi,\n Craving to get onto the Rescue field work"
    };

    /// <summary>
    /// Starts at -1 because Start calls UIGameTotalTask once, raising it to 0 while assigning the
    /// first task. Example with TotalNoTask 3: Start gives 0, two finished timers give 1 and 2
    /// (each assigns a task), and the third gives 3, which disables all tasks.
    /// </summary>
    private int counterOfTaskDone = -1;

    public static bool isPlayerDieOnce = false;

    void OnEnable()
    {
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.UpdateAnalytics("Ingame Screen");
        }
        ChartboostSDK.Chartboost.setAutoCacheAds(true);
    }

    void Awake()
    {
        levelManager = FindObjectOfType<LevelManager>();
    }

    void Start()
    {
        IntegrationManager.Instance.SetCanvas(canvas);
        // Resets the time scale because GameOver, LevelComplete and GamePause leave it at 0.
        Time.timeScale = 1;
        UIGameTotalTask();
        soundController = FindObjectOfType<SoundController>();
        if (soundController != null)
        {
            soundController.IngameMusicPlay();
        }
        playerController = FindObjectOfType<PlayerController>();

        // The static flag is cleared only when the saved value is 0; GameOver and VideoPopUp.Reset
        // both store 0 there.
        if (PlayerPrefs.GetInt("isPlayerDieOnce") == 0)
        {
            isPlayerDieOnce = false;
        }

        isStarCollect = false;
        RingCrossingCounter = 0;
        UIController.LevelStar = 1;
        ControlsSettingsPopUp();
    }

    void ControlsSettingsPopUp()
    {
        // The default of 0 means the popup shows on the first run; storing 1 skips it on later
        // starts.
        if (PlayerPrefs.GetInt("ControlsPopUpOnceShow", 0) == 0)
        {
            GameObject obj = Instantiate(controlSettings);
            // Passing false keeps the popup's local layout instead of preserving its world
            // position under the new parent.
            obj.transform.SetParent(transform, false);
            obj.SetActive(true);
            PlayerPrefs.SetInt("ControlsPopUpOnceShow", 1);
        }
    }

    void Update()
    {
        if (this.istasktimerStart)
        {

            // Time.deltaTime is scaled, so the countdown stops while Time.timeScale is 0.
            localtasktimer -= Time.deltaTime;

            // The vehicle controls stay hidden every frame while the countdown runs.
            VehicleControlsPanel.SetActive(false);

            if (this.localtasktimer <= 0.0f)
            {
                // Looks up the player again here rather than using the cached playerController.
                FindObjectOfType<PlayerController>().GetComponent<Rigidbody>().isKinematic = false;
                this.istasktimerStart = false;

                taskTimerPanel.SetActive(false);
                // Finishing a timed task is what advances the task count.
                UIGameTotalTask();
                VehicleControlsPanel.SetActive(true);



                if (soundController != null)
                {
                    soundController.GreetingSound();
                }
            }

        }
    }

    public void TaskDesciptionPanel(int val)
    {
        if (val == 1)
        {
            taskDesPanel.enabled = true;
            taskDesPanel.PlayForward();
            // The integer Random.Range excludes its upper bound, so any index from 0 to Length-1
            // can be chosen.
            msgTaskDoing.text = TaskDescriptionList_new[Random.Range(0, TaskDescriptionList_new.Length)];
        }
        else
        {
            taskDesPanel.enabled = true;
            taskDesPanel.PlayReverse();
        }
    }

    public void TaskTimerShow()
    {
        istasktimerStart = true;
        // A new duration is drawn only when no time is left, so calling this mid-countdown resumes
        // it. The integer overload gives 5 to 9 whole seconds.
        if (localtasktimer <= 0.0f)
            localtasktimer = Random.Range(5, 10);

        print("CounterOfTaskDone " + counterOfTaskDone);
        taskTimerPanel.SetActive(true);

    }

    public void UIGameTotalTask()
    {
        counterOfTaskDone++;

        print("*********task done " + counterOfTaskDone);

        print("!!!!!!!!!!!!!levelManager.currlevel.TotalNoTask " + levelManager.currlevel.TotalNoTask);

        // The count is compared for equality with the level's task total; below it, the next task
        // is assigned.
        if (counterOfTaskDone == levelManager.currlevel.TotalNoTask)
        {
            levelManager.currlevel.DisableAllTask();

            print("taskcall");

        }                 
        else
        {
            levelManager.currlevel.AssignNextTask();
        }
    }

    void CurrentTaskMsg(string val)
    {
        print("index = " + counterOfTaskDone);

        gameTotalTask_txt.text = string.Empty + val;
        gameTotalTask_txt.color = Color.white;
    }



    public void VideoPopUpDelay()
    {
        // The string must name a method on this component. The delay is in scaled time, and
        // VideoPopUp.Reset cancels this pending call through CancelInvoke.
        Invoke("WatchVideoPopUpShow", 3f);
    }

    public void WatchVideoPopUpShow()
    {
        crashPopUp.SetActive(true);
        vehiclesBtn.SetActive(false);

        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.ShowUnityAds_RewardedVideo();
        }
    }

    public void DelayPopUpShow(string val, float timeVal)
    {
        // val must be the name of a method on this MonoBehaviour, and timeVal is in scaled
        // seconds.
        Invoke(val, timeVal);
        print("game win");
    }

    void InstantiatePopUp(GameObject obj)
    {
        GameObject newObj = Instantiate(obj);
        newObj.transform.SetParent(gameObject.transform, false);
    }

    public void GameOver()
    {

        if (!isGameOver)
        {
            isGameOver = true;
        }
        else
        {
            return;
        }

        Time.timeScale = 0f;
        gameOver.SetActive(true);
        if (soundController != null)
        {
            soundController.GameOverSound();
        }
        // Stores 0 and sets the static flag, so the next Start in this scene clears the flag
        // again.
        PlayerPrefs.SetInt("isPlayerDieOnce", 0);
        isPlayerDieOnce = true;
        print("chartboost gameove");
    }

    public void LevelComplete()
    {

        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.GameCompletePanel();
        }

        Time.timeScale = 0f;

        levelComplete.SetActive(true);
        if (soundController != null)
        {
            soundController.LevelCompleteSound();
        }
    }

    public void GamePause()
    {
        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.GamePausePanel();
        }
        // Mutes and pauses all audio, hides the main camera and freezes time; resuming has to undo
        // each of these.
        AudioListener.volume = 0f;
        AudioListener.pause = true;
        MainCamStatus(false);
        Time.timeScale = 0;
        pause.SetActive(true);
    }

    public void MainCamStatus(bool val)
    {
        mainCam.SetActive(val);
    }
}
