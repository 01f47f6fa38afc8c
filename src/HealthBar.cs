/*
 * Shrinks a health bar while any object tagged chunks exists, flashing a blood overlay, and hides
 * the bar once its width drops below zero. Start resets the static flags, which other scripts can
 * read, and restores the full width. Each frame Update checks for chunks. If they are present, it
 * narrows the bar on levels 3 to 18 and starts the flashing coroutine once, guarded by
 * bloodchecker. If none are present, it hides the overlay, stops the coroutine and clears
 * bloodchecker, so the next appearance of chunks starts the flashing again.
 */
using UnityEngine;
using System.Collections;

public class HealthBar : MonoBehaviour {
    public GameObject btnhealth;
    public static bool healthButtonReady;
    public GameObject bloodscreen;
    public static bool bloodchecker;
    public static bool barstop = false;
    public static bool gamepaused;
    public static bool onblood;
    public GameObject player1, player2, player3, player4;
    // Use this for initialization
    void Start () {
       
        gamepaused = false;
        charterstop.lifeBarChecker = false;
        onblood = false;
        barstop = false;
        bloodchecker = false;
        healthButtonReady = false;
        // Full width is 0.73191. At 0.003 per frame it first goes below zero on about the 244th
        // frame with chunks present (0.73191 - 244 × 0.003 = -0.00009).
        this.transform.localScale = new Vector3(0.731910f, 1.000000f, 0.005145343f);
        CharterScript.lifeBarChecker = false;
        charterscript5.lifeBarChecker = false;

	}
    void Update()
    {
      
        // FindWithTag returns null when no active object has the tag, so this test is true only
        // while at least one chunks object is active.
        if (GameObject.FindWithTag("chunks"))
        {
            print("Fire On");
        }
        else { 
            print("Fire Off");
        }
        if (charterstop.lifeBarChecker)
        {
            StartCoroutine("attack");

        }
        print("Player Life  " + gunparticles.playerlife);
        if (GameObject.FindWithTag("chunks"))
        {
            // Each listed level from 3 to 18 applies the same 0.003 step. On any other level the
            // width stays put even while chunks are present.
            if (Application.loadedLevel == 3)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 4)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 5)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 6)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 7)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 8)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 9)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 10)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 11)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 12)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 13)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 14)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 15)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 16)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 17)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }
            if (Application.loadedLevel == 18)
            {
                this.transform.localScale += new Vector3(-0.003f, 0, 0);
            }

            // bloodchecker keeps the coroutine from being started again every frame. It is cleared
            // only in the else branch, when chunks disappear.
            if (!bloodchecker)
            {
                StartCoroutine("c_bloodscreen");
                bloodchecker = true;
            }
            // This stays true after chunks vanish; only Start sets it back to false.
            healthButtonReady = true;



            // A strict less-than test, so a width of exactly zero does not end the bar.
            // Deactivating the object also stops its Update and its running coroutines.
            if (this.transform.localScale.x < 0.000000f)
            {
                barstop = true;
                gameObject.SetActive(false);

                print("ok");

            }
        }
        else
        {
            bloodscreen.SetActive(false);
            StopCoroutine("c_bloodscreen");
            bloodchecker = false;

        }

    }
    private void healthbtn()
    {
        print("btnpress");
        if (onblood)
        {
            // Puts the bar back to the same full width Start uses, but only while onblood is set.
            this.transform.localScale = new Vector3(0.731910f, 1.000000f, 0.005145343f);
            btnhealth.SetActive(false);
        }

    }
    IEnumerator c_bloodscreen()
    {
        // Runs 151 on/off cycles (x from 0 to 150) of 0.4 seconds each, about 60 seconds in all,
        // and ends with the overlay off.
        int x = 0;
        while (x <= 150)
        {
            bloodscreen.SetActive(true);
            yield return new WaitForSeconds(0.2f);
            bloodscreen.SetActive(false);
            yield return new WaitForSeconds(0.2f);
            print("blood screen");
            x++;
        }
    }
    IEnumerator attack() {
        yield return new WaitForSeconds(0.4f); 
    }
}
