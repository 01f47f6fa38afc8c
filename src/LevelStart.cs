using UnityEngine;

public class LevelStart : MonoBehaviour {

    public GameObject StartScreen;
    // Use this for initialization
    void Start () {
        // The start screen is up, so the camera's TimeController and the Paused button's collider
        // are switched off.
        StartScreen.SetActive(true);
        GameObject.FindWithTag("MainCamera").GetComponent<TimeController>().enabled = false;
        GameObject.Find("Paused").GetComponent<BoxCollider>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
