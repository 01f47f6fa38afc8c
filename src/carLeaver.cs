/*
 * Switches the player from driving to walking. A UI button calls btn_Transformar, which first
 * shows the weapon and health buttons that depend on the loaded scene index, hides the car life
 * icons and sets the shared TimeController.isCar flag to false. It then uses carPicker.carTag to
 * pick one of four matching sets: the player moves to that car's playerCube, a dummy copy of the
 * car takes the driven car's place, and the driven car is hidden. The camera, joystick and driving
 * buttons are then swapped for on-foot controls. Start and Update do nothing.
 */
using UnityEngine;

public class carLeaver : MonoBehaviour {
// this code converts tranform character to vehicle and vechoile to character

	public GameObject[] playerLife;
	/// <summary>
	/// Only read on scene index 3, where its first two entries are shown, so it needs at least two
	/// entries there.
	/// </summary>
	public GameObject[] playerHealth;
	public GameObject dummyCar1;
	public GameObject dummyCar2;
	public GameObject dummyCar3;
	public GameObject dummyCar4;
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject carCam;
	public GameObject carControlls;
	public GameObject gas;//accelarate button
	public GameObject back; // backward button
	public GameObject left;
	public GameObject right;
	public GameObject handBrake;
	public GameObject mainCam;
	public GameObject joyStick;
	public GameObject player;
	/// <summary>
	/// Spawn points for the player, one per carTag value; only their positions are read.
	/// </summary>
	public GameObject playerCube1;
	public GameObject playerCube2;
	public GameObject playerCube3;
	public GameObject playerCube4;
	public GameObject btn_Character;
	public GameObject btn_Punch;
	public GameObject btn_Sniper;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}




	public void btn_Transformar (){
		if (Application.loadedLevel == 3) {
			playerHealth [0].SetActive( true); 
			playerHealth [1].SetActive( true);
			btn_Punch.SetActive (true);
		}

		// Because && binds before ||, the sniper button shows on scenes 4, 9 and 14 only when
		// TimeController.gunIsSelected is true.
		if (Application.loadedLevel == 4 && TimeController.gunIsSelected == true || Application.loadedLevel == 9 && TimeController.gunIsSelected == true || Application.loadedLevel == 14 && TimeController.gunIsSelected == true) {
			btn_Sniper.SetActive (true);
		}

		// On these scenes the sniper button is shown whatever gunIsSelected holds.
		if (Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 11 || Application.loadedLevel == 16 || Application.loadedLevel == 12 || Application.loadedLevel == 17) {
			btn_Sniper.SetActive (true);
		}
			// Indexes 0 to 4 are hidden, so playerLife must hold at least five entries.
			playerLife [0].SetActive (false);
		playerLife [1].SetActive (false);
		playerLife [2].SetActive (false);
		playerLife [3].SetActive (false);
		playerLife [4].SetActive (false);

				btn_Character.SetActive (false);
				print ("button preesed...");

				TimeController.isCar = false;

		// Each carTag block is a separate if. A carTag outside 1 to 4 matches none, so only the
		// buttons, lives and isCar set above change.
		if (carPicker.carTag == 1) {
			// The player is moved first because the dummy's height on the next line is read from
			// the player's new y.
			player.transform.position = playerCube1.transform.position;
			// Keeps the car's x and z but takes y from the player: with playerCube1 at y 0.2,
			// dummyCar1 sits at y 1.63.
			dummyCar1.transform.position = new Vector3 (car1.transform.position.x,player.transform.position.y+1.43f,car1.transform.position.z);
			dummyCar1.transform.rotation = car1.transform.rotation;
				car1.SetActive (false);
				// Control passes to mainCam by enabling its Camera component, while carCam's whole
				// object is deactivated.
				mainCam.GetComponent<Camera> ().enabled = true;
				carCam.SetActive (false);
				// Children 1 to 4 of each dummy car must carry a tyrerotate component; child 0 is
				// not touched.
				dummyCar1.transform.GetChild (1).GetComponent<tyrerotate> ().enabled = false;
				dummyCar1.transform.GetChild (2).GetComponent<tyrerotate> ().enabled = false;
				dummyCar1.transform.GetChild (3).GetComponent<tyrerotate> ().enabled = false;
				dummyCar1.transform.GetChild (4).GetComponent<tyrerotate> ().enabled = false;
			dummyCar1.SetActive(true);
				joyStick.SetActive (true);
				carControlls.SetActive (false);
				gas.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				back.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				handBrake.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				right.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				left.GetComponent<UnityEngine.UI.Image> ().enabled = false;
			player.SetActive (true);
		


		}
		// Blocks 2 to 4 repeat car 1's steps with their own car, dummy, spawn point and height
		// offset (0.737, 0.737 and 0.797).
		if (carPicker.carTag == 2) {
				player.transform.position = playerCube2.transform.position;

			dummyCar2.transform.position = new Vector3 (car2.transform.position.x,player.transform.position.y+0.737f,car2.transform.position.z);
			dummyCar2.transform.rotation = car2.transform.rotation;
					car2.SetActive (false);
				mainCam.GetComponent<Camera> ().enabled = true;
				carCam.SetActive (false);
				dummyCar2.transform.GetChild (1).GetComponent<tyrerotate> ().enabled = false;
				dummyCar2.transform.GetChild (2).GetComponent<tyrerotate> ().enabled = false;
				dummyCar2.transform.GetChild (3).GetComponent<tyrerotate> ().enabled = false;
				dummyCar2.transform.GetChild (4).GetComponent<tyrerotate> ().enabled = false;
			dummyCar2.SetActive(true);

				joyStick.SetActive (true);
				carControlls.SetActive (false);
				gas.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				back.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				handBrake.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				right.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				left.GetComponent<UnityEngine.UI.Image> ().enabled = false;
			player.SetActive (true);
		}
			
		if (carPicker.carTag == 3) {
				player.transform.position =  playerCube3.transform.position;

			dummyCar3.transform.position = new Vector3 (car3.transform.position.x,player.transform.position.y+0.737f,car3.transform.position.z);
			dummyCar3.transform.rotation = car3.transform.rotation;
				car3.SetActive (false);
				mainCam.GetComponent<Camera> ().enabled = true;
				carCam.SetActive (false);
				dummyCar3.transform.GetChild (1).GetComponent<tyrerotate> ().enabled = false;
				dummyCar3.transform.GetChild (2).GetComponent<tyrerotate> ().enabled = false;
				dummyCar3.transform.GetChild (3).GetComponent<tyrerotate> ().enabled = false;
				dummyCar3.transform.GetChild (4).GetComponent<tyrerotate> ().enabled = false;
			dummyCar3.SetActive(true);
				joyStick.SetActive (true);
				carControlls.SetActive (false);
				gas.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				back.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				handBrake.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				right.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				left.GetComponent<UnityEngine.UI.Image> ().enabled = false;
			 player.SetActive (true);
		}

		// Same order as the other blocks: player first, then the dummy placed from car4 before
		// car4 is hidden.
		if (carPicker.carTag == 4) {
				player.transform.position =  playerCube4.transform.position;
			dummyCar4.transform.position = new Vector3 (car4.transform.position.x,player.transform.position.y+0.797f,car4.transform.position.z);
			dummyCar4.transform.rotation = car4.transform.rotation;
				car4.SetActive (false);
				mainCam.GetComponent<Camera> ().enabled = true;
				carCam.SetActive (false);
				dummyCar4.transform.GetChild (1).GetComponent<tyrerotate> ().enabled = false;
				dummyCar4.transform.GetChild (2).GetComponent<tyrerotate> ().enabled = false;
				dummyCar4.transform.GetChild (3).GetComponent<tyrerotate> ().enabled = false;
				dummyCar4.transform.GetChild (4).GetComponent<tyrerotate> ().enabled = false;
			dummyCar4.SetActive(true);
				joyStick.SetActive (true);
				carControlls.SetActive (false);
				gas.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				back.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				handBrake.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				right.GetComponent<UnityEngine.UI.Image> ().enabled = false;
				left.GetComponent<UnityEngine.UI.Image> ().enabled = false;
			player.SetActive (true);
		}
	}




}
