/*
 * Handles the player on foot: what happens when its CharacterController touches tagged objects,
 * and the gun animation that follows a shop choice. OnControllerColliderHit hands control to the
 * car, sniper or helicopter by toggling UI, cameras and components, opens doors, or opens the gun
 * shop. At the shop the player is frozen, and canGunSelectable sets gunCanSelectable after one
 * second so the shop is not reopened. Update then waits for TimeController.gunSelected to match
 * the level (1 on level 4, 2 on level 9, 3 on level 14). It clears the value and runs the matching
 * animateGun coroutine, which after five seconds hides the gun model and gives movement back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class playerControll : MonoBehaviour {
    public GameObject car, carCharacter, collissionDetecter, carControlls;
    public GameObject gas, back, left, right, handBrake,carCamera;
    public GameObject joyStick,playerDes,playerDes2,sniper;
    public GameObject leftDoor, rightDoor,playerHearts;
    public GameObject btn_Sniper,carDes2,btn_character,carArrow;
    public GameObject[] sniperUI =new GameObject[0];
    public GameObject characterUI;
    public GameObject heliJoy1,heliJoy2;
    public GameObject gun1,gun2,gun3;
    public GameObject btn_gun1, btn_gun2, btn_gun3,gunDetails;
    public GameObject playerIndi,playerIndi2;
    /// <summary>
    /// Set one second after reaching the gun shop, it blocks reopening the shop; Start clears it
    /// for each level.
    /// </summary>
    public static bool gunCanSelectable;
    // Use this for initialization
    public static bool pauseHandler = true;
	void Start () 
    {
        // Statics outlive a scene load, so they are reset here; gunSelected 0 means no pending gun
        // animation.
        pauseHandler = true;
        gunCanSelectable = false;
        TimeController.gunSelected = 0;
    }

    // Update is called once per frame
    void Update()
    {

        // A gun value acts only on its own level; on any other level it stays set and nothing
        // runs. Resetting gunSelected to 0 in the same frame keeps the coroutine from starting
        // again on the next frame.
        if (TimeController.gunSelected == 1 && ((Application.loadedLevel == 4))) {
            TimeController.gunSelected = 0;
            StartCoroutine("animateGun1");
            
        } else if (TimeController.gunSelected == 2 && ((Application.loadedLevel == 9))) {
            TimeController.gunSelected = 0;
            StartCoroutine("animateGun2");
        } 
        else if (TimeController.gunSelected == 3 && ((Application.loadedLevel == 14))) {
            StartCoroutine("animateGun3");
            TimeController.gunSelected = 0;
        } 
    }
    IEnumerator animateGun1() {
        // iTween scales the gun toward half size. The fixed 5-second wait, not the end of the
        // tween, decides when control returns.
        iTween.ScaleTo(gun1, iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0.5f), "speed", 0.1f,"islocal",true));
        yield return new WaitForSeconds(5f);

        gun1.SetActive(false);
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
        // Turns back on what the gun-shop branch disabled: CharacterController, RadarSystem and
        // joystick. It also shows the sniper button and indicator, then sets gunIsSelected.
        GetComponent<CharacterController>().enabled = true;
        gameObject.GetComponent<RadarSystem>().enabled = true;
        joyStick.SetActive(true);
        btn_Sniper.SetActive(true);
        playerIndi.SetActive(true);
        TimeController.gunIsSelected = true;
    }
    IEnumerator animateGun2()
    {
        // gun2 uses a target scale of 550 and speed 4, unlike the 0.5 and 0.8 targets with speed
        // 0.1 used for the other two guns.
        iTween.ScaleTo(gun2, iTween.Hash("scale", new Vector3(550f, 550f, 550f), "speed", 4f,"islocal",true));
        yield return new WaitForSeconds(5f);

        gun2.SetActive(false);
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
        GetComponent<CharacterController>().enabled = true;
        gameObject.GetComponent<RadarSystem>().enabled = true;
        joyStick.SetActive(true);
        playerIndi.SetActive(true);
        btn_Sniper.SetActive(true);
        TimeController.gunIsSelected = true;
    }
    IEnumerator animateGun3()
    {
        iTween.ScaleTo(gun3, iTween.Hash("scale", new Vector3(0.8f, 0.8f, 0.8f), "speed", 0.1f,"islocal",true));
        yield return new WaitForSeconds(5f);

        gun3.SetActive(false);
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
        GetComponent<CharacterController>().enabled = true;
        gameObject.GetComponent<RadarSystem>().enabled = true;
        joyStick.SetActive(true);
        playerIndi.SetActive(true);
        // Only the third gun also turns on playerIndi2.
        playerIndi2.SetActive(true);
        btn_Sniper.SetActive(true);
        TimeController.gunIsSelected = true;
    }
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Touching collissionDetecter swaps the player for the car. The on-foot object and
        // joystick are hidden, and the car's Rigidbody stops being kinematic so physics can move
        // it. The car camera, controls and button images then replace the main camera.
        if (hit.collider.gameObject == collissionDetecter)
        {
            print("printed...........");
            // On these eight levels the sniper and character buttons are also hidden while
            // driving.
            if (Application.loadedLevel==4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 10 || Application.loadedLevel == 11 || Application.loadedLevel == 14 || Application.loadedLevel == 15 || Application.loadedLevel == 16) {
                btn_Sniper.SetActive(false);
                btn_character.SetActive(false);
            }
            carArrow.SetActive(true);
            carCamera.SetActive(true);
            // pauseHandler stays false until Start sets it again on the next scene load.
            pauseHandler = false;
            playerHearts.SetActive(true);
            collissionDetecter.SetActive(false);
            // Deactivating this object also stops its Update and coroutines. Later lines in this
            // branch still run, because they are already executing.
            gameObject.SetActive(false);
            joyStick.SetActive(false);
            carCharacter.SetActive(true);
            TimeController.isCar = true;
            GameObject.FindWithTag("MainCamera").GetComponent<Camera>().enabled = false;
            car.GetComponent<Rigidbody>().isKinematic = false;
            carControlls.SetActive(true);
            gas.GetComponent<Image>().enabled = true;
            back.GetComponent<Image>().enabled = true;
            handBrake.GetComponent<Image>().enabled = true;
            right.GetComponent<Image>().enabled = true;
            left.GetComponent<Image>().enabled = true;
            
        }
        else if (hit.collider.tag == "playerDes") {
            // On levels 5, 6, 10, 11, 15 and 16, a visit before mission1Completed turns the car
            // trigger back on and sets the two target counters to 1 and 2. A visit after
            // completion sets activeEnemies3 instead. On other levels neither branch runs, but the
            // lines below still do.
            if (((Application.loadedLevel == 5) && (!playerhealth.mission1Completed))  || ((Application.loadedLevel == 6) && (!playerhealth.mission1Completed)) || ((Application.loadedLevel == 10) && (!playerhealth.mission1Completed))|| ((Application.loadedLevel == 11) && (!playerhealth.mission1Completed)) || ((Application.loadedLevel == 15) && (!playerhealth.mission1Completed)) || ((Application.loadedLevel == 16) && (!playerhealth.mission1Completed))) {
                
                 
                collissionDetecter.SetActive(true);
                carDes2.SetActive(true);
                targetpod1.targetCounter = 1;
                targetpod.targetCounter = 2;
            } else if (((Application.loadedLevel == 5)&& playerhealth.mission1Completed) || ((Application.loadedLevel == 6) && playerhealth.mission1Completed) || ((Application.loadedLevel == 10) && playerhealth.mission1Completed) || ((Application.loadedLevel == 11) && playerhealth.mission1Completed) || ((Application.loadedLevel == 15) && playerhealth.mission1Completed) || ((Application.loadedLevel == 16) && playerhealth.mission1Completed)) {
                TimeController.activeEnemies3 = true;
            }
            TimeController.activeEnemies2 = true;
            // GameObject.Find matches by name among active objects only.
            GameObject.Find("PlayerDestination2").SetActive(false);
            TimeController.sniperIsOn = true;
            // Indexes 0 to 3 require sniperUI to hold at least four entries. The field starts as
            // an empty array, so it must be filled in the Inspector.
            sniperUI[0].SetActive(true);
            sniperUI[1].SetActive(true);
            sniperUI[2].SetActive(true);
            sniperUI[3].SetActive(true);
            characterUI.SetActive(false);
            print("Sniper Button ....");
            btn_Sniper.SetActive(false);
            btn_character.SetActive(true);
            // The sniper is moved to the player's position before the player is deactivated, so
            // the view takes over from the same spot.
            sniper.transform.position = gameObject.transform.position;
            gameObject.SetActive(false);
            joyStick.SetActive(false);
            
          
            sniper.SetActive(true);
        }
        else if (hit.collider.tag == "shutter") {
            // Hiding the shutter collider stops further contacts from replaying the door
            // animations.
            hit.collider.gameObject.SetActive(false);
            leftDoor.GetComponent<Animation>().Play();
            rightDoor.GetComponent<Animation>().Play();
        }
        else if (hit.collider.tag == "gunShopDes" && !gunCanSelectable) {
            btn_gun1.SetActive(true);
            btn_gun2.SetActive(true);
            btn_gun3.SetActive(true);
            gunDetails.SetActive(true);
            playerDes.SetActive(false);
          
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
            // Movement and radar stay off until an animateGun coroutine turns them back on.
            GetComponent<CharacterController>().enabled = false;
            gameObject.GetComponent<RadarSystem>().enabled = false;
            joyStick.SetActive(false);
            gameObject.GetComponent<Animation>().Stop("run");
            gameObject.GetComponent<Animation>().CrossFade("idle");
            StartCoroutine("canGunSelectable");
            print("player has reached...");
        } else if (hit.collider.tag == "heli") {
            print("it is heli.......");
            // The helicopter parts are looked up by object name, so renaming polySurface342,
            // polySurface785 or heli 1 in the scene breaks this branch.
            GameObject.Find("polySurface342").GetComponent<heliBigFanRotate>().enabled = true;
            GameObject.Find("polySurface785").GetComponent<heliSmallFanRotate>().enabled = true;
            GameObject.Find("heli 1").GetComponent<AudioSource>().enabled = true;
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar6");
            gameObject.SetActive(false);
            // This runs after SetActive(false), which is allowed because components stay reachable
            // on an inactive object.
            gameObject.GetComponent<RadarSystem>().enabled = false;
            GameObject.Find("heli 1").GetComponent<RadarSystem>().enabled = true;
            joyStick.SetActive(false);
            heliJoy1.SetActive(true);
            heliJoy2.SetActive(true);

            TimeController.isHeli = true;
        }
         else if (hit.collider.tag == "indi") 
           {
               print("it is indiCator.......");
               GameObject.Find("PlayerIndicater").SetActive(false);
           }
    }
    IEnumerator canGunSelectable() {
        yield return new WaitForSeconds(1f);
        // WaitForSeconds uses scaled time, so a timeScale of zero holds this flag back until time
        // runs again.
        gunCanSelectable = true;
    }
}
