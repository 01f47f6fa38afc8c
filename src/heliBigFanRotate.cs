using UnityEngine;

public class heliBigFanRotate : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
				// A fixed 25 degrees per frame, so the spin speed depends on frame rate.
				transform.Rotate (0, 25, 0);

		}
}
