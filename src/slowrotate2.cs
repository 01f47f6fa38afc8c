using UnityEngine;

public class slowrotate2 : MonoBehaviour {
    public float rotateSpeed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Scaled by deltaTime, so rotateSpeed is in degrees per second around Y.
        transform.Rotate(new Vector3(0, rotateSpeed * Time.deltaTime,0));
	}
}
