// Stand-in for Unity's physics step and mouse messages: rigidbodies move by their velocity, overlapping
// boxes of a pair with a rigidbody get OnTriggerStay or OnCollisionEnter/OnCollisionStay on both sides,
// and the collider under the mouse gets OnMouseDown, OnMouseDrag and OnMouseUp.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Player
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Collider pressed;

        static partial void PhysicsStep()
        {
            foreach (Rigidbody r in Object.FindObjectsOfType(typeof(Rigidbody)))
                r.transform.position += r.velocity * Time.deltaTime;
            var cs = Physics.Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider a = cs[i], b = cs[j];
                    Rigidbody ra = a.Body(), rb = b.Body();
                    if (ra == rb || !a.Live || !b.Live) continue;   // no rigidbody, or the same one
                    Vector3 amin, amax, bmin, bmax;
                    a.Box(out amin, out amax); b.Box(out bmin, out bmax);
                    if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
                    if (a.isTrigger || b.isTrigger) { Send(a, "OnTriggerStay", b); Send(b, "OnTriggerStay", a); continue; }
                    now.Add((a, b));
                    string message = touching.Contains((a, b)) ? "OnCollisionStay" : "OnCollisionEnter";
                    // Contact: the middle of the overlap; normal: along the axis of least overlap, toward the receiver.
                    Vector3 lo = new Vector3(Mathf.Max(amin.x, bmin.x), Mathf.Max(amin.y, bmin.y), Mathf.Max(amin.z, bmin.z));
                    Vector3 hi = new Vector3(Mathf.Min(amax.x, bmax.x), Mathf.Min(amax.y, bmax.y), Mathf.Min(amax.z, bmax.z));
                    Vector3 w = hi - lo, d = (amin + amax) - (bmin + bmax), n;
                    if (w.x <= w.y && w.x <= w.z) n = new Vector3(d.x < 0 ? -1 : 1, 0, 0);
                    else if (w.y <= w.z) n = new Vector3(0, d.y < 0 ? -1 : 1, 0);
                    else n = new Vector3(0, 0, d.z < 0 ? -1 : 1);
                    Vector3 point = (lo + hi) * 0.5f;
                    Send(a, message, Hit(b, point, n));
                    Send(b, message, Hit(a, point, -n));
                }
            touching = now;
        }

        static Collision Hit(Collider other, Vector3 point, Vector3 normal)
        {
            Rigidbody r = other.Body();
            return new Collision { transform = r ? r.transform : other.transform, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
        }

        // To the collider's GameObject and, for a compound collider, its rigidbody's.
        static void Send(Collider c, string message, object arg)
        {
            Rigidbody r = c.Body();
            Message(c.gameObject, message, arg);
            if (r && r.gameObject != c.gameObject) Message(r.gameObject, message, arg);
        }

        static void Message(GameObject go, string message, params object[] args)
        {
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) Call(m, message, args);
        }

        static partial void MouseMessages()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Camera cam = Camera.main;
                RaycastHit hit;
                pressed = cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider : null;
                if (pressed) Message(pressed.gameObject, "OnMouseDown");
            }
            else if (pressed && Input.GetMouseButton(0)) Message(pressed.gameObject, "OnMouseDrag");
            else if (pressed) { Message(pressed.gameObject, "OnMouseUp"); pressed = null; }
        }
    }
}
