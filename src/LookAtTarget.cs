using UnityEngine;

/// <summary>
/// Turns the object to face target every frame.
/// </summary>
public class LookAtTarget : MonoBehaviour {
	public Transform target;

	void Update () {
		transform.LookAt (target);
	}
}
