/*
 * Casts a 13-unit ray to this object's local right each frame. If it hits a collider tagged crash,
 * it marks the helicopter as crashed in TimeController and replaces heli with a spinning wreck
 * from the Effect prefab. leftRaycast does the same on the left side.
 */
using UnityEngine;

public class rightRaycast : MonoBehaviour {
    private RaycastHit hit;
    private RaycastHit lefthit;
    private RaycastHit ritehit;
    private RaycastHit backhit;
    private Ray ray;
    public GameObject Effect;
    public GameObject heli;
    public GameObject Cam;
    public Vector3 frontoffSets = new Vector3(0, 0, 0);
    public Vector3 leftoffSets = new Vector3(0, 0, 0);
    public Vector3 riteoffSets = new Vector3(0, 0, 0);
    public Vector3 backoffSets = new Vector3(0, 0, 0);
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Vector3.right times 13 gives the debug line the same 13-unit length as the raycast. The
        // origin is shifted by frontoffSets only.
        Vector3 side = transform.TransformDirection(Vector3.right * 13);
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
            // The wreck appears at heli's position and rotation. If both objects have a Rigidbody,
            // it inherits heli's velocity plus a random torque of Euler angles (0 to 360 each)
            // times an integer from 100 to 1999.
            GameObject wreck = (GameObject)Instantiate(Effect, heli.transform.position, heli.transform.rotation);
            if (heli.GetComponent<Rigidbody>() && wreck.GetComponent<Rigidbody>())
            {
                wreck.GetComponent<Rigidbody>().velocity = heli.GetComponent<Rigidbody>().velocity;
                wreck.GetComponent<Rigidbody>().AddTorque(Random.rotation.eulerAngles * Random.Range(100, 2000));

            }
        }


        // heli is destroyed whether or not a wreck was made, so an unset Effect just removes the
        // helicopter.
        Destroy(heli.gameObject);
    }
}
