// Stand-in for the Unity engine, not the engine: objects, components and the frame loop that the
// scripts run in, with only the members they call. The host (the example or a test) drives it
// through Host. It draws nothing, plays no sound and detects no collisions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// Puts into the scene a copy of a GameObject, named NAME(Clone), with the same tag and
        /// component types.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject from = (GameObject)original;
            GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in from.components)
            {
                copy.AddComponent(c.GetType());
            }
            return copy;
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Host.doomed.Add(obj);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene)
            {
                Host.scene.Add(this);
            }
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Sees only active objects, as in the engine.
        /// </summary>
        public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs the routine to its first yield at once; Host.Frame runs the rest.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.Advance(new Host.Routine { owner = this, body = routine });
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// The host's part: the scene, the frames, input and contacts.
    /// </summary>
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
            public int frame;
        }

        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        static List<Routine> routines = new List<Routine>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        internal static float[] click;
        static int frame;

        /// <summary>
        /// What OnGUI drew in the last frame: "button LABEL" or "texture NAME", with its rect.
        /// </summary>
        public static List<(string what, Rect rect)> Drawn = new List<(string, Rect)>();

        public static IReadOnlyList<GameObject> Scene => scene;

        /// <summary>
        /// One frame: Start where it has not run, Update, coroutines, OnGUI, then the Destroy calls.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            down = new HashSet<KeyCode>(held.Except(heldBefore));
            List<Component> all = StartAll();
            Send(all, "Update");
            foreach (Routine r in routines.ToList())
            {
                if (!Live(r.owner))
                {
                    routines.Remove(r);
                }
                else if (r.frame != frame && (r.wait -= deltaTime) <= 0)
                {
                    Advance(r);
                }
            }
            Drawn.Clear();
            Send(all, "OnGUI");
            heldBefore = new HashSet<KeyCode>(held);
            click = null;
            Flush();
        }

        public static void Hold(KeyCode key) => held.Add(key);

        public static void Release(KeyCode key) => held.Remove(key);

        /// <summary>
        /// Mouse button 0 goes down at a screen point (from the top left) in the next frame only.
        /// </summary>
        public static void Click(float x, float y) => click = new[] { x, y };

        /// <summary>
        /// The two objects touch: each gets OnCollisionEnter with the other.
        /// </summary>
        public static void Touch(GameObject a, GameObject b)
        {
            // As in the engine, a contact comes after the pending Start calls.
            StartAll();
            Vector3 point = Vector3.Lerp(a.transform.position, b.transform.position, 0.5f);
            foreach ((GameObject self, GameObject other) in new[] { (a, b), (b, a) })
            {
                Collision col = new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = point } } };
                foreach (Component c in self.components.ToList())
                {
                    if (Live(c))
                    {
                        Send(c, "OnCollisionEnter", col);
                    }
                }
            }
            Flush();
        }

        public static void Clear()
        {
            scene.Clear();
            doomed.Clear();
            routines.Clear();
            held.Clear();
            heldBefore.Clear();
            down.Clear();
            Drawn.Clear();
            click = null;
        }

        internal static void Advance(Routine r)
        {
            r.frame = frame;
            routines.Remove(r);
            try
            {
                if (r.body.MoveNext())
                {
                    r.wait = (r.body.Current as WaitForSeconds)?.seconds ?? 0;
                    routines.Add(r);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(r.owner.GetType().Name + " coroutine: " + e.Message);
            }
        }

        static List<Component> StartAll()
        {
            List<Component> all = scene.SelectMany(g => g.components).ToList();
            foreach (MonoBehaviour b in all.OfType<MonoBehaviour>())
            {
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            return all;
        }

        static bool Live(Component c) => !c.destroyed && !c.gameObject.destroyed && c.gameObject.activeInHierarchy && (c as Behaviour)?.enabled != false;

        static void Send(List<Component> all, string message)
        {
            foreach (Component c in all)
            {
                if (Live(c) && (c as MonoBehaviour)?.started != false)
                {
                    Send(c, message);
                }
            }
        }

        /// <summary>
        /// Calls the message by name, public or private; what it throws goes to standard error.
        /// </summary>
        static void Send(Component c, string message, params object[] args)
        {
            MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(c.GetType().Name + "." + message + ": " + e.InnerException.Message);
            }
        }

        static void Flush()
        {
            foreach (Object o in doomed)
            {
                if (o is Component c)
                {
                    c.gameObject.components.Remove(c);
                }
                else if (o is GameObject g)
                {
                    g.transform.parent = null;
                    Remove(g);
                }
                o.destroyed = true;
            }
            doomed.Clear();
        }

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            scene.Remove(g);
            foreach (Transform child in g.transform.children)
            {
                Remove(child.gameObject);
            }
        }
    }
}
