using UnityEngine;

public class heliSmallFanRotate : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
				// A fixed 30 degrees per frame around X, so the spin speed depends on frame rate.
				transform.Rotate (30, 0, 0);

		}
}
