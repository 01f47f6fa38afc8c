using UnityEngine;

/// <summary>
/// Faces the Player, and the first time each Hit_Body.eneN flag is set it destroys the object
/// tagged tN. The b flags stop a second lookup.
/// </summary>
public class EnemyDestroyer : MonoBehaviour {
	Transform Target;
	 Transform tt;
	 bool b, b2, b3,  b4,  b5;
	// Use this for initialization
	void Start () {
			   Target = GameObject.FindGameObjectWithTag("Player").transform;	
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(Target);
		if (Hit_Body.ene1 == true && b == false) {
						// FindGameObjectWithTag returns null when nothing has the tag, and reading
						// .transform then throws.
						tt = GameObject.FindGameObjectWithTag("t1").transform; 
						Destroy (tt.gameObject, 0.02f);
						b = true;
			
				}

		if (Hit_Body.ene2 == true && b2 == false) {
						tt = GameObject.FindGameObjectWithTag("t2").transform; 
						Destroy (tt.gameObject, 0.02f);
						b2 = true;
			
				}

		if (Hit_Body.ene3 == true && b3 == false) {
						tt = GameObject.FindGameObjectWithTag("t3").transform; 
						Destroy (tt.gameObject, 0.02f);
						b3 = true;
			
				}

		if (Hit_Body.ene4 == true && b4 == false) {
						tt = GameObject.FindGameObjectWithTag("t4").transform; 
						Destroy (tt.gameObject, 0.02f);
						b4 = true;
			
				}

		if (Hit_Body.ene5 == true && b5 == false) {
						tt = GameObject.FindGameObjectWithTag("t5").transform; 
						Destroy (tt.gameObject, 0.02f);
						b5 = true;
			
				}
	}
}
