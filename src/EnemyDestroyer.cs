using UnityEngine;

/// <summary>
/// Faces the Player, and the first time each Hit_Body.eneN flag is set it destroys the object
/// tagged tN. The destroyed flags stop a second lookup.
/// </summary>
public class EnemyDestroyer : MonoBehaviour {
	Transform Target;
	 Transform taggedTarget;
	 bool destroyed1, destroyed2, destroyed3,  destroyed4,  destroyed5;
	// Use this for initialization
	void Start () {
			   Target = GameObject.FindGameObjectWithTag("Player").transform;	
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(Target);
		if (Hit_Body.ene1 == true && destroyed1 == false) {
						// FindGameObjectWithTag returns null when nothing has the tag, and reading
						// .transform then throws.
						taggedTarget = GameObject.FindGameObjectWithTag("t1").transform; 
						Destroy (taggedTarget.gameObject, 0.02f);
						destroyed1 = true;
			
				}

		if (Hit_Body.ene2 == true && destroyed2 == false) {
						taggedTarget = GameObject.FindGameObjectWithTag("t2").transform; 
						Destroy (taggedTarget.gameObject, 0.02f);
						destroyed2 = true;
			
				}

		if (Hit_Body.ene3 == true && destroyed3 == false) {
						taggedTarget = GameObject.FindGameObjectWithTag("t3").transform; 
						Destroy (taggedTarget.gameObject, 0.02f);
						destroyed3 = true;
			
				}

		if (Hit_Body.ene4 == true && destroyed4 == false) {
						taggedTarget = GameObject.FindGameObjectWithTag("t4").transform; 
						Destroy (taggedTarget.gameObject, 0.02f);
						destroyed4 = true;
			
				}

		if (Hit_Body.ene5 == true && destroyed5 == false) {
						taggedTarget = GameObject.FindGameObjectWithTag("t5").transform; 
						Destroy (taggedTarget.gameObject, 0.02f);
						destroyed5 = true;
			
				}
	}
}
