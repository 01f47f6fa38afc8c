/*
 * Tracks bullets, kills and health failure for a level and ends it through GameDialogs. Start
 * resets the static flags and counters, since statics outlive a scene load, and sets
 * CharterScript.speed for build indexes 3 and 4. Each Update refreshes the bullet and kill text
 * and starts lvlfailed or lvlcomplete once; both show a dialog and set Time.timeScale to 0.
 */
using UnityEngine;
using System.Collections;

public class playerhealth : MonoBehaviour {
	public static float timehealth;
	public static int Enemycounter;
	public static bool check;
    public static bool barstop;
	public GameObject greenbar;
	public TextMesh tm_enemy;
    public TextMesh bulletfinish;
	public GameObject bloodscreen;
	public GameObject maincamera;
	public GameObject refilldailog;
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject enemy6;
	public GameObject enemy7;
	public GameObject enemy8;
	public GameObject enemy9;
	public GameObject enemy10;
	public static int bulletcounter;
	public static bool checking;
	public static bool complete;
	public static bool lvl1check= true;
	public static bool mission1Completed = false;
	public TextMesh bullet;
	/// <summary>
	/// Static ammo count shown by Update; zero or below counts as empty.
	/// </summary>
	public static int Magzine;
	public int BulletMagnizine;
	public GameObject dailogrefill;
	public GameObject hummer;
	public GameObject bike;
	public GameObject bike2;
	public GameObject bike1inner;
	public static bool b_bike = false;
	public static bool b_tank = false;
	public static bool tank_ins = false;
	public static bool b_ene5 = false;
	public static bool b_ene6 = false;
	public static bool b_ene7 = false;
	public static bool b_ene8 = false;
	public GameObject tankchunks;
	public GameObject tankfire;
	// Use this for initialization
	void Start () 
	{
	mission1Completed = false;
		b_ene5 = false;
		b_ene6 = false;
		b_ene7 = false;
		b_ene8 = false;
		b_bike = false;
		tank_ins = false;
				b_tank = false;
		complete = false;
		lvl1check = true;
		checking = false;
		// Magzine is static, so each scene load restores it from this instance's inspector value.
		Magzine = BulletMagnizine;
		check =false;
		bulletcounter = 0;
		timehealth = 0;
		Enemycounter = 0;
		barstop = false;
		
		// Clears Hit_Body's per-enemy counts so a reloaded scene starts them at zero.
		Hit_Body.enemycount1 = 0;
		Hit_Body.enemycount2 = 0;
		Hit_Body.enemycount3 = 0;
		Hit_Body.enemycount4 = 0;
		Hit_Body.enemycount5 = 0;
		Hit_Body.enemycount6 = 0;
		Hit_Body.enemycount7 = 0;
		Hit_Body.enemycount8 = 0;
		Hit_Body.enemycount9 = 0;
		Hit_Body.enemycount10 = 0;
		// Build index 3 gets CharterScript.speed 2 and index 4 gets 10; other scenes keep whatever
		// value it already had.
		if(Application.loadedLevel == 3)
		{CharterScript.speed = 2;
		}
		if(Application.loadedLevel == 4)
		{CharterScript.speed = 10;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// checking makes this branch fire once; the display then shows 0.
		if (Magzine <= 0 && !checking) 
		{
			Magzine = 0;
			bullet.text = "0";
			bulletfinish.text = "You have used all the Bullets.";
			StartCoroutine("lvlfailed");
			checking = true;
		}
		bullet.text = Magzine.ToString ();
		print ("bullet "+bulletcounter);
		// Adds CharterScript.timeSpawn once per frame, unscaled by Time.deltaTime, so the total
		// grows with frame count.
		timehealth = timehealth+CharterScript.timeSpawn;
		tm_enemy.text = Enemycounter.ToString();
		// checking makes lvlfailed start once, though HealthBar.barstop stays true.
		if(HealthBar.barstop && !checking)
		{
			StartCoroutine("lvlfailed");
			checking = true;
		}

		// Each build index has its own kill target: 4 for indexes 4 to 7, 9 to 12, 15 and 17; past
		// the target the text is still forced to 4.
		if(Application.loadedLevel == 4)
		{
			if(Enemycounter >= 4)
			{ 
				// complete makes lvlcomplete start once, though the kill count stays at the target.
				if(!complete) StartCoroutine("lvlcomplete");
				complete = true;
				tm_enemy.text = "4";
			}
		}
		if(Application.loadedLevel == 5)
		{
			if(Enemycounter >= 4)
			{ 
				if(!complete) StartCoroutine("lvlcomplete");
				complete = true;
				tm_enemy.text = "4";
			}
		}
		if(Application.loadedLevel == 6)
		{
			if(Enemycounter >= 4)
			{ 
				if(!complete) StartCoroutine("lvlcomplete");
				complete = true;
				tm_enemy.text = "4";
			}
		}
		if(Application.loadedLevel == 7)
		{
			if(Enemycounter >= 4)
			{ 
				if(!complete) StartCoroutine("lvlcomplete");
				complete = true;
				tm_enemy.text = "4";
			}
		}
if(Application.loadedLevel == 9)
		{
			if(Enemycounter >= 4)
			{ 
				if(!complete) StartCoroutine("lvlcomplete");
				complete = true;
				tm_enemy.text = "4";
			}
		}
		if(Application.loadedLevel == 10)
		{
			if(Enemycounter >= 4)
			{ 
				if(!complete) StartCoroutine("lvlcomplete");
				complete = true;
				tm_enemy.text = "4";
			}
		}
		if(Application.loadedLevel == 11)
		{
			if(Enemycounter >= 4)
			{ 
				if(!complete) StartCoroutine("lvlcomplete");
				complete = true;
				tm_enemy.text = "4";
			}
		}
		if(Application.loadedLevel == 12)
		{
			if(Enemycounter >= 4)
			{ 
				if(!complete) StartCoroutine("lvlcomplete");
				complete = true;
				tm_enemy.text = "4";
			}
		}
		// Index 14 activates bike at 4 kills and completes at 7; index 16 below follows the same
		// rule.
		if(Application.loadedLevel == 14)
		{
			if(Enemycounter >= 4)
			{
				bike.SetActive(true);
			}
			if(Enemycounter >= 7)
			{ 
				if(!complete) StartCoroutine("lvlcomplete");
				complete = true;
				tm_enemy.text = "7";
			}
		}
		if(Application.loadedLevel == 15)
		{
			if(Enemycounter >= 4)
			{ 
				if(!complete) StartCoroutine("lvlcomplete");
				complete = true;
				tm_enemy.text = "4";
			}
		}
		if(Application.loadedLevel == 16)
		{
			if(Enemycounter >= 4)
			{
				bike.SetActive(true);
			}
			if(Enemycounter >= 7)
			{ 
				if(!complete) StartCoroutine("lvlcomplete");
				complete = true;
				tm_enemy.text = "7";
			}
		}
		if(Application.loadedLevel == 17)
		{
			if(Enemycounter >= 4)
			{ 
				if(!complete) StartCoroutine("lvlcomplete");
				complete = true;
				tm_enemy.text = "4";
			}
		}
		
	}

	/// <summary>
	/// Hides bloodscreen at once, then shows the failure dialog and freezes time; it sets this
	/// class's static barstop, not HealthBar.barstop.
	/// </summary>
	IEnumerator lvlfailed()
	{
		bloodscreen.SetActive (false);
		// WaitForSeconds runs on scaled time, so it must finish before timeScale is set to 0 on
		// the next line.
		yield return new WaitForSeconds (0.2f);
		maincamera.GetComponent<GameDialogs>().Dia_Failed();
		Time.timeScale = 0;
		barstop = true;
	}
	
	IEnumerator lvlcomplete()
	{
		// Waits 2 scaled seconds, then hides the refill dialog, bullet text and bloodscreen before
		// success.
		yield return new WaitForSeconds (2f);
		dailogrefill.SetActive (false);
		bullet.gameObject.SetActive (false);
		bloodscreen.SetActive (false);
		print ("complete");
		maincamera.GetComponent<GameDialogs>().Dia_Success();
		Time.timeScale = 0;
		barstop = true;
	}

	/// <summary>
	/// Hides the bullet text, clears GameDialogs.refillChecker, opens the refill dialog and pauses
	/// time.
	/// </summary>
	IEnumerator bulletFinish()
    {
		yield return new WaitForSeconds(0.2f);
		bullet.gameObject.SetActive(false);
		GameDialogs.refillChecker = false;
		maincamera.GetComponent<GameDialogs>().Dia_refill(true);
		Time.timeScale = 0;
    }
	
	IEnumerator bikestart()
	{
		yield return new WaitForSeconds(1f);
		bike1inner.SetActive(false);
		bike2.SetActive (true);
	}
	
	/// <summary>
	/// Shows the tank dialog through GameDialogs after 2 scaled seconds, then pauses with timeScale
	/// 0.
	/// </summary>
	IEnumerator tankIns()
	{
		yield return new WaitForSeconds(2f);
		maincamera.GetComponent<GameDialogs>().tankIns(true);
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// Like tankIns but after 0.1 seconds, and it first disables the camera's TimeController before
	/// the dialog and pause.
	/// </summary>
	IEnumerator tankins2()
	{
		yield return new WaitForSeconds(0.1f);
		maincamera.GetComponent<TimeController> ().enabled = false;
		maincamera.GetComponent<GameDialogs>().tankIns(true);
		Time.timeScale = 0;
	}
}
