// Stand-in for the Unity engine (namespace UnityEngine), which is not here: only the members the
// game's scripts call, and a frame loop (Engine) that the start drives. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
    string own_name;
    internal bool destroyed;
    public virtual string name { get { return own_name; } set { own_name = value; } }

    static bool is_null(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
    public static bool operator ==(Object a, Object b) { return is_null(a) || is_null(b) ? is_null(a) && is_null(b) : ReferenceEquals(a, b); }
    public static bool operator !=(Object a, Object b) { return !(a == b); }
    public static implicit operator bool(Object o) { return !is_null(o); }
    public override bool Equals(object o) { return ReferenceEquals(this, o); }
    public override int GetHashCode() { return base.GetHashCode(); }

    /// <summary>Clones a GameObject with copies of its components, keeping its active state. Fields
    /// are copied as they are.</summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
        var source = (GameObject)original;
        var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
        copy.components.Clear();
        // Unity clones the whole hierarchy, makes the clone a root object and points references to
        // the original's own parts at their copies. This copies only the object's own components,
        // field by field: children are not cloned, the cloned Transform keeps the source's parent,
        // and every field still refers to what the source's does.
        foreach (var c in source.components) {
            var clone = (Component)c.MemberwiseClone();
            clone.gameObject = copy;
            if (clone is MonoBehaviour) ((MonoBehaviour)clone).started = false;
            if (clone is Transform) copy.transform = (Transform)clone;
            copy.components.Add(clone);
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        copy.SetActive(source.activeSelf);
        return copy;
    }

    /// <summary>The object goes at the end of the frame.</summary>
    public static void Destroy(Object o) { Engine.doomed.Add(o); }
}

public class GameObject : Object {
    public string tag = "Untagged";
    public Transform transform;
    bool active = true;
    internal List<Component> components = new List<Component>();

    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
    public bool activeSelf { get { return active; } }
    public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
    public void SetActive(bool value) { active = value; }

    /// <summary>
    /// Unity calls Awake at once when a script is added to an active object; this stub calls
    /// nothing, and Start waits for the next frame.
    /// </summary>
    public T AddComponent<T>() where T : Component, new() {
        var c = new T();
        c.gameObject = this;
        components.Add(c);
        return c;
    }
    public T GetComponent<T>() where T : Component {
        foreach (var c in components) if (c is T) return (T)c;
        return null;
    }
    public static GameObject Find(string name) {
        return Engine.active_objects().FirstOrDefault(g => g.name == name);
    }

    /// <summary>Calls the method, private ones too, on each script of this object.</summary>
    public void SendMessage(string methodName, object value = null) {
        if (!Engine.send(this, methodName, value)) Debug.Log("SendMessage " + methodName + " has no receiver!");
    }
}

public class Component : Object {
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
    public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
    public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
}

/// <summary>A parent passes down only its active state; positions are the object's own.</summary>
public class Transform : Component {
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Transform parent;
    public Vector3 localPosition { get { return position; } set { position = value; } }
    public Vector3 forward { get { return rotation * Vector3.forward; } }
    public void Translate(Vector3 v) { position = position + rotation * v; }
    /// <summary>Only the turn about the vertical axis is kept.</summary>
    public void Rotate(float x, float y, float z) { rotation.y += y; }
}

public class MonoBehaviour : Component {
    internal bool started;
    /// <summary>
    /// As in Unity, the routine runs to its first yield at once. Here it stops only when its owner
    /// is destroyed, while Unity also stops it when the object is deactivated.
    /// </summary>
    public void StartCoroutine(IEnumerator routine) { Engine.step(new Engine.Routine { owner = this, body = routine }); }
}

public class ScriptableObject : Object { }

public class WaitForSeconds {
    public float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
    public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
    public static float Distance(Vector3 a, Vector3 b) { return (float)Math.Sqrt(Dot(a - b, a - b)); }
    public override string ToString() { return FormattableString.Invariant($"({x:0.0}, {y:0.0}, {z:0.0})"); }
}

/// <summary>Only a turn about the vertical axis, in degrees, which is all the scripts make.</summary>
public struct Quaternion {
    public float y;
    public static Vector3 operator *(Quaternion q, Vector3 v) {
        double a = q.y * Math.PI / 180;
        return new Vector3((float)(v.x * Math.Cos(a) + v.z * Math.Sin(a)), v.y, (float)(v.z * Math.Cos(a) - v.x * Math.Sin(a)));
    }
}

public struct Color {
    public float r, g, b, a;
    public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
    public static Color black { get { return new Color(0, 0, 0); } }
    public static Color white { get { return new Color(1, 1, 1); } }
    public override string ToString() { return FormattableString.Invariant($"RGBA({r:0.000}, {g:0.000}, {b:0.000}, {a:0.000})"); }
}

public static class Random {
    static System.Random numbers = new System.Random();
    public static int Range(int min, int max) { return numbers.Next(min, max); }
}

public static class Time {
    /// <summary>
    /// Every frame lasts exactly 0.02 s here, while Unity's deltaTime is the measured time of the
    /// last frame.
    /// </summary>
    public static float deltaTime { get { return Engine.frame_time; } }
}

public static class Debug {
    public static void Log(object message) { Console.WriteLine(message); }
}

/// <summary>No sound is played.</summary>
public class AudioSource : Component {
    public void Play() { }
}

/// <summary>No clip is drawn.</summary>
public class Animation : Component {
    public bool Play(string animation) { return true; }
}

/// <summary>Kept as key=value lines in a plain text file, written on every change.</summary>
public static class PlayerPrefs {
    static string file = "playerprefs.txt";
    static Dictionary<string, int> values;
    public static string path { get { return file; } set { file = value; values = null; } }

    static Dictionary<string, int> all() {
        if (values == null) {
            values = new Dictionary<string, int>();
            if (File.Exists(file))
                foreach (var line in File.ReadAllLines(file)) values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
        }
        return values;
    }
    public static int GetInt(string key, int defaultValue = 0) { int v; return all().TryGetValue(key, out v) ? v : defaultValue; }
    public static void SetInt(string key, int value) {
        all()[key] = value;
        File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
    }
}

public static class Application {
    /// <summary>Set by the start: builds the named scene.</summary>
    public static Action<string> scene_builder;
    internal static string level_to_load;
    public static void LoadLevel(string name) { level_to_load = name; }
}

/// <summary>
/// Unity's Collider has no radius (SphereCollider does); here every collider is a sphere with this
/// radius.
/// </summary>
public class Collider : Component {
    public float radius = 0.5f;
    public bool isTrigger;
}

public struct RaycastHit {
    public float distance;
    public Transform transform;
}

public static class Physics {
    /// <summary>The nearest collider that the swept sphere meets; one it already overlaps at the
    /// start is not hit.</summary>
    public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
        hitInfo = new RaycastHit { distance = float.MaxValue };
        foreach (var c in Engine.colliders()) {
            float reach = radius + c.radius;
            Vector3 m = origin - c.transform.position;
            float b = Vector3.Dot(m, direction), start = Vector3.Dot(m, m) - reach * reach;
            if (start <= 0 || b >= 0 || b * b - start < 0) continue;
            float distance = -b - (float)Math.Sqrt(b * b - start);
            if (distance <= maxDistance && distance < hitInfo.distance) hitInfo = new RaycastHit { distance = distance, transform = c.transform };
        }
        return hitInfo.transform != null;
    }
}

/// <summary>The engine's frame loop, which the start and the tests drive.</summary>
public static class Engine {
    public const float frame_time = 0.02f;
    static int frame;
    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<Object> doomed = new List<Object>();
    internal class Routine { public MonoBehaviour owner; public IEnumerator body; public int resume_frame; }
    static List<Routine> routines = new List<Routine>();
    static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

    public static IEnumerable<GameObject> active_objects() { return objects.Where(g => g.activeInHierarchy).ToArray(); }
    internal static IEnumerable<Collider> colliders() { return active_objects().SelectMany(g => g.components.OfType<Collider>()); }

    internal static bool call(MonoBehaviour script, string method, object value) {
        var m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m == null) return false;
        var p = m.GetParameters();
        if (p.Length == 1 && value is IConvertible && !p[0].ParameterType.IsInstanceOfType(value))
            value = Convert.ChangeType(value, p[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
        m.Invoke(script, p.Length == 0 ? null : new[] { value });
        return true;
    }

    internal static bool send(GameObject g, string method, object value) {
        bool received = false;
        foreach (var c in g.components.OfType<MonoBehaviour>().ToArray()) received |= call(c, method, value);
        return received;
    }

    /// <summary>Runs a coroutine up to its next wait; null waits a frame.</summary>
    internal static void step(Routine r) {
        routines.Remove(r);
        if (!r.body.MoveNext()) return;
        var wait = r.body.Current as WaitForSeconds;
        r.resume_frame = frame + (wait == null ? 1 : (int)Math.Round(wait.seconds / frame_time));
        routines.Add(r);
    }

    public static void run_frame() {
        frame++;
        var scripts = active_objects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
        foreach (var s in scripts)
            if (!s.started) { s.started = true; call(s, "Start", null); }
        foreach (var s in scripts)
            if (s.gameObject.activeInHierarchy) call(s, "Update", null);
        foreach (var r in routines.ToArray())
            if (r.owner.destroyed) routines.Remove(r);
            else if (r.resume_frame <= frame) step(r);

        var now = new HashSet<Tuple<Collider, Collider>>();
        var all = colliders().ToArray();
        // Unity sends trigger messages to both objects and needs a Rigidbody on one of them. Here
        // only the trigger's object is told, and any overlapping spheres count.
        foreach (var trigger in all.Where(c => c.isTrigger))
            foreach (var other in all)
                if (other.gameObject != trigger.gameObject && Vector3.Distance(trigger.transform.position, other.transform.position) < trigger.radius + other.radius)
                    now.Add(Tuple.Create(trigger, other));
        foreach (var pair in now.Except(touching).ToArray())
            if (pair.Item1.gameObject.activeInHierarchy) send(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
        foreach (var pair in touching.Except(now).ToArray())
            if (pair.Item1 && pair.Item1.gameObject.activeInHierarchy) send(pair.Item1.gameObject, "OnTriggerExit", pair.Item2);
        touching = now;

        if (Application.level_to_load != null) doomed.AddRange(objects);
        foreach (var o in doomed.ToArray()) {
            o.destroyed = true;
            var g = o as GameObject;
            if (!ReferenceEquals(g, null)) { foreach (var c in g.components) c.destroyed = true; objects.Remove(g); }
        }
        doomed.Clear();
        if (Application.level_to_load != null) {
            string level = Application.level_to_load;
            Application.level_to_load = null;
            Application.scene_builder(level);
        }
    }
}
}
