// Stand-in for the Unity engine: the members the game's scripts call, a frame loop and SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.V + b.V);
        public static Vector3 operator *(Vector3 a, float d) => From(a.V * d);
        internal N.Vector3 V => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float la = a.V.Length(), lb = b.V.Length();
            float w = MathF.Acos(Math.Clamp(N.Vector3.Dot(a.V, b.V) / (la * lb), -1, 1));
            if (!(w > 1e-4f)) return From(N.Vector3.Lerp(a.V, b.V, t));
            var dir = (a.V / la * MathF.Sin((1 - t) * w) + b.V / lb * MathF.Sin(t * w)) / MathF.Sin(w);
            return From(dir * (la + (lb - la) * t));
        }
    }

    public class GameObject
    {
        internal static List<GameObject> all = new();
        internal List<Component> components = new();
        public string name, tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject(string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }
        public void SetActive(bool value) => activeSelf = value;
        /// <summary>
        /// Unity runs Awake and OnEnable as a component is added; this stub runs neither, only
        /// Start and Update from Frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;
        /// <summary>
        /// A tag that is not defined gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        /// <summary>
        /// With no matching method this stub does nothing, while Unity's default logs an error.
        /// </summary>
        public void SendMessage(string name, object arg = null) => components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Call(name, arg));
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => gameObject.components.OfType<T>()
            .Concat(GameObject.all.Where(o => o.transform.parent == transform).SelectMany(o => o.transform.GetComponentsInChildren<T>())).ToArray();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
        N.Quaternion q = N.Quaternion.Identity;
        const float Deg = MathF.PI / 180;
        public Vector3 forward => Dir(N.Vector3.UnitZ);
        Vector3 Dir(N.Vector3 v) => Vector3.From(N.Vector3.Transform(v, q));
        public Vector3 eulerAngles
        {
            get => new Vector3(MathF.Asin(-forward.y), MathF.Atan2(forward.x, forward.z), MathF.Atan2(Dir(N.Vector3.UnitX).y, Dir(N.Vector3.UnitY).y)) * (1 / Deg);
            set { q = N.Quaternion.Identity; Rotate(value); }
        }
        public void Translate(Vector3 v) => position = position + Dir(v.V);
        public void Rotate(Vector3 e) => q *= N.Quaternion.CreateFromYawPitchRoll(e.y * Deg, e.x * Deg, e.z * Deg);
        public void LookAt(Vector3 target)
        {
            var d = N.Vector3.Normalize(target.V - position.V);
            q = N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(d.X, d.Z), MathF.Asin(-d.Y), 0);
        }
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal static List<(IEnumerator routine, float at)> waiting = new();
        static float now;
        bool started;

        internal object Call(string name, object arg = null)
        {
            for (var t = GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(name, Public | NonPublic | Instance | DeclaredOnly);
                if (m != null) return m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            return null;
        }

        public void StartCoroutine(string methodName) => Resume((IEnumerator)Call(methodName));
        static void Resume(IEnumerator routine)
        {
            // Any yield other than WaitForSeconds is due at once, so a routine started during
            // Start or Update that yields null resumes later in the same Frame, where Unity waits
            // for the next frame.
            if (routine.MoveNext()) waiting.Add((routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            now += deltaTime;
            var live = GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (var b in live.Where(b => !b.started)) { b.started = true; b.Call("Start"); }
            live.ForEach(b => b.Call("Update"));
            var due = waiting.Where(w => w.at <= now).ToList();
            waiting.RemoveAll(w => w.at <= now);
            due.ForEach(w => Resume(w.routine));
        }
    }

    public static class Time { public static float deltaTime; }

    public class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

    public class Collider : Component { }

    public class Animator : Behaviour
    {
        public Dictionary<string, object> values = new();
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetBool(string name, bool value) => values[name] = value;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        /// <summary>
        /// Only records the target; Unity also plans a path and moves the agent.
        /// </summary>
        public void SetDestination(Vector3 target) => destination = target;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;
        public static void LoadScene(string sceneName)
        {
            loadedScene = sceneName;
            Console.WriteLine("Scene loaded: " + sceneName);
            // Objects go at once here; Unity finishes a scene load in a later frame.
            GameObject.all.Clear();
            MonoBehaviour.waiting.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public float alpha = 1;
        /// <summary>
        /// Sets alpha at once and ignores duration and ignoreTimeScale, where Unity fades over the
        /// duration.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => this.alpha = alpha;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Filled }
        public Type type;
        public float fillAmount;
    }

    public class Text : Graphic { }
}
