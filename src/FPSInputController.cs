using UnityEngine;

public class FPSInputController : MonoBehaviour {
	public static int check;
}
