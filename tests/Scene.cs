using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static and shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part: builds the objects a scene would hold, as the inspector fills them.
static class Scene
{
    public static StringWriter log;

    public static void New(int level)
    {
        Host.Reset(level);
        System.Console.SetOut(log = new StringWriter());
        TimeController.isCar = TimeController.isSniper = TimeController.isHeli = TimeController.gunIsSelected = false;
    }

    // Each unset public GameObject and TextMesh field gets a fresh object, as the inspector would.
    public static T Fill<T>(T c) where T : Component
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.GetValue(c) != null) continue;
            else if (f.FieldType == typeof(GameObject)) f.SetValue(c, new GameObject(f.Name));
            else if (f.FieldType == typeof(TextMesh)) f.SetValue(c, new GameObject(f.Name).AddComponent<TextMesh>());
        return c;
    }

    public static T Add<T>(string name) where T : Component, new() { return Fill(new GameObject(name).AddComponent<T>()); }

    public static GameObject At(GameObject g, float x, float y, float z, GameObject parent = null)
    {
        g.transform.position = new Vector3(x, y, z);
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    // A clickable object at screen point (x, 0), in front of the camera.
    public static GameObject Button(GameObject g, float x)
    {
        g.AddComponent<BoxCollider>();
        return At(g, x, 0, 5);
    }

    public static void Click(GameObject button)
    {
        Host.Click(button.transform.position.x, 0);
        Host.Frames(1);
    }

    public static void Hide(params GameObject[] objects)
    {
        foreach (GameObject g in objects) g.SetActive(false);
    }

    public static Collider Box(string tag, float x = 0, float y = 0, float z = 0)
    {
        return At(new GameObject(tag) { tag = tag }, x, y, z).AddComponent<BoxCollider>();
    }

    // The main camera with its dialogs.
    public static GameDialogs Dialogs(int level)
    {
        New(level);
        GameDialogs d = Add<GameDialogs>("Main Camera");
        d.tag = "MainCamera";
        d.Cam = d.gameObject.AddComponent<Camera>();
        d.fighter.AddComponent<RadarSystem>();
        return d;
    }

    public static TimeController Timer(GameDialogs d)
    {
        TimeController t = Fill(d.gameObject.AddComponent<TimeController>());
        t.cam = d.Cam;
        t.maincamera = d.gameObject;
        return t;
    }

    // A walking route: waypoints as children of pathsGiven.
    public static GameObject Route(params Vector3[] points)
    {
        GameObject path = new GameObject("path");
        foreach (Vector3 p in points) At(new GameObject("point"), p.x, p.y, p.z, path);
        return path;
    }

    public static void Images(params GameObject[] objects)
    {
        foreach (GameObject g in objects) g.AddComponent<UnityEngine.UI.Image>();
    }
}
