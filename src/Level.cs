/*
 * Runs a level's countdown and its ordered tasks. Update counts the time down and, once it runs
 * out, shows the times-up state through the UI manager, while AssignNextTask steps through
 * TaskList one object at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour {

	
	public Text TimeText;

	public int TotalNoTask;
	public GameObject[] TaskList;
	public GameObject[] Array_man;
	public GameObject[] ArrayToinactive;

	public GameObject FinalDestinationPanel;

	private UIManager ui_manager;
	public float time = 100;

	private int localActiveTaskNo = -1;

	public GameObject Camera_IstPoint;
	public GameObject Camera_LastPoint;


	SoundController soundController;
    
	void Start ()
	{
		ui_manager = FindObjectOfType<UIManager> ();
		soundController = FindObjectOfType<SoundController>();
		// Plays the help sound after 1 second and then every 30 seconds.
		InvokeRepeating ("helpsoundplayer", 1, 30);
    
	}

	void Update () {
      
		if (time > 0)
		{
			// Rounded for display, so 99.6 seconds left shows as 100.
			TimeText.text = "Time Left:" + Mathf.Round(time);
			time -= Time.deltaTime;
		
		}

		if (time <= 0)
		{

			ui_manager = FindObjectOfType<UIManager>();
			ui_manager.VideoPopUpDelay();
			ui_manager.TimesupImg.SetActive(true);

			ui_manager.vehiclesBtn.SetActive(false);

		}

        
	}

	public void AssignNextTask ()
	{
		// Starts at -1, so the first call shows task 0; calls past TotalNoTask change nothing.
		localActiveTaskNo ++;

		if(localActiveTaskNo <  TotalNoTask)
		{ 
			
			TaskList[localActiveTaskNo].SetActive (true);
			DisableAllTask ();
			print ("localActiveTask =" + localActiveTaskNo);
			TaskList [localActiveTaskNo].SetActive (true); // make true remaining task
		}
	}

	public void DisableAllTask ()
	{
		for (int i = 0; i < TaskList.Length; i++)
        {
            
			TaskList [i].SetActive (false);
		}
	}

	void helpsoundplayer()
	{
		if (soundController != null)
            soundController.HelpSound();
	}
}
