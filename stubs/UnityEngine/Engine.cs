// Stand-in for the Unity engine (4.x API): the scene, one frame of its loop for the host to run, time and physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour target, string method, float due, float rate)> calls = new List<(MonoBehaviour, string, float, float)>();
        internal static List<(float due, GameObject target)> destroys = new List<(float, GameObject)>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

        internal static GameObject[] Live() => objects.Where(g => g.activeSelf && !g.prefab).ToArray();

        // For the host: unloads the level, before the next one is built.
        public static void Clear()
        {
            objects.Clear();
            calls.Clear();
            destroys.Clear();
            touching.Clear();
        }

        // For the host: one frame of Time.deltaTime; the input given in Input is used up.
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            for (int i = 0; i < calls.Count; i++)
            {
                var call = calls[i];
                if (call.due > Time.time)
                    continue;
                if (call.rate > 0)
                    calls[i] = (call.target, call.method, call.due + call.rate, call.rate);
                else
                    calls.RemoveAt(i--);
                Send(call.target, call.method);
            }

            GameObject[] live = Live();
            foreach (GameObject g in live)
            {
                if (g.GetComponent<SphereCollider>() is SphereCollider collider)
                    collider.from = g.transform.position;
                // A Rigidbody here only moves by its velocity, with no gravity, mass or collision
                // response. In Unity, useGravity is on by default.
                if (g.GetComponent<Rigidbody>() is Rigidbody body)
                    g.transform.position += body.velocity * Time.deltaTime;
            }
            // Any two sphere colliders that start to overlap send OnTriggerEnter to both sides
            // here. Unity needs a trigger collider and a Rigidbody on at least one side.
            SphereCollider[] colliders = live.Select(g => g.GetComponent<SphereCollider>()).Where(c => c != null).ToArray();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    SphereCollider a = colliders[i], b = colliders[j];
                    if (!Overlap(a, b))
                        touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        SendAll(a.gameObject, "OnTriggerEnter", b);
                        SendAll(b.gameObject, "OnTriggerEnter", a);
                    }
                }

            GUI.drawn.Clear();
            foreach (string method in new[] { "Start", "Update", "OnGUI" })
                foreach (MonoBehaviour behaviour in Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToArray())
                    if (method != "Start" || started.Add(behaviour))
                        Send(behaviour, method);

            foreach (var destroy in destroys.Where(d => d.due <= Time.time).ToArray())
            {
                objects.Remove(destroy.target);
                destroys.Remove(destroy);
            }
            Input.key = null;
            Input.click = null;
        }

        // Whether the spheres touch anywhere along their paths over this frame.
        static bool Overlap(SphereCollider a, SphereCollider b)
        {
            Vector3 start = a.from - b.from, path = a.transform.position - b.transform.position - start;
            float length = Vector3.Dot(path, path);
            float t = length > 0 ? Math.Clamp(-Vector3.Dot(start, path) / length, 0, 1) : 0;
            return (start + path * t).magnitude <= a.radius + b.radius;
        }

        static void SendAll(GameObject target, string method, params object[] args)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>())
                Send(behaviour, method, args);
        }

        static void Send(MonoBehaviour target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// Every frame here lasts a fixed 0.02 seconds. In Unity, deltaTime is the measured length
        /// of the last frame.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct LayerMask
    {
        public int value;
    }

    public static class Physics
    {
        // The first collider of the mask's layers that the segment enters; one it starts inside is not hit.
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            hitInfo = new RaycastHit();
            float nearest = 2;
            Vector3 line = end - start;
            foreach (GameObject g in Engine.Live())
            {
                var collider = g.GetComponent<SphereCollider>();
                if (collider == null || (layerMask & 1 << g.layer) == 0)
                    continue;
                Vector3 away = start - g.transform.position;
                float a = Vector3.Dot(line, line), b = Vector3.Dot(away, line), c = Vector3.Dot(away, away) - collider.radius * collider.radius;
                if (c <= 0 || b * b - a * c < 0)
                    continue;
                float t = (-b - (float)Math.Sqrt(b * b - a * c)) / a;
                if (t >= 0 && t <= 1 && t < nearest)
                {
                    nearest = t;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
