using UnityEngine;

/// <summary>
/// Shared flags: punching allowed, police on the way, and the enemies killed by car.
/// </summary>
public class enemyDetector : MonoBehaviour {
	public static bool canPunch;
	public static bool isPoliceActivated;
	public static int enemyCounter;
}
