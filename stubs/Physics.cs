// Stand-in for the game engine's colliders, rays and cameras (UnityEngine). There is no physics
// simulation: the host delivers collisions itself, and a ray tests the boxes as they stand.
using System;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
    }

    public static class Physics
    {
        // The nearest enabled BoxCollider of a live object that the ray enters within maxDistance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 d = direction.normalized;
            bool found = false;
            foreach (GameObject g in GameObject.all)
            {
                BoxCollider box = g.GetComponent<BoxCollider>();
                if (box == null || !box.enabled || !g.live) continue;
                Vector3 s = g.transform.localScale;
                Vector3 centre = g.transform.position + new Vector3(box.center.x * s.x, box.center.y * s.y, box.center.z * s.z);
                float enter = Enter(origin - centre, d, new Vector3(box.size.x * s.x, box.size.y * s.y, box.size.z * s.z) / 2);
                if (enter < 0 || enter > maxDistance) continue;
                maxDistance = enter;
                hitInfo = new RaycastHit { collider = box, distance = enter, point = origin + d * enter };
                found = true;
            }
            return found;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity); }

        // Where a ray from o (taken from the box's centre) along d enters a box of half-size h;
        // -1 when it misses or starts inside.
        static float Enter(Vector3 o, Vector3 d, Vector3 h)
        {
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (ds[i] == 0)
                {
                    if (Math.Abs(os[i]) > hs[i]) return -1;
                    continue;
                }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near >= 0 && near <= far ? near : -1;
        }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class CharacterController : Collider { }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; }
        public Transform transform { get { return collider.transform; } }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class ControllerColliderHit
    {
        public ControllerColliderHit(Collider collider) { this.collider = collider; }
        public Collider collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        // No simulation, so a torque moves nothing.
        public void AddTorque(Vector3 torque) { }
    }

    public class Camera : Behaviour
    {
        // Plain mapping: from the camera's position plus the screen point, along its forward.
        public Ray ScreenPointToRay(Vector3 pos) { return new Ray(transform.position + new Vector3(pos.x, pos.y, 0), transform.rotation * Vector3.forward); }
    }
}
