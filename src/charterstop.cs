/*
 * Walks an object back and forth along the child waypoints of pathsGiven until a forward raycast
 * of up to 3 units meets a collider tagged enemystop, then switches it to attacking.
 * lifeBarChecker is static, so every instance reads and writes one flag.
 */
using UnityEngine;

public class charterstop : MonoBehaviour
{


		public float speed;
		GameObject playerCar;
		RaycastHit hit;
		Ray ray ;
		public GameObject hammer;
		public GameObject[] Targets;
		public GameObject pathsGiven;
		bool isComplete;
		int counter;
		Vector3 frontoffSets;
		public static bool lifeBarChecker = false;
		bool isCollideWithPoliceCar = false;
		GameObject temp;
		static float timeSpawn;
		
		
		void Start ()
		{
	lifeBarChecker = false;

				lifeBarChecker = false;
				timeSpawn = 0;
				// Waypoint order follows child order under pathsGiven; with no children Targets is
				// empty and Move's Targets[counter] throws.
				Targets = new GameObject[pathsGiven.transform.childCount];

				for (int i = 0; i<pathsGiven.transform.childCount; i++)
				{
						Targets [i] = pathsGiven.transform.GetChild (i).gameObject;
				}
				counter = 0;
		}
		
		void Update ()
		{


				Vector3 fwd = transform.TransformDirection (Vector3.forward);
				Debug.DrawRay (transform.position + frontoffSets, fwd, Color.red);
		
		
				if (Physics.Raycast (transform.position + frontoffSets, fwd, out hit, 3)) {
						if (hit.collider.tag == "enemystop") {
								

								// In the scene at build index 150 the object deactivates and
								// enables the hammer's charterstop instead of attacking.
								if(Application.loadedLevel == 150)
								{
								gameObject.SetActive(false);
								hammer.GetComponent<charterstop>().enabled = true;
								}
								else
								{
								gameObject.GetComponent<LookAtTarget> ().enabled = true;
								transform.GetComponent<Animation> ().CrossFade ("attack");
								gameObject.GetComponent<gunparticles> ().enabled = true;
								gameObject.GetComponent<AudioSource> ().enabled = true;
								lifeBarChecker = true;
								// Disabling this component stops Update, so raycasting and
								// movement end after the switch.
								gameObject.GetComponent<charterstop> ().enabled = false;
							}

						} else {
				
				
								Move ();
		lifeBarChecker = false;
						}
			   
				} else {
			
						Move ();
			
				}
		   
		   
		}
		
		public void Move ()
		{
				if (isCollideWithPoliceCar == false) {
			
						transform.position = Vector3.MoveTowards (transform.position, Targets [counter].transform.position, speed * Time.deltaTime);
			
			
			
			
						// Keeps the waypoint's x and z but this object's own y, so LookAt turns
						// without tilting.
						Vector3 v = new Vector3 (Targets [counter].transform.position.x, this.transform.position.y, Targets [counter].transform.position.z);
						this.transform.LookAt (v);
			
			
						// Waypoints are visited back and forth: with three, counter runs 0,1,2,
						// isComplete is set at 2, then it steps back 1,0, where isComplete clears,
						// and climbs again.
						if (Vector3.Distance (Targets [counter].transform.position, this.transform.position) < 0.1f && isComplete == false) {
								if (counter == Targets.Length - 1) {
										isComplete = true;
				
								} else {
					
										counter++;
								}

						} else if (isComplete == true && counter > 0 && Vector3.Distance (Targets [counter].transform.position, this.transform.position) < 0.1f) {
								counter--;
								if (counter == 0) {
										isComplete = false;
				
								}

						}
				} else {
			

			
				}
		}
		void OnCollisionEnter (Collision col)
		{
			

		}
		
}
