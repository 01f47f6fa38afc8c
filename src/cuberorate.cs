/*
 * Keeps cube rotated like this object and shows the remaining grenade count in a TextMesh every
 * frame, while gernade spends one grenade by spawning the gernad prefab above one of four
 * positions.
 */
using UnityEngine;

public class cuberorate : MonoBehaviour {
   public GameObject cube;
	public GameObject clone;
	public GameObject gernad;
	public GameObject gernadepos1;
	public GameObject gernadepos2;
	public GameObject gernadepos3;
	public GameObject gernadepos4;
	int gernade_value;
	public int gernade_Total_value;
	public TextMesh countgernade;
	// Use this for initialization
	
	
	void Start () {

		gernade_value = 0;
	}
	
	// Update is called once per frame
	void Update () {
		cube.transform.rotation = transform.rotation;

		countgernade.text = gernade_Total_value.ToString ();
	}
	void gernade()
	{
 // At zero nothing happens; otherwise the count drops first, and the text shows the new value on
 // the next Update.
 if(gernade_Total_value > 0)
		{
gernade_Total_value--;
print ("gernade");

	 // excavatorselectionscript.bus picks the spawn point, 1 to 4, and the clone appears 5 units
	 // above it with its rotation; any other value spends a grenade without spawning one.
	 if(excavatorselectionscript.bus == 1)
		{
			clone = Instantiate(gernad,new Vector3(gernadepos1.transform.position.x,gernadepos1.transform.position.y+5,gernadepos1.transform.position.z),gernadepos1.transform.rotation)as GameObject;
			}
		if(excavatorselectionscript.bus == 2)
		{
			clone = Instantiate(gernad,new Vector3(gernadepos2.transform.position.x,gernadepos2.transform.position.y+5,gernadepos2.transform.position.z),gernadepos2.transform.rotation)as GameObject;
			}
		if(excavatorselectionscript.bus == 3)
		{
			clone = Instantiate(gernad,new Vector3(gernadepos3.transform.position.x,gernadepos3.transform.position.y+5,gernadepos3.transform.position.z),gernadepos3.transform.rotation)as GameObject;
			}
		if(excavatorselectionscript.bus == 4)
		{
			clone = Instantiate(gernad,new Vector3(gernadepos4.transform.position.x,gernadepos4.transform.position.y+5,gernadepos4.transform.position.z),gernadepos4.transform.rotation)as GameObject;
			}
		}
	}
}
