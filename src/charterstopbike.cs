/*
 * Moves an object back and forth along the child waypoints of pathsGiven, and on the first frame a
 * forward raycast of up to 3 units hits a collider tagged enemystop it disables this component,
 * leaving the object where it is.
 */
using UnityEngine;

public class charterstopbike : MonoBehaviour
{


		public float speed;
		GameObject playerCar;
		RaycastHit hit;
		Ray ray ;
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
								



								// Only this component is disabled; lifeBarChecker is not touched
								// here, so it keeps its last value.
								gameObject.GetComponent<charterstopbike> ().enabled = false;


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
			
			
			
			
						// Uses the waypoint's x and z with this object's y so LookAt only turns
						// horizontally.
						Vector3 v = new Vector3 (Targets [counter].transform.position.x, this.transform.position.y, Targets [counter].transform.position.z);
						this.transform.LookAt (v);
			
			
						// With three waypoints counter goes 0,1,2, sets isComplete at the last,
						// steps back 1,0, clears it there, and repeats.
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
