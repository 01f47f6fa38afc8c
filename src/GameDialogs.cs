/*
 * Runs the in-game dialog panels and their buttons. Each frame a tap is raycast from Cam, and the
 * hit collider's name picks an action: refill, resume, restart, main menu, next scene, exit, play
 * or home. The Dia_ methods show a panel with allBG and call DisableVehControls with the opposite
 * flag, which hides or restores the controls that belong to the current scene index. Pause state
 * is shared through static flags on TimeController, HealthBar and playerhealth, plus
 * Time.timeScale and AudioListener.volume, so the resume and scene-loading paths restore those
 * values.
 */
using UnityEngine;
using System.Collections;

public class GameDialogs : MonoBehaviour
{
	
		public static bool ads = false;
	
	private int[] timeToCompleteLevels = {0, 0, 0, 10, 160,140,120,100,120,130,145,150,165};
		private int cash;
	
        public GameObject success,failed,refill,tank_ins,timesup,gameover,paused,allBG,moverturngreen,moveturnbumble,moveturnwhite;
        public GameObject btn_Sniper,btn_Character,player,Dia_exit,heliJoy1,heliJoy2,btn_Punch,btn_Car,fighter,heli;
		public GameObject gearpad,breakpad,racepad,siren,punch,kick,carfire,carcontroll;
		public GameObject MD;
		public GameObject btn_gun1,btn_gun2,btn_gun3;
		public TextMesh timesuccess,timefail,tmcash;
		public GameObject btn_Paused;
    	/// <summary>
    	/// Btn_Restart sets this to true just before reloading the scene, and every Update resets
    	/// it to false.
    	/// </summary>
    	public static bool restartcar;
		public GameObject jet;
		public GameObject joystickcontrols;
		public Camera Cam;
		public GameObject gun1,gun2,gun3,gun4;
		public GameObject boxparent;
	
		private RaycastHit hit ;      
	/// <summary>
	/// Start clears this and the refill tap sets it; nothing else here changes it.
	/// </summary>
	public static bool refillChecker;
		public GameObject loading;
		void Start ()
		{
		refillChecker = false;
		// Time.timeScale is global and survives scene loads, so a restart from a dialog that
		// zeroed it would otherwise begin frozen.
		Time.timeScale=1;
				// This replaces any Inspector value; Find returns null when the path is absent,
				// which is why ShowAdd checks it.
				btn_Paused = GameObject.Find ("controllers/pause");
				
		}
	
		void Update ()
		{
    		restartcar = false;
			// The ray is built every frame but is only cast on the frame the left button goes
			// down.
			Ray ray = Cam.ScreenPointToRay (Input.mousePosition);
				if (Input.GetMouseButtonDown (0)) {        
					if (Physics.Raycast (ray, out hit)) {
						// The branches below are separate ifs keyed on the hit object's name; a
						// collider with any other name does nothing.
						if (hit.collider.gameObject.name == "Button_refill") {
							// Dia_refill sets timeScale to 0 and gamepaused even when hiding, so the
							// resume must come after it.
							Dia_refill (false);
					       HealthBar.gamepaused=false;
							Time.timeScale = 1;
						    refillChecker = true;
							print("refill");
					// FindWithTag returns null when no object carries the tag, so barstop is
					// cleared only when a "chunks" object exists.
					if(GameObject.FindWithTag("chunks")){
					   playerhealth.barstop = false;
					}		
							TimeController.isGamePaused = false;
						}
						if (hit.collider.gameObject.name == "Button_resume") {
							
						// Both dialogs are hidden whichever one was open, and each of them zeroes
						// timeScale, so the restore to 1 has to follow them.
						transform.GetComponent<TimeController>().enabled=true;
							tankIns(false);
							Dia_Paused (false);
					if(GameObject.FindWithTag("chunks")){
					   playerhealth.barstop = false;
					}
							TimeController.isGamePaused = false;
							Time.timeScale = 1;
						 	AudioListener.volume = 1;
						}
			            if (hit.collider.gameObject.name == "Button_restart") {
							 AudioListener.volume = 1;
							playerControll.gunCanSelectable = false ;
							// Volume is reset before every scene load because the dialogs set
							// AudioListener.volume, which is global, to 0.
							Application.LoadLevel (Application.loadedLevel);	
			    		}
			            if (hit.collider.gameObject.name == "Button_main") {
							 AudioListener.volume = 1;
							playerControll.gunCanSelectable = false ;
							Application.LoadLevel (0);	
							
			            }
			            if (hit.collider.gameObject.name == "Button_next") {
							 AudioListener.volume = 1;
							playerControll.gunCanSelectable = false ;
							Application.LoadLevel (Application.loadedLevel + 1);	
			            }
			            if (hit.collider.gameObject.name == "Button_Exit") {
							AudioListener.volume = 1;
			                // timeScale is raised before Delay starts, because WaitForSeconds
			                // counts scaled time and would never finish at 0.
			                Time.timeScale = 1;
			                 print("ssssssssss");
						Dia_exit.SetActive(false);
						StartCoroutine("Delay");
			            }
			            if (hit.collider.gameObject.name == "play") {
							AudioListener.volume = 1;
				            MD.SetActive(false);
							GameObject.Find("Paused").GetComponent<BoxCollider>().enabled=true;
							  GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled=true;
							  fighter.GetComponent<RadarSystem>().enabled=true;
				            racepad.SetActive(true);
			    			// Scenes 3, 8 and 13 get the punch button; the scenes in the next
			    			// check get the sniper button instead.
			    			if(Application.loadedLevel==3 || Application.loadedLevel==8 || Application.loadedLevel==13 ){					
								btn_Punch.SetActive(true);
			    			}
						if( Application.loadedLevel==6  || Application.loadedLevel==7 || Application.loadedLevel==11 || Application.loadedLevel==16 || Application.loadedLevel==12 || Application.loadedLevel==17){					
							btn_Sniper.SetActive(true);
						}
			            }
			            if (hit.collider.gameObject.name == "home") {
							AudioListener.volume = 1;
							playerControll.gunCanSelectable = false ;
							Application.LoadLevel (0);
						}
			        }
				}
				
		}
	public void ShowAdd() {
		
		AdMob.showInterstitial();
	
		if (btn_Paused) {
			btn_Paused.SetActive(false);
		}
	}
		public void Dia_Success ()  
		{
		AudioListener.volume = 0;
		// In scenes 5, 10 and 15 the player and character button are hidden outright as well.
		if (Application.loadedLevel == 5 || Application.loadedLevel == 10 || Application.loadedLevel == 15) {
			player.SetActive(false);
			btn_Character.SetActive(false);
		}
				TimeController.isGamePaused = true;
				// GetInt returns 0 for a missing key, so the first win stores 100; an existing
				// balance of 250 becomes 350.
				PlayerPrefs.SetInt ("myCash", PlayerPrefs.GetInt ("myCash") + 100); 
				success.SetActive (true);	
				allBG.SetActive (true);	
				DisableVehControls (false);
				ShowAdd ();
			// LevelOpen holds the scene index minus one and only ever rises: finishing scene 6
			// stores 5, and replaying scene 4 later leaves 5 in place.
			if(PlayerPrefs.GetInt("LevelOpen") < (Application.loadedLevel)-1){
				PlayerPrefs.SetInt("LevelOpen",(Application.loadedLevel)-1) ;
			}
						print("LevelOpen..... = " + PlayerPrefs.GetInt("LevelOpen"));
		}
		public void Dia_Failed ()  
		{
		AudioListener.volume =0;
				TimeController.isGamePaused = true;
				failed.SetActive (true);	
				allBG.SetActive (true);	
				DisableVehControls (false);
				ShowAdd ();
				
		}
		
		/// <summary>
		/// show = true shows the pause dialog and hides the controls; false does the reverse. Both
		/// paths stop time and mute audio.
		/// </summary>
		public void Dia_Paused (bool show)  
		{
		AudioListener.volume =0;
			HealthBar.gamepaused=true;
			Time.timeScale = 0;
			

			paused.SetActive (show);	
			allBG.SetActive (show);	
			DisableVehControls (!show);
		}
    public void Dia_refill(bool show)
    {
		// Same pattern as Dia_Paused, but the volume is left unchanged.
		HealthBar.gamepaused=true;
		Time.timeScale = 0;

        refill.SetActive(show);
        allBG.SetActive(show);
        DisableVehControls(!show);
    }
    public void tankIns(bool show)
    {
		HealthBar.gamepaused=true;
		Time.timeScale = 0;

        tank_ins.SetActive(show);
        allBG.SetActive(show);
        DisableVehControls(!show);
    }

		public void Dia_GameOver ()
		{
		AudioListener.volume =0;
				// The end-of-level dialogs leave Time.timeScale alone and signal the pause only
				// through TimeController.isGamePaused.
				TimeController.isGamePaused = true;
				gameover.SetActive (true);	
				allBG.SetActive (true);	
				DisableVehControls (false);
				ShowAdd ();
				
		}
		
		public void Dia_TimesUp ()
		{
		AudioListener.volume =0;
				TimeController.isGamePaused = true;
				timesup.SetActive (true);	
				allBG.SetActive (true);	
				DisableVehControls (false);
				ShowAdd ();
				
		}
		
		/// <summary>
		/// show = true restores controls and false hides them. Which controls change depends on the
		/// scene index and TimeController's car, sniper and heli flags. The kick control is always
		/// hidden.
		/// </summary>
		public void DisableVehControls (bool show)
		{

	// Scene indices fall into three groups, each with its own control set. For example, in scene 9
	// on foot without the sniper, the radar and racepad toggle, and the sniper button toggles only
	// if a gun is selected.
	if (Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 8 || Application.loadedLevel == 13 
			|| Application.loadedLevel == 9 || Application.loadedLevel == 14) {
				if (!TimeController.isCar) {
					if (!TimeController.isSniper) {
						fighter.GetComponent<RadarSystem>().enabled=show;
						racepad.SetActive (show);
						if (Application.loadedLevel == 3 || Application.loadedLevel == 8 || Application.loadedLevel == 13) {
							btn_Punch.SetActive (show);
						} else {
							if (TimeController.gunIsSelected) {
								btn_Sniper.SetActive (show);
							}
						}
					} else if (TimeController.isSniper) {
						player.SetActive (show);
						btn_Character.SetActive (show);
					}
				} else if (TimeController.isCar) {
				// In car mode this needs carPicker.selectedCar to be set, because it reads a
				// component from it.
				carPicker.selectedCar.GetComponent<RadarSystem>().enabled=show;
					btn_Car.SetActive (show);
					carcontroll.SetActive(show);
		}
		}else if (Application.loadedLevel == 5 || Application.loadedLevel == 10 || Application.loadedLevel == 15) {
				if (TimeController.isCar) {
				carPicker.selectedCar.GetComponent<RadarSystem>().enabled=show;
					btn_Car.SetActive (show);
				carcontroll.SetActive(show);
				}else if (!TimeController.isCar) {
					if (!TimeController.isHeli) {
						if (!TimeController.isSniper) {
							fighter.GetComponent<RadarSystem>().enabled=show;
							racepad.SetActive (show);
						} else if (TimeController.isSniper) {
							player.SetActive (show);
							btn_Character.SetActive (show);
						}
					} else if (TimeController.isHeli) {
						heliJoy1.SetActive (show);
						heliJoy2.SetActive (show);
					}
				}
			} else if (Application.loadedLevel == 6 || Application.loadedLevel == 7 || Application.loadedLevel == 11 || Application.loadedLevel == 16 || Application.loadedLevel == 12 || Application.loadedLevel == 17) {
				if (!TimeController.isCar) {
					if (!TimeController.isSniper) {
						fighter.GetComponent<RadarSystem>().enabled=show;
						racepad.SetActive (show);
						btn_Sniper.SetActive (show);
					} else if (TimeController.isSniper) {
						player.SetActive (show);
						btn_Character.SetActive (show);
					}
				} else if (TimeController.isCar) {
				carPicker.selectedCar.GetComponent<RadarSystem>().enabled = show;
					btn_Car.SetActive (show);
				carcontroll.SetActive(show);
				}
			}
		// This tail runs for every scene index, including ones that match none of the groups
		// above.
		gearpad.SetActive (show);
		kick.SetActive (false);
		gun1.SetActive (show);
		gun2.SetActive (show);
		gun3.SetActive (show);
		gun4.SetActive (show);
		// barstop is set to true whether controls are shown or hidden; only the refill and resume
		// taps in Update clear it.
		playerhealth.barstop = true;
		boxparent.SetActive (show);
		}
		/// <summary>
		/// Same effect as tapping Button_main in Update.
		/// </summary>
		public void Btn_Main ()
		{
			AudioListener.volume = 1;
			playerControll.gunCanSelectable = false ;
			Application.LoadLevel (0);
		}
		
		public void Btn_Restart ()
		{
			// The flag is set before the reload; Update in each loaded instance clears it.
			restartcar=true;
				AudioListener.volume = 1;
				playerControll.gunCanSelectable = false ;
				Application.LoadLevel (Application.loadedLevel);
				loading.SetActive (true);
		}
		
		public void Btn_Next ()
		{
				AudioListener.volume = 1;
				playerControll.gunCanSelectable = false ;
				// Unlike the Button_next tap, which loads the scene after the current one, this
				// always loads scene 2.
				Application.LoadLevel (2);
				print ("Application");
		}
		public void Btn_Resume ()
				{
					// Unlike the Button_resume tap, this leaves TimeController disabled, leaves
					// tank_ins as it is and doesn't touch playerhealth.barstop.
					Dia_Paused (false);
					TimeController.isGamePaused = false;
					Time.timeScale = 1;
					AudioListener.volume = 1;
				}
		
		/// <summary>
		/// Waits one scaled second, then turns the colliders of the three gun buttons back on.
		/// </summary>
		IEnumerator Delay() {
            yield return new WaitForSeconds(1);
           btn_gun1.GetComponent<BoxCollider>().enabled =true;
		 btn_gun2.GetComponent<BoxCollider>().enabled =true;
		  btn_gun3.GetComponent<BoxCollider>().enabled =true;
			}
}
