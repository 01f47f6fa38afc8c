/*
 * Each frame, an object whose tag matches DetectEnemyNum.enemyTag tracks the player's distance and
 * turns the player toward it within 1.5 units; other objects stop looking and, unless
 * TimeController.isCar, walk via charterscript2.
 */
using UnityEngine;

public class PlayerDetector : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance writes this one value and the last writer in a frame wins.
    /// </summary>
    public static float distance;
    public GameObject player;
    public int tag;
    // Use this for initialization
    void Start()
    {
        distance = 5;

    }

    // Update is called once per frame
    void Update()
    {
        if (tag == DetectEnemyNum.enemyTag)
        {
            distance = Vector3.Distance(player.transform.position, this.transform.position);
            transform.GetComponent<LookAtTarget>().enabled = true;

            // A distance of 1.2 retargets the player; 2.0 does not.
            if (distance <= 1.5f)
            {

                player.GetComponent<LookAtTarget2>().target = this.transform;

                player.GetComponent<LookAtTarget2>().enabled = true;

            }
        }
        else
        {
            transform.GetComponent<LookAtTarget>().enabled = false;
            if (!TimeController.isCar)
            {
                transform.GetComponent<charterscript2>().enabled = true;
                transform.GetComponent<Animation>().CrossFade("walk");
            }

        }



    }
}
