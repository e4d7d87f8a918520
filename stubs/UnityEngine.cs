// Stand-in for the Unity engine (UnityEngine): not Unity, a plain .NET replacement with only the
// members the game's scripts call, so that they run on .NET. Objects, components, MonoBehaviour
// messages and coroutines on an engine clock. What a player would see or hear is written to
// standard output, one line each.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public class GameObject : Object
    {
        public static readonly List<GameObject> roots = new List<GameObject>();

        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            roots.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Component AddComponent(Type type)
        {
            // Unity calls Awake on an added MonoBehaviour at once when its object is active; this
            // stub sends no message here.
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public IEnumerable<Component> GetComponents()
        {
            return components;
        }

        /// <summary>An object that becomes active in a loaded scene gets its first Awake, as in Unity.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;

            // Only Awake is sent: unlike Unity, activating calls no OnEnable and deactivating
            // calls no OnDisable.
            if (value && Engine.loaded && activeInHierarchy)
            {
                foreach (MonoBehaviour behaviour in Engine.Behaviours(transform))
                {
                    Engine.Awake(behaviour);
                }
            }
        }

        /// <summary>
        /// Finds an active object by name or by the end of its path ("ResetButton/Panel"). Children
        /// are searched before their parent.
        /// </summary>
        public static GameObject Find(string path)
        {
            return Search(path, true);
        }

        public static GameObject Search(string path, bool activeOnly)
        {
            foreach (GameObject root in roots.ToList())
            {
                Transform found = root.transform.Search("/" + path, activeOnly);

                if (found != null)
                {
                    return found.gameObject;
                }
            }

            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>What the start's show command prints of this component, or null.</summary>
        public virtual string Describe()
        {
            return null;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        readonly List<Transform> children = new List<Transform>();

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            // Unlike Unity, the old parent keeps this child in its list, and a null parent throws
            // here instead of making the object a root.
            GameObject.roots.Remove(gameObject);
            parent = newParent;
            newParent.children.Add(this);
        }

        /// <summary>Follows a path of child names; inactive children are found too.</summary>
        public Transform Find(string path)
        {
            Transform current = this;

            foreach (string part in path.Split('/'))
            {
                current = current.children.FirstOrDefault(child => child.name == part);

                if (current == null)
                {
                    return null;
                }
            }

            return current;
        }

        public Transform FindChild(string path)
        {
            return Find(path);
        }

        public string Path()
        {
            return parent == null ? name : parent.Path() + "/" + name;
        }

        internal Transform Search(string pathEnd, bool activeOnly)
        {
            if (activeOnly && !gameObject.activeSelf)
            {
                return null;
            }

            foreach (Transform child in children)
            {
                Transform found = child.Search(pathEnd, activeOnly);

                if (found != null)
                {
                    return found;
                }
            }

            return ("/" + Path()).EndsWith(pathEnd) ? this : null;
        }

        public IEnumerable<Transform> Descendants()
        {
            yield return this;

            foreach (Transform child in children.ToList())
            {
                foreach (Transform descendant in child.Descendants())
                {
                    yield return descendant;
                }
            }
        }

        public override string Describe()
        {
            string position = (localPosition.x != 0f ? " x=" + localPosition.x : string.Empty) + (localPosition.y != 0f ? " y=" + localPosition.y : string.Empty);
            return position == string.Empty ? null : position.Substring(1);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            // Coroutines go on even after their object is deactivated, unlike Unity, which stops
            // them then.
            Engine.coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        internal void Message(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);

            try
            {
                method?.Invoke(this, null);
            }
            catch (TargetInvocationException exception)
            {
                Engine.Print("error: " + exception.InnerException);
            }
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Coroutine : YieldInstruction
    {
        readonly IEnumerator routine;
        object waitingFor;
        float resumeAt;
        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        internal void Resume()
        {
            if (done || (waitingFor is WaitForSeconds && Time.time < resumeAt - 0.0001f)
                || (waitingFor is Coroutine && !((Coroutine)waitingFor).done)
                || (waitingFor is AsyncOperation && !((AsyncOperation)waitingFor).isDone))
            {
                return;
            }

            try
            {
                done = !routine.MoveNext();
            }
            catch (Exception exception)
            {
                done = true;
                Engine.Print("error: " + exception);
            }

            waitingFor = done ? null : routine.Current;

            if (waitingFor is WaitForSeconds)
            {
                resumeAt = Time.time + ((WaitForSeconds)waitingFor).seconds;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone;
    }

    /// <summary>The stand-in's own player loop: the start calls it to awake, start and run frames.</summary>
    public static class Engine
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        public static bool loaded;
        static int frameCount;

        public static void Print(string line)
        {
            Console.WriteLine(line);
        }

        public static List<MonoBehaviour> Behaviours(Transform root)
        {
            return root.Descendants().Where(t => t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.GetComponents().OfType<MonoBehaviour>()).ToList();
        }

        public static void Awake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                behaviour.Message("Awake");
            }
        }

        public static void Start(MonoBehaviour behaviour)
        {
            if (!behaviour.started)
            {
                behaviour.started = true;
                behaviour.Message("Start");
            }
        }

        /// <summary>One frame: Start for new behaviours, Update, then the coroutines that can go on.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.time = frameCount * Time.deltaTime;

            foreach (MonoBehaviour behaviour in GameObject.roots.ToList().SelectMany(root => Behaviours(root.transform)))
            {
                // Start runs here even for a disabled behaviour, unlike Unity, which waits until
                // it is enabled.
                Start(behaviour);

                if (behaviour.enabled)
                {
                    behaviour.Message("Update");
                }
            }

            foreach (Coroutine coroutine in coroutines.ToList())
            {
                coroutine.Resume();
            }

            coroutines.RemoveAll(coroutine => coroutine.done);
        }
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// Every frame is a fixed 0.02 seconds, so after n frames Time.time is n times 0.02; Unity
        /// measures the real frame time.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
