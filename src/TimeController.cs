/*
 * Runs the level's countdown and a separate police countdown, shows both in text meshes, and turns
 * taps on the pause and gun buttons into game actions. Start resets static flags that other
 * scripts read, including state held in playerhealth and the targetpod classes. Each frame, Update
 * raycasts any tap, lowers the timers while the game is not paused, and shows the failure dialog
 * once if time runs out or the helicopter crashes. The public button methods switch the player
 * between character, sniper and helicopter views by turning GameObjects on and off.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour {

	/// <summary>
	/// Seconds allowed for each level, indexed by Application.loadedLevel; for example, scene 2
	/// gets 100. A scene index of 22 or more would throw IndexOutOfRangeException.
	/// </summary>
	int[] timeToCompleteLevels = new int[]{180,180,100,10000,10000,2000,30000,30000,20000,400000,400000,2500,500000,3000,3000,1500,1500,2000,15000,1000,1000,1000};
	public TextMesh timeTM;
	public TextMesh aboutGun;
	public TextMesh policeTime;
	public float timeToCompleteLevel;
	/// <summary>
	/// Counts down from 15 only while enemyDetector.isPoliceActivated is true.
	/// </summary>
	public static float timeToActivatePolice;
	public static bool isTimeOver;
	/// <summary>
	/// Static flags are shared with other scripts and keep their values across scene loads, which
	/// is why Start clears them.
	/// </summary>
	public static bool controllsteer, controllbutton, controlltilt,isGamePaused,gunIsSelected,sniperIsOn,isCar,isHeli,isSniper,activeEnemies,activeEnemies2,activeEnemies3,heliIsCrashed;
	public bool gunButtonHandler;
	public GameObject buttonPaused,btn_gun1,btn_gun2,btn_gun3,Btn_Sniper,Btn_Character,sniper,sniperUI,joyStick,Character,sniperY,Dia_exit,aboutgunText,collissionDetecter,carDes2,buttonnext;
	public GameObject player,enemy,gernade,tutorial,heli,joy1,joy2;
	public static int carLife=5;
	public static int gunSelected;
	public Camera cam;
	RaycastHit hit;
	Ray ray;
	public GameObject maincamera,player1,player2,player3,player4;

	void Start () {
		// Initialize variables when level loads.
		carLife = 5;
		isHeli = isCar = isSniper = false;
		timeToActivatePolice = 15;
		activeEnemies3=false;
		playerhealth.mission1Completed = false;
		heliIsCrashed = false;
		gunButtonHandler = false;
		activeEnemies2 = activeEnemies = sniperIsOn = false;
		targetpod.targetCounter = 1;
		targetpod1.targetCounter = 1;
		gunSelected = 0;
		gunIsSelected = false;
		controllsteer = controllbutton = controlltilt = false;
		timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
		isTimeOver = false;
		isGamePaused = false;
	}
	/// <summary>
	/// Waits one second of scaled time before freezing the game, so the crash can play out first.
	/// If timeScale is already 0, the wait does not end until time resumes.
	/// </summary>
	IEnumerator Dai_Fail(){
		print ("it is called......");
		yield return new WaitForSeconds(1f); 
		Time.timeScale = 0;
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed ();
	}
	void Update(){
		// Setting isTimeOver first keeps later frames from starting the coroutine again.
		if (heliIsCrashed && !isTimeOver) {
			isTimeOver = true;
			StartCoroutine(Dai_Fail());
		}
		if(playerControll.gunCanSelectable&&!gunButtonHandler){
		}
		// On Android, the back key arrives as Escape and returns to scene 0.
		if(Input.GetKeyUp(KeyCode.Escape)&&Application.platform==RuntimePlatform.Android){
			Application.LoadLevel(0);
		}
		// Each button is found by comparing the hit collider's GameObject with the assigned
		// reference.
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		if(Physics.Raycast(ray,out hit))
		{
			//pauseButton
			if(hit.collider.gameObject==buttonPaused){
				GetComponent<GameDialogs>().Dia_Paused(true);
				isGamePaused = true;
				AdNetwork.showChartboost("Default");
				Time.timeScale = 0;
			}
			// Gun 1 can only be chosen on scene 4. Disabling all three gun colliders locks in the
			// choice.
			if(hit.collider.gameObject==btn_gun1&&Application.loadedLevel==4){
				print ("ho gya...");
				aboutgunText.SetActive(false);
				gunSelected = 1;
				btn_gun1.GetComponent<BoxCollider>().enabled = false;
				btn_gun2.GetComponent<BoxCollider>().enabled = false;
				btn_gun3.GetComponent<BoxCollider>().enabled = false;
			}
			// On any other scene the tap also locks the gun buttons, then freezes time and opens
			// the exit dialog with a message.
			if(hit.collider.gameObject==btn_gun1&&Application.loadedLevel!=4){
				btn_gun1.GetComponent<BoxCollider>().enabled = false;
				btn_gun2.GetComponent<BoxCollider>().enabled = false;
				btn_gun3.GetComponent<BoxCollider>().enabled = false;
				aboutGun.text = "Used at the Level 2.";
				Time.timeScale = 0;
				Dia_exit.SetActive(true);
			}
			// Gun 2 and gun 3 follow the same pattern, for scenes 9 and 14.
			if(hit.collider.gameObject==btn_gun2&&Application.loadedLevel==9){
				gunSelected = 2;
				btn_gun1.GetComponent<BoxCollider>().enabled = false;
				btn_gun2.GetComponent<BoxCollider>().enabled = false;
				btn_gun3.GetComponent<BoxCollider>().enabled = false;
				aboutgunText.SetActive(false);
			}
			if(hit.collider.gameObject==btn_gun2&&Application.loadedLevel!=9){
				btn_gun1.GetComponent<BoxCollider>().enabled = false;
				btn_gun2.GetComponent<BoxCollider>().enabled = false;
				btn_gun3.GetComponent<BoxCollider>().enabled = false;
				aboutGun.text = "Unlock at the Level 7.";
				Time.timeScale = 0;
				Dia_exit.SetActive(true);
			}
			if(hit.collider.gameObject==btn_gun3&&Application.loadedLevel==14){
				gunSelected = 3;
				btn_gun1.GetComponent<BoxCollider>().enabled = false;
				btn_gun2.GetComponent<BoxCollider>().enabled = false;
				btn_gun3.GetComponent<BoxCollider>().enabled = false;
				aboutgunText.SetActive(false);
			}
			if(hit.collider.gameObject==btn_gun3&&Application.loadedLevel!=14){
				btn_gun1.GetComponent<BoxCollider>().enabled = false;
				btn_gun2.GetComponent<BoxCollider>().enabled = false;
				btn_gun3.GetComponent<BoxCollider>().enabled = false;
				aboutGun.text = "Unlock at the Level 12.";
				Time.timeScale = 0;
				Dia_exit.SetActive(true);
			}
		}
		// Counting stops once the value goes negative, so a timer ends just below zero rather than
		// far past it.
		if (timeToCompleteLevel >= 0 && !isGamePaused){
			timeToCompleteLevel-=Time.deltaTime;
		}
		if (timeToActivatePolice >= 0 && !isGamePaused && enemyDetector.isPoliceActivated){
			timeToActivatePolice-=Time.deltaTime;
		}
		// isTimeOver makes sure the failure dialog is shown only once, even though Update keeps
		// running; a heli crash sets it too.
		if(timeToCompleteLevel < 0 && !isTimeOver){
			maincamera.GetComponent<GameDialogs>().Dia_Failed();
			isTimeOver = true;
			Time.timeScale = 0;
		}
		// Casting to int drops the fraction, so 99.7 seconds on scene 2 shows "99/100", and -0.3
		// shows "0/100".
		timeTM.text = ((int)timeToCompleteLevel).ToString ()+"/"+timeToCompleteLevels[Application.loadedLevel].ToString ();
		policeTime.text = ((int)timeToActivatePolice).ToString ()+" / 15";
	}
	IEnumerator Delay(float t){
		yield return new WaitForSeconds(t);
		// Shows the times-up dialog after t seconds of scaled time.
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
	}

	public void btn_Sniper() {
		sniperIsOn = true;
		isSniper = true;
		sniperUI.SetActive (true);
		print ("Sniper Button ....");
		Btn_Sniper.SetActive (false);
		Btn_Character.SetActive (true);
		// The sniper is moved to the sniperY marker before being shown. btn_Chracter undoes this
		// switch.
		sniper.transform.position = sniperY.transform.position;
		Character.SetActive (false);
		joyStick.SetActive (false);
		sniper.SetActive (true);
	}
	public void btn_Chracter(){
		isSniper = false;
		sniperIsOn = false;
		sniperUI.SetActive (false);
		print ("Character Button ....");
		Btn_Sniper.SetActive (true);
		Btn_Character.SetActive (false);
		sniper.SetActive (false);
		Character.SetActive (true);
		joyStick.SetActive (true);
	}
	public void btn_heli(){
		sniperIsOn = false;
		isHeli = true;
		sniperUI.SetActive (false);
		print ("Character Button ....");
		Btn_Character.SetActive (false);
		sniper.SetActive (false);
		// Shows the helicopter and both of its joysticks. btn_heliSniper hides the joysticks again
		// and returns to the sniper view.
		heli.SetActive (true);
		joy1.SetActive (true);
		joy2.SetActive (true);
	}
	public void btn_heliSniper(){
		isHeli = false;
		isSniper = true;
		sniperUI.SetActive (true);
		print ("Sniper Button ....");
		Btn_Sniper.SetActive (false);
		Btn_Character.SetActive (true);
		joy1.SetActive (false);
		joy2.SetActive (false);
		sniper.SetActive (true);
	}
}
