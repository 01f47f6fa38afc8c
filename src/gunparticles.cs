/*
 * Start runs a coroutine that spawns the chunks prefab at position's transform every 0.5 seconds,
 * and resets the static playerlife flag.
 */
using UnityEngine;
using System.Collections;

public class gunparticles : MonoBehaviour {
	public GameObject chunks;
	public GameObject clone;
	public GameObject position;
	public static bool playerlife;
	// Use this for initialization
	public static bool check = false;
	void Start () {
		StartCoroutine("particleStart");
		playerlife = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator particleStart()
	{
	// i runs 0 to 100 inclusive: 101 spawns, the last about 50.5 seconds in.
	for(int i=0;i<= 100;)
		{
			yield return new WaitForSeconds(0.5f);
			print ("fireeeeeee");
				clone = Instantiate(chunks,position.transform.position,position.transform.rotation)as GameObject;
				i++;

		}



	}
}
