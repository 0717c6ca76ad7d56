// A plain stand-in for the Unity engine: game objects, components and behaviours, with only the
// members that src/ and the start use. It is not Unity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// A shallow copy: new components with the original's field values, placed in the scene.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.components.Clear();
            foreach (var c in original.components)
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is MonoBehaviour m)
                {
                    m.started = false;
                    m.routines = new List<KeyValuePair<IEnumerator, float>>();
                }
                copy.components.Add(k);
            }
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Instantiate(original);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// The object leaves the scene at the end of the frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            obj.destroyed = true;
        }
    }

    public class GameObject
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// A prefab is kept out of the scene; Instantiate places copies of it.
        /// </summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            AddComponent<Transform>();
            if (!prefab)
                scene.Add(this);
        }

        internal bool live
        {
            get { return activeSelf && !destroyed; }
        }

        public Transform transform
        {
            get { return GetComponent<Transform>(); }
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(g => g.live && g.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return scene.Where(g => g.live && g.tag == tag).ToArray();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Objects here have no parents, so this looks at the object itself.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            return GetComponent<T>();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();

        /// <summary>
        /// Runs the routine to its first yield at once; a WaitForSeconds resumes it that much scaled
        /// time later.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add(new KeyValuePair<IEnumerator, float>(routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
        }

        public void StopAllCoroutines()
        {
            routines.Clear();
        }

        /// <summary>
        /// Calls a message by name, private methods included, as Unity does.
        /// </summary>
        internal void Send(string message, params object[] args)
        {
            if (gameObject.live)
                GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public void Rotate(float x, float y, float z)
        {
            eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
        }
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;

        public Rect rect
        {
            get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; }
        }
    }

    public class Camera : Component
    {
        public float orthographicSize;

        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>(); }
        }

        public float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (2f * p.x / Screen.width - 1f) * orthographicSize * aspect,
                c.y + (2f * p.y / Screen.height - 1f) * orthographicSize, c.z + p.z);
        }
    }

    public class Canvas : Component
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color;
    }

    public class AudioSource : Component
    {
        public bool mute;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // An axis-aligned box around the object's position.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class SerializeField : System.Attribute
    {
    }
}
