// A plain stand-in for the Unity engine's player loop, time, input, screen and PlayerPrefs, with
// only the members that src/ and the start use. It is not Unity.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The host's side: the start resets the scene and calls Frame once a frame.
    /// </summary>
    public static class Engine
    {
        private static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Reset()
        {
            GameObject.scene.Clear();
            touching.Clear();
            Time.time = 0f;
            Time.timeScale = 1f;
            Input.mouseButtonDown = false;
            Input.touches = new Touch[0];
            Advertisements.Advertisement.ready = false;
            // Every reset seeds the generator with 0, so runs repeat exactly, unlike Unity, whose
            // random state differs between sessions.
            Random.generator = new System.Random(0);
        }

        // Starts, updates, coroutines, gravity, triggers; then the destroyed objects leave.
        public static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            var behaviours = GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started && b.gameObject.live))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (var b in behaviours.Where(b => b.started))
                b.Send("Update");
            foreach (var b in behaviours)
                foreach (var r in b.routines.ToList())
                    if (r.Value <= Time.time && b.gameObject.live && b.routines.Remove(r))
                        b.StartCoroutine(r.Key);
            foreach (var body in Live<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * Time.deltaTime;
                body.transform.position.y += body.velocity.y * Time.deltaTime;
            }
            var colliders = Live<Collider2D>();
            foreach (var a in colliders)
                foreach (var b in colliders.Where(b => b != a))
                {
                    Vector3 p = a.transform.position, q = b.transform.position;
                    if (System.Math.Abs(p.x - q.x) * 2 >= a.size.x + b.size.x || System.Math.Abs(p.y - q.y) * 2 >= a.size.y + b.size.y)
                        touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                        foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                            m.Send("OnTriggerEnter2D", b);
                }
            GameObject.scene.RemoveAll(g => g.destroyed);
        }

        private static List<T> Live<T>()
        {
            return GameObject.scene.Where(g => g.live).Select(g => g.GetComponent<T>()).Where(c => c != null).ToList();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Random
    {
        internal static System.Random generator = new System.Random(0);

        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }
    }

    public enum TouchPhase
    {
        Moved,
        Stationary
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>
    /// Set by the host for a frame.
    /// </summary>
    public static class Input
    {
        public static bool mouseButtonDown;
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 can report a press here, unlike Unity, where other mouse buttons
            // report their own presses.
            return button == 0 && mouseButtonDown;
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 1080x1920, unlike Unity, which reports the real display size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
        public static bool autorotateToLandscapeRight;
        public static bool autorotateToLandscapeLeft;
        public static bool autorotateToPortraitUpsideDown;
    }

    /// <summary>
    /// Integers kept as "key=value" lines in PlayerPrefs.txt in the working folder.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string file = "PlayerPrefs.txt";

        private static Dictionary<string, int> Read()
        {
            return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(l => l[0], l => int.Parse(l[1])) : new Dictionary<string, int>();
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            var values = Read();
            values[key] = value;
            // Each SetInt writes the file at once, unlike Unity, whose PlayerPrefs reach disk on
            // quit or on Save.
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
