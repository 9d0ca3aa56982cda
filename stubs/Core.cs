// Stand-in for the Unity engine, which can't be had here: only the members that src/ and the start program
// call, written from those callers. No renderer: the start program prints the board instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // the components of the loaded scene's active objects
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // itself first, then its children, depth first
        public T GetComponentInChildren<T>()
        {
            T component = GetComponent<T>();
            for (int i = 0; component == null && i < transform.children.Count; i++)
            {
                component = transform.children[i].gameObject.GetComponentInChildren<T>();
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
    }

    // position is the parent's position plus localPosition: rotation and scale are not passed on to children
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform Find(string n)
        {
            return children.FirstOrDefault(child => child.name == n);
        }
    }

    public class MonoBehaviour : Component
    {
        // the coroutines under way, resumed each frame by the start program
        public readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        // runs the coroutine up to its first yield, as the engine does
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Material : Object
    {
    }

    public class MeshRenderer : Component
    {
        public Material material { get; set; }
    }

    public class WaitForSecondsRealtime
    {
        readonly float end;

        public WaitForSecondsRealtime(float time)
        {
            end = Time.realtimeSinceStartup + time;
        }

        public bool keepWaiting => Time.realtimeSinceStartup < end;
    }

    public static class Time
    {
        // seconds on the start program's clock, moved on frame by frame
        public static float realtimeSinceStartup;
    }

    public static class Input
    {
        // set by the start program where the player clicks
        public static Vector3 mousePosition;
    }

    // the engine's log goes to standard error, beside the board
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}
