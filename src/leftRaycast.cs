/*
 * Casts a 13-unit ray to this object's local left each frame. If it hits a collider tagged crash,
 * it marks the helicopter as crashed in TimeController and swaps heli for a spinning wreck made
 * from the Effect prefab.
 */
using UnityEngine;

public class leftRaycast : MonoBehaviour {
    private RaycastHit hit;
    private RaycastHit lefthit;
    private RaycastHit ritehit;
    private RaycastHit backhit;
    private Ray ray;
    public GameObject Effect;
    public GameObject heli;
    public Vector3 frontoffSets = new Vector3(0, 0, 0);
    public Vector3 leftoffSets = new Vector3(0, 0, 0);
    public Vector3 riteoffSets = new Vector3(0, 0, 0);
    public Vector3 backoffSets = new Vector3(0, 0, 0);
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // Scaling Vector3.left by 13 makes the drawn line match the 13-unit raycast length, and
        // TransformDirection turns it into world space. Only frontoffSets shifts the ray origin.
        Vector3 side = transform.TransformDirection(Vector3.left * 13);
        Debug.DrawRay(transform.position + frontoffSets, side, Color.red);
        if (Physics.Raycast(transform.position + frontoffSets, side, out hit, 13))
        {

            if (hit.collider.tag == "crash")
            {
                TimeController.heliIsCrashed = true;
                Dead();
            }

        }
    }
    private void Dead()
    {
        if (Effect && heli)
        {
            // The wreck spawns at heli's pose and takes its velocity. Its torque is a random
            // rotation's Euler angles (each 0 to 360) times an integer from 100 to 1999.
            GameObject wreck = (GameObject)Instantiate(Effect, heli.transform.position, heli.transform.rotation);
            if (heli.GetComponent<Rigidbody>() && wreck.GetComponent<Rigidbody>())
            {
                wreck.GetComponent<Rigidbody>().velocity = heli.GetComponent<Rigidbody>().velocity;
                wreck.GetComponent<Rigidbody>().AddTorque(Random.rotation.eulerAngles * Random.Range(100, 2000));

            }
        }


        // heli is destroyed even when Effect is unset, in which case no wreck appears.
        Destroy(heli.gameObject);
    }
}
