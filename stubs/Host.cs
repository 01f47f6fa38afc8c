// Stand-in for the engine's player loop: the host's part that a scene and its device would do
// (frames, clicks, keys, the platform, prefabs, scene loads). Used by the example and the tests.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public double until;
            public int frame;
            public bool done;
        }

        internal static List<Routine> routines = new List<Routine>();
        internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static int levelToLoad = -1;
        internal static double time;
        static int frameCount;

        // Fills the scene that LoadLevel loads, given its number.
        public static System.Action<int> build;

        public static void Reset(int level = 0)
        {
            GameObject.all.Clear();
            routines.Clear();
            destroys.Clear();
            PlayerPrefs.ints.Clear();
            levelToLoad = -1;
            time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Input.mouseDown = false;
            Input.keyUp = KeyCode.None;
            Application.loadedLevel = level;
            Application.platform = RuntimePlatform.LinuxPlayer;
            build = null;
        }

        public static void Android() { Application.platform = RuntimePlatform.Android; }

        // Kept out of the scene, for Instantiate.
        public static void Prefab(GameObject original)
        {
            original.prefab = true;
            foreach (Transform child in original.transform.children) Prefab(child.gameObject);
        }

        // For the next frame.
        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.mouseDown = true;
        }

        public static void KeyUp(KeyCode key) { Input.keyUp = key; }

        public static void Frames(int count, float seconds = 0.1f)
        {
            for (int i = 0; i < count; i++) Frame(seconds);
        }

        static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject g in GameObject.all)
                foreach (Component c in g.components)
                    if (c is MonoBehaviour b) behaviours.Add(b);
            foreach (MonoBehaviour b in behaviours)
                if (!b.awoken && b && b.gameObject.live) { b.awoken = true; b.Call("Awake"); }
            foreach (MonoBehaviour b in behaviours)
                if (!b.started && b.enabled && b && b.gameObject.live) { b.started = true; b.Call("Start"); }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && b.enabled && b && b.gameObject.live) b.Call("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (r.done) continue;
                if (!r.owner || !r.owner.gameObject.live) r.done = true;
                else if (frameCount > r.frame && time + 1e-6 >= r.until) r.done = !Step(r);
            }
            routines.RemoveAll(r => r.done);
            foreach (KeyValuePair<Object, double> d in destroys.ToArray())
                if (time + 1e-6 >= d.Value) { d.Key.Remove(); destroys.Remove(d); }
            if (levelToLoad >= 0)
            {
                foreach (GameObject g in GameObject.all.ToArray())
                    if (!g.prefab) g.Remove();
                routines.Clear();
                Application.loadedLevel = levelToLoad;
                levelToLoad = -1;
                build?.Invoke(Application.loadedLevel);
            }
            Input.mouseDown = false;
            Input.keyUp = KeyCode.None;
        }

        // Runs to the first yield at once.
        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            Routine r = new Routine { owner = owner, body = body, name = name };
            if (Step(r)) routines.Add(r);
        }

        static bool Step(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.until = time + (wait == null ? 0 : wait.seconds);
            r.frame = frameCount;
            return true;
        }
    }
}
