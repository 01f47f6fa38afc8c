using UnityEngine;

/// <summary>
/// bus is the chosen grenade spot (1 to 4); the selection that sets it is outside these files.
/// </summary>
public class excavatorselectionscript : MonoBehaviour {
	public static int bus;
}
