/*
 * Drives the player vehicle's game events: Update turns an arrow toward the current target,
 * collisions with hurdles end the run, and triggers handle task rings, camera gates, the final
 * destination, green rings and stars. Task rings clear target, so Update then finds the next
 * object tagged TargetTask, or FinalDestination when none is left. Ring and star pickups update
 * static counters on UIManager and UIController that the level-complete panel later turns into
 * bonuses and stars.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{

    private UIManager ui_manager;
	SoundController soundController;
	LevelManager levelManager;
	public GameObject starParticlesEffect;

    private VehicleCamera vehicleCamera;

    private int followCounter;
	private bool isParkingStart;
	public GameObject Blast;

	GameObject target;

	public GameObject arrowPointer;




    // Use this for initialization
    void Start()
    {
		followCounter = 0;
        ui_manager = FindObjectOfType<UIManager>();
        levelManager = FindObjectOfType<LevelManager>();
        vehicleCamera = FindObjectOfType<VehicleCamera>();
        soundController = FindObjectOfType<SoundController>();
		// Looked up once here; whenever target later becomes null, Update searches again.
		target = GameObject.FindGameObjectWithTag ("TargetTask");
    }

    // Update is called once per frame
    void Update()
    {

		if (target != null)
		{
		
			arrowPointer.transform.LookAt (target.transform);
		}
		else {
		
			target = GameObject.FindGameObjectWithTag ("TargetTask");

			if (target == null) {

				target = GameObject.FindGameObjectWithTag ("FinalDestination");
			}
		}
    }

    void OnCollisionEnter(Collision coll)
    {

        if (coll.gameObject.tag.Equals("Hurdles"))
		{
            // Game over follows 1.5 seconds later, after the crash image, blast and crash sounds
            // start; the kinematic body stops the vehicle in place.
            Invoke("Gameovers", 1.5f);
		    GetComponent<Rigidbody>().isKinematic = true;

            vehicleCamera.isEndingPoint = true;

            ui_manager.crashedImg.SetActive(true);
            ui_manager.vehiclesBtn.SetActive(false);

			Blast.SetActive (true);

            if (soundController != null)
            {
                soundController.CarCrashSoundPlay();
                soundController.CrashSound();
            }

            GameObject.Find("Sounds").SetActive(false);

           

        }
    }




    void Gameovers()
    {
        ui_manager.GameOver();
    }

    void DelayResetCam()
    {
        vehicleCamera.isEndingPoint = false;
    }

    void OnTriggerEnter(Collider coll)
    {
        
		if (coll.gameObject.name.Equals ("YellowRing_Paint"))
		{
			isParkingStart = true;
			ui_manager.TaskTimerShow ();
			vehicleCamera.CarAccelForward (0);
			vehicleCamera.CarAccelBack (0);
			vehicleCamera.CarSteer (0);

			// Marks the paint task done: from here PaintGate no longer starts the camera animation
			// and WashGate does.
			followCounter = 1;
			target = null;

			Destroy (coll.gameObject,0.2f);

		}
		else if (coll.gameObject.name.Equals ("YellowRing_Washing"))
		{
			ui_manager.TaskTimerShow ();
			gameObject.GetComponent<VehicleControl> ().speed = 0; 		//pause
			GetComponent<Rigidbody> ().isKinematic = true;

			target = null;

			Destroy (coll.gameObject,0.2f);

		}
		else if (coll.gameObject.name.Equals ("YellowRing_Lifter")) 		



		{
			ui_manager.TaskTimerShow ();
			GetComponent<Rigidbody> ().isKinematic = true;

			// Holds the camera in its ending mode for 3 seconds, after which DelayResetCam
			// releases it.
			vehicleCamera.isEndingPoint = true;

			Invoke ("DelayResetCam", 3f);

			target = null;

			Destroy (coll.gameObject,0.2f);


		}
		else if (coll.gameObject.name.Equals ("YellowRing_Oil")) 		

		{


			ui_manager.TaskTimerShow ();

			gameObject.GetComponent<VehicleControl> ().speed = 0; 		//pause
			GetComponent<Rigidbody> ().isKinematic = true;



			target = null;

			Destroy (coll.gameObject,0.2f);

		}
		else if (coll.gameObject.name.Equals ("YellowRing_Engine")) 		
		{

			ui_manager.TaskTimerShow ();

			gameObject.GetComponent<VehicleControl> ().speed = 0; 		//pause
			GetComponent<Rigidbody> ().isKinematic = true;

			target = null;

			Destroy (coll.gameObject,0.2f);

		}

		if (coll.gameObject.tag.Equals ("PaintGate")) 
		{

			if (followCounter == 0) {
			

				vehicleCamera.isAnimate = true;
			} else {
			

				vehicleCamera.isAnimate = false;
			}
		}

        if (coll.gameObject.tag.Equals("WashGate"))
		{

			if (followCounter == 1) {


				vehicleCamera.isAnimate = true;
			} else {


				vehicleCamera.isAnimate = false;
			}
		}



		if (coll.gameObject.tag.Equals ("FinalDestination")) {
			// Reaching the destination freezes the vehicle, fixes the camera, hides the arrow, and
			// asks for the level-complete pop-up with a delay of 6.
			ui_manager.DelayPopUpShow ("LevelComplete", 6);
			GetComponent<Rigidbody> ().isKinematic = true;

			vehicleCamera.isEndingPoint = true;

			arrowPointer.SetActive (false);

		}
        if (coll.gameObject.tag.Equals("GreenPointer"))
        {
            // Each green ring adds 5 to the level-complete ring bonus.
            UIManager.RingCrossingCounter += 1;
			Destroy (coll.gameObject);

            if (soundController != null)
                soundController.GreenRingSoundPlay();
        }

        if (coll.gameObject.tag.Equals("Star"))
        {
            GameObject starParticles = Instantiate(starParticlesEffect);
            starParticles.transform.position = coll.gameObject.transform.position;

            Destroy(coll.gameObject.transform.parent.gameObject);

            if (soundController != null)
                soundController.StarsSoundPlay();

			// Counts toward the level's stars, and isStarCollect gives the 50-point star bonus on
			// the level-complete panel.
			UIController.LevelStar += 1;

			UIManager.isStarCollect = true;

        }



    }

    void OnTriggerExit(Collider coll)
    {

		// Leaving the paint, washing or lifter ring stops the task timer; the oil and engine rings
		// have no exit handling.
		if (coll.gameObject.name.Equals ("YellowRing_Paint"))
		{
		
			ui_manager.istasktimerStart = false;
		}

		else if (coll.gameObject.name.Equals ("YellowRing_Washing"))
		{
			ui_manager.istasktimerStart = false;
		}

		else if (coll.gameObject.name.Equals ("YellowRing_Lifter"))
		{
			ui_manager.istasktimerStart = false;
		}



		if (coll.gameObject.tag.Equals ("PaintGate")) 
		{
		
		

		}

    }


}
