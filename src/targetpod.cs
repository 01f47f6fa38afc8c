using UnityEngine;

public class targetpod : MonoBehaviour {
	public GameObject target1;
	public GameObject target2;
	public GameObject target3;
	public GameObject target4;
	/// <summary>
	/// The count is static, so every targetpod shares one value. Start resets it to 1.
	/// </summary>
	public static int targetCounter = 1;
	// Use this for initialization
	void Start () 
	{
	targetCounter = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Only values 1 and 2 aim the object. Any other value leaves its last rotation unchanged.
		if(targetCounter == 1)
		{
			
			transform.LookAt (target1.transform);
				
		}
		else if(targetCounter == 2)
		{
			
			transform.LookAt (target2.transform);
				
		}
	}
}
