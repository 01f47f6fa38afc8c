using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Handles the player's car hitting things: each hit costs one life sprite, pedestrians and traffic
/// cars get extra handling, and the last life or a "heli" hit fails the level. Trigger zones handle
/// parking goals, the garage shutter and level completion.
/// </summary>
public class VehicleCollisionDetecter : MonoBehaviour {

	public GameObject[] playerLife;
	int life =150;
	public int lifeCount;
	public Material grayMaterial;
	/// <summary>
	/// Set true only when the final life is lost, so a failed car takes no further damage.
	/// </summary>
	private bool isCollided;
	/// <summary>
	/// Holds the index of the last traffic car hit; each coroutine is handed its own copy.
	/// </summary>
	int trafficCarNumber;
	AudioSource audio;
	public AudioClip deathSound;

	public GameObject carcamera;
	public GameObject carControlls;
	public GameObject gas; //accelarate button
	public GameObject back; // backward button
	public GameObject left;
	public GameObject right;
	public GameObject handBrake;
	public GameObject cartitlecontrolbutton;
	public GameObject carCharacter;

	public GameObject joyStick;
	public GameObject player;
	public GameObject playerCube;
	public GameObject carDes;

	public GameObject garageShutter;

	public GameObject playerHearts;
	public GameObject playerDes1;
	public GameObject playerDes2;
	public GameObject btn_Sniper;
	public GameObject btn_character;
	public GameObject carArrow;
	public GameObject[] traficCars = new GameObject[0];

	public GameObject sniper;
	public GameObject btn_Car;


	void Start () {
		audio = GetComponent<AudioSource> ();
	
	}


	void Update(){

		// This runs every frame, so once mission 1 is complete it undoes any activeEnemies = true
		// set by OnTriggerEnter on the next frame.
		if (playerhealth.mission1Completed == true) {
			TimeController.activeEnemies = false;
				}


	}



	void OnCollisionExit(Collision col) {
		if (col.collider.tag != "ground" && lifeCount > 1) {
			print ("its not....");
			// Leaving any collider except "ground" re-arms damage while lives are left; a wrecked
			// car stays wrecked.
			isCollided = false;
		}
	}


	/// for collison with other traffic tag manage them
	//manageing all collisions this function manages collison when car collided first time and then minuses the lifecounts 
	void OnCollisionEnter(Collision col){ 
		
		// Only the tags listed here are harmless. Pedestrians, traffic cars and "heli" also pass
		// this test, so hitting them costs a life too.
		if ((col.collider.tag != "ground") && (col.collider.tag != "indi") && (col.collider.tag != "shutter") && (col.collider.tag != "garageDes") && (col.collider.tag != "parkref") && (isCollided== false)) {
			Handheld.Vibrate ();						// vibrating device when car contacts collider
			// This check runs before the decrement, so child 1 turns on from the hit that takes
			// lifeCount from 2 to 1 onward.
			if (lifeCount <=2) {
				carPicker.selectedCar.transform.GetChild (1).gameObject.SetActive (true);

			}
			life--;
			// lifeCount must stay within 1..playerLife.Length. With 5 lives, the first hit hides
			// playerLife[4] and lifeCount becomes 4.
			playerLife [lifeCount - 1].SetActive (false);         //life sprite remove
			// lifeCount never drops below 1. The last hit hides playerLife[0] and goes to the fail
			// branch instead, so carLife stays at 1.
			if (lifeCount > 1) {
				lifeCount--;				
				TimeController.carLife = lifeCount;
			} else {
				carPicker.selectedCar.GetComponent<AudioSource> ().enabled = true;
				carPicker.selectedCar.transform.GetChild (2).gameObject.SetActive (true); //  blast object which is in car child 2 
				btn_Car.SetActive (false);                                                 // hide car button
				StartCoroutine ("levelFailed");                                            // on level fail
				 isCollided = true;
			}

		}
		// Runs even while isCollided is true, since it sits outside the damage block.
		if (col.collider.tag == "indi") {
			print ("it is indiCator.......");
			// GameObject.Find only sees active objects, so PlayerIndicater must still be active
			// when this runs.
			GameObject.Find ("PlayerIndicater").SetActive (false);
		}  else if (col.collider.tag == "car") {						     // for traffic cars only
			col.transform.GetComponentInParent<charterscript2>().enabled = false;   // for disabling charcter script
			// Read as a 1-based index: tag 1 re-enables traficCars[0] in
			// addCharterScripttoTraficCar.
			trafficCarNumber = col.collider.GetComponentInParent<charterscript2> ().tag;          // to generate index for traffic cars and add character script after 3 seconds 
			print ("trafic car collided" +trafficCarNumber);
			StartCoroutine (addCharterScripttoTraficCar (trafficCarNumber));							// this adds character script to traffic cars. giving them autopilot
		} else if(col.collider.tag == "ene1" || col.collider.tag == "ene2" ||col.collider.tag == "ene3" || col.collider.tag == "ene4") { // to manage collison with pedestrians
			print ("pedestrian collided ==   "+col.collider.tag);
			playerhealth.Enemycounter ++;											// enemy counting manage for mission 2
			col.transform.GetChild (0).gameObject.SetActive (false);				// to remove Arrow of emnemy
			col.collider.GetComponent<charterscript2> ().enabled = false;           // to disable the character script
			// With the collider off, this pedestrian cannot raise another OnCollisionEnter, so
			// both kill counters go up once per pedestrian.
			col.collider.GetComponent<BoxCollider> ().enabled = false;				// to disable collider so that sound effect works smothly
			audio.PlayOneShot (deathSound);											// to play sound
			col.collider.GetComponent<Animation> ().CrossFade ("death");             // to play death animation
			enemyDetector.enemyCounter++;											// to manage number of enemies killed by car for mission third 

		} else if(col.collider.tag == "heli") {										// for heli is a costume tag fo heli car collides 
			btn_Car.SetActive (false);												// to disable car button
			carPicker.selectedCar.GetComponent<RadarSystem> ().enabled = false;   // to decativate my car radar
			// These objects are looked up by name and must be active in the scene, or Find returns
			// null.
			GameObject.Find ("polySurface786").GetComponent<Renderer> ().material = grayMaterial;      // to reset material
			GameObject.Find ("polySurface342").GetComponent<heliBigFanRotate> ().enabled = false;      //to deactivat scripts of heli fanes
			GameObject.Find ("polySurface785").GetComponent<heliSmallFanRotate> ().enabled = false;

			carPicker.selectedCar.transform.GetChild (2).gameObject.SetActive (true);   // to destroy car object
				// On the last life the damage block above has already started it.
				if (!isCollided) StartCoroutine ("levelFailed");
				
				
		} 
	}


	// this function manages when everything is done and car is parked

	void OnTriggerEnter(Collider col){
		if (col.tag == "carDes") {
			// targetCounter moves from 1 to 2 without a gun and from 1 to 3 with one.
			// gunIsSelected is read here, before it is set further down.
			if (targetpod1.targetCounter == 1 && TimeController.gunIsSelected == false) {
				targetpod1.targetCounter = 2;
				if (Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 10 || Application.loadedLevel == 11 || Application.loadedLevel == 15  || Application.loadedLevel == 16) {
					playerDes1.SetActive (true);}
				
				
			} else if (targetpod1.targetCounter == 1 && TimeController.gunIsSelected == true) {
				playerDes2.SetActive (true);
				targetpod1.targetCounter = 3;
			}
          


			// && binds tighter than ||, so each of levels 4, 9 and 14 is paired with the gun
			// check.
			if (Application.loadedLevel == 4 && TimeController.gunIsSelected == true || Application.loadedLevel == 9 && TimeController.gunIsSelected == true || Application.loadedLevel == 14 && TimeController.gunIsSelected == true) {
				btn_Sniper.SetActive (true);
				TimeController.activeEnemies = true;
			}

			if (Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 10 || Application.loadedLevel == 11 || Application.loadedLevel == 15  || Application.loadedLevel == 16) {
				TimeController.activeEnemies = true;
				btn_Sniper.SetActive (true);

				TimeController.gunIsSelected = true;


			}
			// From here on the car is frozen and the player continues on foot at playerCube's
			// position.
			playerControll.pauseHandler = true;
			carArrow.SetActive (false);
			playerHearts.SetActive (false);

			// After this, carDestination is inactive and Find cannot reach it again.
			GameObject.Find ("carDestination").SetActive (false);            
			gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			player.transform.position = playerCube.transform.position;
			joyStick.SetActive (true);
			carCharacter.SetActive (false);
			player.SetActive (true);
			GameObject.FindWithTag ("MainCamera").GetComponent<Camera> ().enabled = true;
			carControlls.SetActive (false);
			carcamera.SetActive (false);
			gas.GetComponent<Image> ().enabled = false;
			back.GetComponent<Image> ().enabled = false;
			handBrake.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
		} else if(col.tag == "shutter"){                       // to manage garage shtter anmation 
			print ("shuter");
			// Turning the trigger off plays the shutter animation only once.
			col.gameObject.SetActive(false);
			garageShutter.GetComponent<Animation> ().Play ();
		} else if(col.tag == "garageDes"){                         //to manage call gaerage dialog when car is parked
			print ("shuter");
			carDes.SetActive (false);
			carControlls.SetActive (false);
			gas.GetComponent<Image> ().enabled = false;
			back.GetComponent<Image> ().enabled = false;
			handBrake.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			// Physics is already frozen and the controls hidden, so the car stays parked during
			// the 1 second wait.
			StartCoroutine ("levelComplete");


		} 
	}

// waits for 10 seconds and then stops the game and probes game dialog manager

	IEnumerator levelFailed(){

		// The full delay before the dialog is about 10.02 seconds of scaled time.
		yield return new WaitForSeconds (0.02f);
		carcamera.SetActive (false);
		GameObject.FindWithTag ("MainCamera").GetComponent<Camera> ().enabled = true;
		// SendMessageUpwards reaches the main camera object and its parents. A receiver named
		// "hit" is expected, since the default options log an error when none exists.
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("hit", gameObject.transform.GetChild (0));
		GetComponent<Rigidbody> ().isKinematic = true;
		carControlls.SetActive (false);
		gas.GetComponent<Image> ().enabled = false;
		back.GetComponent<Image> ().enabled = false;
		handBrake.GetComponent<Image> ().enabled = false;
		right.GetComponent<Image> ().enabled = false;
		left.GetComponent<Image> ().enabled = false;
		cartitlecontrolbutton.SetActive (false);

		yield return new WaitForSeconds (10f);
		// Pausing with timeScale 0 happens only after the scaled wait. If time were already
		// paused, this wait would never end.
		Time.timeScale = 0f;
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();     // to show failed dialog

		Debug.Log ("Bhai g dobara start karo");

	}
// showws msuucess screen
	IEnumerator levelComplete(){


		yield return new WaitForSeconds (1);
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();

	}

	IEnumerator addCharterScripttoTraficCar(int trafficCarNumber){

		yield return new WaitForSeconds (3);
		// trafficCarNumber must be between 1 and traficCars.Length. The field defaults to an empty
		// array, so the inspector has to fill it.
		traficCars [(trafficCarNumber-1)].GetComponent<charterscript2> ().enabled = true;
	}

}
