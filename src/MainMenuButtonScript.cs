using UnityEngine;
using System.Collections;

public class MainMenuButtonScript : MonoBehaviour {

    RaycastHit hit;
    public AudioClip buttonClick;
    public GameObject playButton;
    public GameObject moreButton;
    public GameObject exitButton;
    public AudioSource aSource;
    private AndroidJavaClass exitClass;
    private AndroidJavaObject exitClassObject;
    private Camera cam;

	
	// Use this for initialization
	void Start () {
        cam = GetComponent<Camera>();
        
        // WaitForSeconds runs on scaled time, so a timeScale of 0 left by an earlier scene would
        // stop the button coroutines from ever finishing.
        Time.timeScale = 1;
        // Loading all ad networks
        AdNetworkID_Android.LoadAdNetworks();
        HeyzapAds.start(AdNetworkID_Android.HEYZAP_PUBLISHER_ID, 0);
        HZInterstitialAd.fetch("default");
        HZInterstitialAd.show("default");
        if (Application.platform == RuntimePlatform.Android)
        {
            // Load the Exit dialog plugin
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            // exitClassObject is only set on Android, which is why the Escape handler checks the
            // platform before using it.
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
	}
	
	// Update is called once per frame
	void Update () {
         if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                // Show the ad
                AdMob.showInterstitial();
                // Show the Exit dialog plugin
                exitClassObject.Call("ShowExitDialog");
            }
        }
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonDown(0))
        {
            // If the Raycast has hit something...
            if (Physics.Raycast(ray, out hit))
            {
                // The click sound plays for any collider hit, not just the three buttons.
                aSource.PlayOneShot(buttonClick);
                
                // Check if the hit object is your button
                if (hit.collider.gameObject == playButton)
                {
                    // Change the color of the button, The color will then change back, via the coroutine
                    playButton.GetComponent<SpriteRenderer>().color = Color.gray;
                    StartCoroutine(ChangeButtonState(playButton));
                    // Wait for 0.5 seconds to play the level, else everything is crunched.
                    StartCoroutine(PlayDelay());
                }
                // A raycast hits a single object, so at most one of these branches runs.
                if (hit.collider.gameObject == moreButton)
                {
                    moreButton.GetComponent<SpriteRenderer>().color = Color.gray;
                    StartCoroutine(ChangeButtonState(moreButton));
                    AdNetwork.moreAppsLink();
                }
                if (hit.collider.gameObject == exitButton)
                {
                    exitButton.GetComponent<SpriteRenderer>().color = Color.gray;
                    StartCoroutine(ChangeButtonState(exitButton));
                    AdNetwork.SendFeedbackMail();
                }
            }
        }

	}

    IEnumerator PlayDelay()
    {
        yield return new WaitForSeconds(0.5f);
        // This loads the scene two build indices after the current one, e.g. from a menu at index
        // 0 it loads index 2.
        Application.LoadLevel(Application.loadedLevel + 2);
    }

    IEnumerator ChangeButtonState(GameObject button)
    {
        // At 0.2 s this runs before the 0.5 s level load, so the play button turns white again
        // before the scene changes.
        yield return new WaitForSeconds(0.2f);
            button.GetComponent<SpriteRenderer>().color = Color.white;
    }

}
