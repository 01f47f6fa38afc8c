using UnityEngine;
using System.Collections;

public class gernatee : MonoBehaviour {
public GameObject chunks;
	public GameObject clone;
	public static bool geernadestart;

public AudioClip blast;
	// Use this for initialization
	public bool chunkstart = false;
	/// <summary>
	/// geernadestart is shared by every grenade; chunkstart is each grenade's own.
	/// </summary>
	void Start () {
	geernadestart = false;
		chunkstart = false;
	}
	
	// Update is called once per frame
	void Update () {
	
// chunkstart guards the coroutine so it starts only once per reset.
if(chunkstart == false)
{
StartCoroutine("chunksstart");
			chunkstart = true;
			geernadestart = true;
			}
	
}

	/// <summary>
	/// The blast happens 1.5 s after start and the object hides 1.5 s later, 3 s in total.
	/// geernadestart is true only until the blast.
	/// </summary>
	IEnumerator chunksstart(){
yield return new WaitForSeconds(1.5f);
		clone = Instantiate(chunks,transform.position,transform.rotation)as GameObject;
GetComponent<AudioSource> ().clip = blast;
			GetComponent<AudioSource> ().PlayOneShot (blast);
		geernadestart = false;
			yield return new WaitForSeconds(1.5f);
			gameObject.SetActive(false);





}


}
