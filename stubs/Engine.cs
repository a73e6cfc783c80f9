// Stand-in for the Unity engine's objects (UnityEngine): plain classes with only the members that the
// game's scripts and its start call. It is not Unity; Player.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Removes the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) Player.destroyed.Add(obj);
        }

        /// <summary>
        /// In this stub the call does nothing. In Unity it keeps the object alive across scene
        /// loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { }

        /// <summary>
        /// Copies the prefab's whole tree under parent: fields that point inside the prefab point at the
        /// copy's objects, and the copy's Awake runs.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, map);
            copy.name += "(Clone)";
            foreach (var component in map.Values.OfType<Component>())
                for (var type = component.GetType(); type != null; type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(component, Remap(field.GetValue(component), map));
            copy.transform.parent = parent;
            Player.Awake(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            map[original] = copy;
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in original.transform.children)
                Copy(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
                return map.TryGetValue(obj, out var copy) ? copy : obj;
            if (value is Object[] array)
            {
                var copy = (Object[])array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy[i] = (Object)Remap(copy[i], map);
                return copy;
            }
            // A copy gets its own click event, which its own Awake fills.
            if (value is UI.Button.ButtonClickedEvent)
                return new UI.Button.ButtonClickedEvent();
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        public GameObject gameObject => this;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            Player.roots.Add(this);
        }

        /// <summary>
        /// This stub only sets the flag and calls no OnEnable or OnDisable, both of which Unity
        /// calls here.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>Active itself and through all its parents, in the scene.</summary>
        internal bool activeInHierarchy => activeSelf && (transform.parent == null ? Player.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>Positions are screen pixels; there is no rotation or scale.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Player.Detach(gameObject);
                // This stub keeps localPosition when the parent changes, so the world position
                // moves with the new parent. Unity keeps the world position instead.
                parentTransform = value;
                if (value == null) Player.roots.Add(gameObject);
                else value.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public void Translate(Vector3 translation)
        {
            position += translation;
        }
    }

    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Player.StartCoroutine(this, routine);
        }

        /// <summary>Calls the script's own method of that name, if it has one.</summary>
        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>A box of width by height pixels around its object's position.</summary>
    public class Collider2D : Behaviour
    {
        public float width, height;
    }

    /// <summary>Prints what it plays, pauses and resumes.</summary>
    public class AudioSource : Behaviour
    {
        /// <summary>
        /// These AudioSource methods only print a line, where Unity would play, pause or resume the
        /// sound.
        /// </summary>
        public void Play() => Console.WriteLine(gameObject.name + " plays");
        public void Pause() => Console.WriteLine(gameObject.name + " pauses");
        public void UnPause() => Console.WriteLine(gameObject.name + " resumes");
    }

    public class Sprite : Object { }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour { }

    public class HideInInspector : Attribute { }

    public class SerializeField : Attribute { }
}
