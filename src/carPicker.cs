using UnityEngine;

/// <summary>
/// Sits on a level's drivable car, numbered 1 to 4 by tag; the car in play records itself.
/// </summary>
public class carPicker : MonoBehaviour {
	public int tag;
	public static GameObject selectedCar;
	public static int carTag;

	void Start () {
		selectedCar = gameObject;
		carTag = tag;
	}
}
