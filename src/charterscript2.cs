using UnityEngine;

/// <summary>
/// Route script of pedestrians, enemies and traffic cars: walks back and forth along the children
/// of pathsGiven, facing the next one. tag is the 1-based number of a traffic car in traficCars.
/// </summary>
public class charterscript2 : MonoBehaviour
{
		public int tag;
		public float speed;
		public GameObject pathsGiven;
		GameObject[] Targets;
		bool isComplete;
		int counter;

		void Start ()
		{
				Targets = new GameObject[pathsGiven.transform.childCount];
				for (int i = 0; i<pathsGiven.transform.childCount; i++)
				{
						Targets [i] = pathsGiven.transform.GetChild (i).gameObject;
				}
				counter = 0;
		}

		void Update ()
		{
				transform.position = Vector3.MoveTowards (transform.position, Targets [counter].transform.position, speed * Time.deltaTime);
				Vector3 v = new Vector3 (Targets [counter].transform.position.x, this.transform.position.y, Targets [counter].transform.position.z);
				this.transform.LookAt (v);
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
		}
}
