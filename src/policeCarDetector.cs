/*
 * Stops a driving script when a police object is just ahead. Each frame it casts a 10-unit ray
 * along local forward from the offset origin. On hitting a collider tagged police, it disables the
 * charterscript2 found on this object or its parents.
 */
using UnityEngine;

public class policeCarDetector : MonoBehaviour {
    private RaycastHit hit;
    private RaycastHit lefthit;
    private RaycastHit ritehit;
    private RaycastHit backhit;
    private Ray ray;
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
        // Scaling by 10 makes the debug line match the 10-unit ray length. Only frontoffSets
        // shifts the origin.
        Vector3 fwd = transform.TransformDirection(Vector3.forward * 10);
        Debug.DrawRay(transform.position + frontoffSets, fwd, Color.red);
        if (Physics.Raycast(transform.position + frontoffSets, fwd, out hit, 10))
        {


            if (hit.collider.tag == "police")
            {

                // Nothing in this script re-enables charterscript2, so it stays off after the
                // police object moves away.
                transform.GetComponentInParent<charterscript2>().enabled = false;
            }
           
        }
    }
}
