// Stand-in for Unity's engine (UnityEngine), not Unity itself: the scene's objects, their scripts,
// the frame loop that the host runs, and scene loading; no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            // Unlike Unity, which runs Awake during AddComponent on an active object, this stub
            // delays Awake until the next PlayerLoop.Frame.
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        /// <summary>Calls the method of that name, private ones too, on each script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Unlike Unity, whose default SendMessage logs an error when no script has the method,
            // this stub does nothing.
            foreach (var script in GetComponents<MonoBehaviour>()) script.Message(methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Transform : Component
    {
        /// <summary>
        /// This is a plain field, so assigning it keeps localPosition. Unity's parent setter keeps
        /// the world position instead.
        /// </summary>
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Unlike Unity, this position ignores the parents' rotation and scale and only adds up
        /// local positions.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void Translate(Vector3 translation)
        {
            position += translation;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal void Message(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(new PlayerLoop.Timer { owner = this, routine = routine });

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            PlayerLoop.timers.Add(new PlayerLoop.Timer { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    /// <summary>The host's side: the current scene's objects, and one call for each frame.</summary>
    public static class PlayerLoop
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();

        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due, repeat;
        }

        static IEnumerable<MonoBehaviour> Scripts() =>
            objects.ToArray().SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(script => script.gameObject.activeInHierarchy);

        public static void Frame(float seconds)
        {
            SceneManager.LoadPending();
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var script in Scripts().Where(script => !script.awoken)) { script.awoken = true; script.Message("Awake"); }
            foreach (var script in Scripts().Where(script => !script.started)) { script.started = true; script.Message("Start"); }
            if (Time.timeScale > 0)
            {
                foreach (var script in Scripts().Where(script => script.started)) script.Message("FixedUpdate");
                Physics2D.Step(Time.deltaTime);
            }
            foreach (var script in Scripts().Where(script => script.started)) script.Message("Update");
            foreach (var timer in timers.ToArray().Where(timer => timer.due <= Time.time))
            {
                if (timer.routine == null) { timer.owner.Message(timer.method); timer.due += timer.repeat; }
                else if (timer.owner.gameObject.activeInHierarchy) Resume(timer);
                else timers.Remove(timer);
            }
            Input.heldBefore = new HashSet<KeyCode>(Input.held);
            SceneManager.LoadPending();
        }

        internal static void Resume(Timer timer)
        {
            timers.Remove(timer);
            if (!timer.routine.MoveNext()) return;
            timer.due = Time.time + (timer.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            timers.Add(timer);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>What builds each scene's objects, registered by the host under the scene's index.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int? pending;

        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void LoadPending()
        {
            if (pending is not int index) return;
            pending = null;
            PlayerLoop.objects.Clear();
            PlayerLoop.timers.Clear();
            scenes[index]();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }
}
