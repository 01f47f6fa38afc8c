// Stand-in for the iTween tweening library: a small working replacement for the two calls that
// playerControll makes. ScaleTo moves the object's localScale toward "scale" by "speed" units a
// second over the frames that follow, and stops there.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 scale;
    float speed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.scale = (Vector3)args["scale"];
        tween.speed = System.Convert.ToSingle(args["speed"]);
    }

    void Update()
    {
        transform.localScale = Vector3.MoveTowards(transform.localScale, scale, speed * Time.deltaTime);
    }
}
