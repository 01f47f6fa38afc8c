/*
 * Turns this object each frame to face target1, target2 or target3 according to the shared static
 * targetCounter, which Start resets to 1; any other value leaves its facing unchanged.
 */
using UnityEngine;

public class targetpod1 : MonoBehaviour {
	public GameObject target1;
	public GameObject target2;
	public GameObject target3;
public GameObject target4;
public static int targetCounter = 1;
	// Use this for initialization
	void Start () 
	{
targetCounter = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(targetCounter == 1)
		{
			
			transform.LookAt (target1.transform);
				
		}
		else if(targetCounter == 2)
		{
			
			transform.LookAt (target2.transform);
				
		}
		else if(targetCounter == 3)
		{
			transform.LookAt (target3.transform);
		}
	}
}
