/*
 * Runs a bar that shrinks until the level fails. While the static playerHealth flag is set, Update
 * narrows the bar's X scale each frame. When the width reaches zero, a coroutine opens the failed
 * dialog and then freezes time.
 */
using UnityEngine;
using System.Collections;

public class FailureBar : MonoBehaviour {
    public static bool gamepaused;
    public static bool playerHealth;
    public static bool barstop = false;
    // Use this for initialization
    void Start () {
        playerHealth = false ;
        gamepaused = false;
        charterstop.lifeBarChecker = false;
        barstop = false;
        // At 0.0003 per frame this 0.73191 width lasts about 2440 frames with playerHealth set.
        this.transform.localScale = new Vector3(0.731910f, 1.000000f, 0.005145343f);
        CharterScript.lifeBarChecker = false;
        charterscript5.lifeBarChecker = false;

	}
    void Update() {
        if (playerHealth)
        { 
            this.transform.localScale += new Vector3(-0.0003f, 0, 0);
        }
        // barstop makes the failure start once, though the width stays at zero.
        if (this.transform.localScale.x <= 0 && !barstop) { 
            playerHealth = false;
            barstop = true;
            StartCoroutine("lvlfailed");
        }
    }
    IEnumerator lvlfailed() {
        yield return new WaitForSeconds(0.1f);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
        // The wait above runs on scaled time, so timeScale is set to zero only after it and the
        // dialog call.
        Time.timeScale = 0;
    
    }
}
