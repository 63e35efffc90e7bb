// Stand-in for the Unity engine: only the members the scripts in src/ call, and a frame loop
// with circle triggers. No rendering, audio, physics bodies or parents.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, length = MathF.Sqrt(dx * dx + dy * dy);
            if (length <= maxDistanceDelta || length == 0) return target;
            return new Vector2(current.x + dx / length * maxDistanceDelta, current.y + dy / length * maxDistanceDelta);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public class Transform
    {
        public Vector3 position;
        /// <summary>Rotation about z, in degrees.</summary>
        public float angle;

        public void Translate(Vector3 v) => position += Turn(v);
        /// <summary>
        /// Only z counts here, and x and y are ignored. Unity's Rotate turns about all three axes.
        /// </summary>
        public void Rotate(float x, float y, float z) => angle += z;

        internal Vector3 Turn(Vector2 v)
        {
            float a = angle * MathF.PI / 180, cos = MathF.Cos(a), sin = MathF.Sin(a);
            return new Vector2(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
        }
    }

    public class GameObject
    {
        public string tag;
        public bool activeSelf = true;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();

        /// <summary>Puts the object into the running scene, or keeps it out as a prefab.</summary>
        public GameObject(string tag = "Untagged", bool prefab = false)
        {
            this.tag = tag;
            if (!prefab) Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A tag that no active object has gives null for any string. Unity throws for a tag that
        /// is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal void CopyTo(GameObject target)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = target;
            target.components.Add(copy);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// The rotation argument is ignored here, so the copy starts at angle 0, whereas Unity
        /// applies it. Components are also copied field by field, so their references still point
        /// where the original's did; Unity remaps references inside the cloned object.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.tag) { activeSelf = original.activeSelf };
            copy.transform.position = position;
            foreach (var component in original.components) component.CopyTo(copy);
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0) => Engine.doomed[obj] = Time.timeSinceLevelLoad + t;

        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    /// <summary>A circle trigger; its offset turns with the object.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
        public Vector2 offset;

        public bool CompareTag(string tag) => gameObject.tag == tag;
        internal Vector3 centre => transform.position + transform.Turn(offset);
    }

    public enum KeyCode { LeftArrow, RightArrow, R, M }

    public static class Input
    {
        /// <summary>Keys held and keys pressed this frame, set by the host before each frame.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly 1/60 s here. Unity's deltaTime is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime => 1f / 60;
        public static float timeSinceLevelLoad => Engine.frames * deltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        public static bool hasQuit;
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        /// <summary>
        /// Only sets a flag for the host to read. Unity's Quit ends the player.
        /// </summary>
        public static void Quit() => hasQuit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>The host's side: the build list, the running scene and one frame.</summary>
    public static class Engine
    {
        public static Action[] buildList;
        internal static int scene;
        public static List<GameObject> objects = new List<GameObject>();
        internal static int frames;
        internal static Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Load(int index)
        {
            objects = new List<GameObject>();
            doomed.Clear();
            touching.Clear();
            frames = 0;
            scene = index;
            buildList[index]();
        }

        public static void Frame()
        {
            var running = objects;
            frames++;
            T[] Active<T>() => running.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
            foreach (var b in Active<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
                if (objects != running) goto end;
            }
            foreach (var b in Active<MonoBehaviour>().Where(b => b.started))
            {
                b.Send("Update");
                if (objects != running) goto end;
            }
            var colliders = Active<Collider2D>();
            var centres = colliders.Select(c => c.centre).ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    float dx = centres[i].x - centres[j].x, dy = centres[i].y - centres[j].y, reach = a.radius + b.radius;
                    // Any two overlapping circles fire here. Unity needs a Rigidbody2D and a
                    // collider set as trigger for OnTriggerEnter2D.
                    if (dx * dx + dy * dy >= reach * reach) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (var m in a.gameObject.components.OfType<MonoBehaviour>()) m.Send("OnTriggerEnter2D", b);
                    foreach (var m in b.gameObject.components.OfType<MonoBehaviour>()) m.Send("OnTriggerEnter2D", a);
                }
            touching = now;
            foreach (var (obj, due) in doomed.Where(d => d.Value <= Time.timeSinceLevelLoad).ToArray())
            {
                objects.Remove(obj);
                doomed.Remove(obj);
            }
        end:
            Input.held.Clear();
            Input.pressed.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Loads at once, replacing the object list in the middle of a frame. Unity's LoadScene
        /// completes on the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene };
    }
}
