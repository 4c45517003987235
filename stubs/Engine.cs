// A plain stand-in for the Unity engine, not the engine: the frame step that the host calls, with a plain 2D physics,
// coroutines, animation events and destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float fixedStep = 0.02f;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> pending = new List<Component>();
        internal static readonly List<(GameObject go, float at)> destroys = new List<(GameObject, float)>();
        internal static List<(GameObject go, string[] methods)> events = new List<(GameObject, string[])>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        // Sets a serialized field by name, as the scene loader does.
        public static T Set<T>(this T component, string field, object value) where T : Component
        {
            component.GetType().GetField(field, Members).SetValue(component, value);
            return component;
        }

        // Any object of the scene by name, active or not.
        public static GameObject Get(string name) => objects.Find(g => g.name == name);

        public static void Clear()
        {
            objects.ForEach(g => g.inScene = false);
            objects.Clear();
            pending.Clear();
            destroys.Clear();
            events.Clear();
            coroutines.Clear();
            contacts.Clear();
        }

        /// <summary>
        /// Each call is one frame with exactly one FixedUpdate and a fixed deltaTime of 0.02 s
        /// times timeScale. Unity instead varies the frame time and runs FixedUpdate zero or more
        /// times per frame.
        /// </summary>
        public static void Step()
        {
            Time.time += Time.deltaTime;
            var due = events;
            events = new List<(GameObject, string[])>();
            var ready = pending.FindAll(c => c.gameObject.activeInHierarchy);
            pending.RemoveAll(ready.Contains);
            ready.ForEach(c => Call(c, "Awake"));
            ready.ForEach(c => Call(c, "Start"));
            Broadcast("FixedUpdate");
            Physics(Time.deltaTime);
            Broadcast("Update");
            foreach (var r in coroutines.ToArray())
            {
                // A coroutine goes on while its object is inactive, as long as the object is in
                // the scene, unlike Unity, which stops a deactivated object's coroutines.
                if (r.owner.gameObject.inScene && r.at > Time.time) continue;
                coroutines.Remove(r);
                if (r.owner.gameObject.inScene) Run(r.owner, r.routine);
            }
            foreach (var (go, methods) in due)
            {
                foreach (var method in methods) Send(go, method);
            }
            foreach (var d in destroys.FindAll(d => d.at <= Time.time))
            {
                destroys.Remove(d);
                foreach (var g in d.go.Tree().ToList())
                {
                    g.inScene = false;
                    objects.Remove(g);
                }
            }
            Input.pressed.Clear();
        }

        // Runs a coroutine to its next yield.
        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static void Broadcast(string method)
        {
            foreach (var g in objects.ToArray()) Send(g, method);
        }

        static void Send(GameObject go, string method, object arg = null)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray()) Call(c, method, arg);
        }

        /// <summary>
        /// There is no check of enabled: Update and FixedUpdate reach a disabled MonoBehaviour
        /// here, unlike Unity, which skips them.
        /// </summary>
        static void Call(Component c, string method, object arg = null)
        {
            var m = c is MonoBehaviour ? c.GetType().GetMethod(method, Members) : null;
            m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        static void Physics(float dt)
        {
            var live = objects.Where(g => g.activeInHierarchy).ToList();
            var colliders = live.SelectMany(g => g.components.OfType<Collider2D>()).ToList();
            foreach (var rb in live.Select(g => g.GetComponent<Rigidbody2D>()).Where(rb => rb != null))
            {
                var v = rb.linearVelocity;
                var joint = rb.GetComponent<SliderJoint2D>();
                var body = rb.GetComponent<Collider2D>();
                if (body != null && body.isTrigger) body = null;
                if (joint != null && joint.useMotor)
                {
                    v = new Vector2(joint.motor.motorSpeed, 0);
                    var p = rb.transform.position;
                    p.x += v.x * dt;
                    if (p.x < joint.min || p.x > joint.max) v = new Vector2(0, 0);
                    p.x = Math.Clamp(p.x, joint.min, joint.max);
                    rb.transform.position = p;
                }
                else
                {
                    v.y -= 9.81f * rb.gravityScale * dt;
                    if (!Move(rb.transform, new Vector3(v.x * dt, 0, 0), body, colliders)) v.x = 0;
                    if (!Move(rb.transform, new Vector3(0, v.y * dt, 0), body, colliders))
                    {
                        if (v.y < 0) v.x = 0;
                        v.y = 0;
                    }
                }
                rb.linearVelocity = v;
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    // Trigger messages need only two overlapping boxes, one a trigger, even with
                    // no Rigidbody2D on either. Unity needs a Rigidbody2D on one of the pair.
                    if ((a.isTrigger || b.isTrigger) && Overlap(a, b)) now.Add((a, b));
                }
            }
            foreach (var (a, b) in now.Except(contacts))
            {
                Send(a.gameObject, "OnTriggerEnter2D", b);
                Send(b.gameObject, "OnTriggerEnter2D", a);
            }
            foreach (var (a, b) in contacts.Except(now))
            {
                Send(a.gameObject, "OnTriggerExit2D", b);
                Send(b.gameObject, "OnTriggerExit2D", a);
            }
            contacts = now;
        }

        // A solid body does not go into a static solid collider: the move is undone.
        static bool Move(Transform t, Vector3 by, Collider2D body, List<Collider2D> colliders)
        {
            var from = t.position;
            t.position = from + by;
            if (body == null || !colliders.Any(s => s != body && !s.isTrigger && s.GetComponent<Rigidbody2D>() == null && Overlap(body, s))) return true;
            t.position = from;
            return false;
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
        }
    }
}
