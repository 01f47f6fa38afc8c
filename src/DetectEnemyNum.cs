using UnityEngine;

/** make sure you have collider & rigidbody component attach to the target object
 * Use raycast to detect certain object hit by the ray
 *  
 * */

public class DetectEnemyNum : MonoBehaviour 
{
	//--- define raycast variables --
	RaycastHit hit;  // stores the object hit by ray

	RaycastHit lefthit;  // stores the object hit by ray
	RaycastHit ritehit;  // stores the object hit by ray
	RaycastHit backhit;  // stores the object hit by ray

	Ray ray; 
	public Vector3 frontoffSets; //ray start from this point
	public Vector3 leftoffSets; //ray start from this point
	public Vector3 riteoffSets; //ray start from this point
	public Vector3 backoffSets; //ray start from this point
	public static bool anicontroller =true;
	
	public static int enemyTag;
	public static int enemyTag2;
	public static bool enemyDetected;
	
	void Start()
	{
		enemyTag=1;
		enemyTag2=1;
		anicontroller=true;
	}
	
	void Update() 
	{
		//	-- create raycast by defining its vector like up,forward,left,right direction 
		Vector3 cast = transform.TransformDirection(Vector3.forward * 1.0f);

		Debug.DrawRay(transform.position+frontoffSets, cast,Color.red);

		// Offsets are added in world axes, not turned with the player; the 1-unit cast matches the
		// drawn ray.
		if (Physics.Raycast(transform.position+frontoffSets, cast, out hit, 1.0f))
		{
			if( hit.collider.tag=="ene1" ||
			   hit.collider.tag=="ene2" ||
			  hit.collider.tag=="ene3" ||
			  hit.collider.tag=="ene4")
			{
				if(Application.loadedLevel==3|| Application.loadedLevel==8 ||  Application.loadedLevel==13)
				{
					enemyTag=hit.collider.GetComponent<PlayerDetector>().tag;

					hit.collider.GetComponent<charterscript2>().enabled=false;
					// Static flag, so the idle crossfade and punch permission fire once; after
					// that only a reset to true, as Start does, repeats them.
					if(anicontroller==true)
					{
						enemyDetector.canPunch=true;
						hit.collider.GetComponent<Animation>().CrossFade("idle");
						anicontroller=false;
					}

				}

			}

			else
			{
				// Any other collider within reach clears health, on each frame it is hit.
				FailureBar.playerHealth=false;

			}

		} 
	}
	
}
