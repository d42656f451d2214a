// Stand-in for the Unity engine, not the engine: input, time, GUI, resources and the components the
// scripts use, with only the members they call. Sound, animation and light keep only their state;
// there is no gravity and no collision detection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        R,
        LeftShift,
        G,
        F,
        Mouse0
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.held.Contains(key);

        /// <summary>
        /// True only in the first frame a key is held.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => Host.down.Contains(key);

        public static bool GetMouseButton(int button) => button == 0 && (GetKey(KeyCode.Mouse0) || Host.click != null);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// Never returns max.
        /// </summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Screen
    {
        public static int width => 800;

        public static int height => 600;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString() => FormattableString.Invariant($"(x {x:0.##}, y {y:0.##}, width {width:0.##}, height {height:0.##})");
    }

    public static class GUI
    {
        /// <summary>
        /// True in the frame in which a click falls inside the rect.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            Host.Drawn.Add(("button " + text, position));
            float[] c = Host.click;
            return c != null && c[0] >= position.x && c[0] < position.x + position.width && c[1] >= position.y && c[1] < position.y + position.height;
        }

        public static void DrawTexture(Rect position, Texture image) => Host.Drawn.Add(("texture " + image?.name, position));
    }

    /// <summary>
    /// Reads the Resources folder beside the assemblies: NAME.png is a Texture, and NAME.prefab a
    /// GameObject template kept out of the scene, whose first line is its tag and each further line
    /// a component's type name.
    /// </summary>
    public static class Resources
    {
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object found))
            {
                return found;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".png"))
            {
                found = new Texture { name = path };
            }
            else if (File.Exists(file + ".prefab"))
            {
                string[] lines = File.ReadAllLines(file + ".prefab").Where(l => l.Trim() != "").ToArray();
                GameObject template = new GameObject(path, false) { tag = lines[0].Trim() };
                foreach (string type in lines.Skip(1))
                {
                    template.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(type.Trim())).First(t => t != null));
                }
                found = template;
            }
            return loaded[path] = found;
        }
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AnimationClip : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
        {
        }
    }

    public class Light : Behaviour
    {
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public class CharacterController : Component
    {
        /// <summary>
        /// Moves by speed times deltaTime along X and Z.
        /// </summary>
        public void SimpleMove(Vector3 speed) => transform.position = transform.position + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
    }

    /// <summary>
    /// A body of mass 1 with no gravity and no drag.
    /// </summary>
    public class Rigidbody : Component
    {
        Vector3 velocity;

        public void AddForce(Vector3 force) => velocity = velocity + force * 0.02f;

        void Update()
        {
            transform.position = transform.position + velocity * Time.deltaTime;
        }
    }
}
