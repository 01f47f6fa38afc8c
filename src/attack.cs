/*
 * Releases groups of enemies as the kill count grows. Awake resets the shared counters and the two
 * one-shot flags. Each frame Update checks the level number against playerhealth.Enemycounter.
 * When a threshold is first met, it hides btnCha, and for each enemy in the group it disables
 * charterscript2, enables charterstop and cross-fades to the run animation.
 */
using UnityEngine;

public class attack : MonoBehaviour {
    public GameObject enemy1, enemy2, enemy3, enemy4, enemy5, enemy6, enemy7,enemy8,btnCha;
    public static bool lvl1check = true;
    public static bool lvl2check = true; 
	// Use this for initialization
	void Awake () {
        // Static fields outlive a scene load, so they are reset in Awake, before any Update on
        // this level reads them.
        lvl1check = true;
        lvl2check = true;
        FPSInputController.check = 0;
        playerhealth.Enemycounter = 0;
        playerhealth.bulletcounter = 0;
	
	
	}
	void Start () 
    {
       
	
	}
	
	// Update is called once per frame
    void Update()
    {

        // On these ten levels only the first group, enemy2 to enemy4, is released, once at least
        // one kill has been counted.
        if ((Application.loadedLevel == 4) || (Application.loadedLevel == 5) || (Application.loadedLevel == 6) || (Application.loadedLevel == 7) || (Application.loadedLevel == 9) || (Application.loadedLevel == 10) || (Application.loadedLevel == 11) || (Application.loadedLevel == 12) || (Application.loadedLevel == 15) || (Application.loadedLevel == 17))
        {
            if ((playerhealth.Enemycounter >= 1) && (lvl1check))
            {

                btnCha.SetActive(false);

                enemy2.GetComponent<charterscript2>().enabled = false;
                enemy2.GetComponent<charterstop>().enabled = true;
                enemy2.GetComponent<Animation>().CrossFade("run");
                enemy3.GetComponent<charterscript2>().enabled = false;
                enemy3.GetComponent<charterstop>().enabled = true;
                enemy3.GetComponent<Animation>().CrossFade("run");
                enemy4.GetComponent<charterscript2>().enabled = false;
                enemy4.GetComponent<charterstop>().enabled = true;
                enemy4.GetComponent<Animation>().CrossFade("run");
                // Clearing lvl1check makes this block run once per level load. Without it the
                // components and the cross-fade would be reapplied every frame.
                lvl1check = false;
            }

        }
        // Levels 14 and 16 have two stages. For example, as Enemycounter goes from 0 to 1 the
        // first group runs, and when it reaches 5 enemy6 and enemy7 are released under lvl2check.
        if ((Application.loadedLevel == 14) || (Application.loadedLevel == 16))
        {
            if ((playerhealth.Enemycounter >= 1) && (lvl1check))
            {

                btnCha.SetActive(false);

                enemy2.GetComponent<charterscript2>().enabled = false;
                enemy2.GetComponent<charterstop>().enabled = true;
                enemy2.GetComponent<Animation>().CrossFade("run");
                enemy3.GetComponent<charterscript2>().enabled = false;
                enemy3.GetComponent<charterstop>().enabled = true;
                enemy3.GetComponent<Animation>().CrossFade("run");
                enemy4.GetComponent<charterscript2>().enabled = false;
                enemy4.GetComponent<charterstop>().enabled = true;
                enemy4.GetComponent<Animation>().CrossFade("run");
                lvl1check = false;
            }
            if ((playerhealth.Enemycounter >= 5) && (lvl2check))
            {
                btnCha.SetActive(false);
                print("agya he.............");

                
              
  
                enemy6.GetComponent<charterscript2>().enabled = false;
                enemy6.GetComponent<charterstop>().enabled = true;
                enemy6.GetComponent<Animation>().CrossFade("run");
                enemy7.GetComponent<charterscript2>().enabled = false;
                enemy7.GetComponent<charterstop>().enabled = true;
                enemy7.GetComponent<Animation>().CrossFade("run");
            
                lvl2check = false;
            }

        }

      
    }
}
