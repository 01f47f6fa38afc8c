using UnityEngine;

/// <summary>
/// Shared values of the life bars and of playerhealth's timer.
/// </summary>
public class CharterScript : MonoBehaviour {
	public static bool lifeBarChecker;
	public static float speed;
	public static float timeSpawn;
}
