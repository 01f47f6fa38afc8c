using UnityEngine;

public class charterscript5 : MonoBehaviour {
	public static bool lifeBarChecker;
}
