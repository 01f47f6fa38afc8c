using UnityEngine;

public class tyrerotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A fixed 9 degrees per frame around X, so wheel spin depends on frame rate.
		transform.Rotate(9, 0, 0);
	}
}
