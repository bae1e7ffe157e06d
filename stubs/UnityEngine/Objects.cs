// Plain stand-in of the Unity engine's object model (Object, Component, MonoBehaviour, GameObject,
// Transform): only the members the game's scripts call. Engine.cs drives it in place of the player.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>
        /// Unlike Unity, which copies the original with its components and children, this stub
        /// builds a new empty GameObject. It has only a Transform and the original's name with
        /// "(Clone)" added.
        /// </summary>
        public static Object Instantiate(Object original) => new GameObject(original.name + "(Clone)");

        /// <summary>
        /// Destruction here is immediate: the object leaves Engine.objects and is flagged at once.
        /// Unity delays destruction until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.destroy();
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal bool runs => !destroyed && gameObject.activeInHierarchy;

        public void Invoke(string methodName, float time) => Engine.invoke(this, methodName, time);

        internal void wake()
        {
            if (!awoken)
            {
                awoken = true;
                call("Awake");
            }
            call("OnEnable");
        }

        // Calls a message method as Unity does: by name, private or public, declared here or on a base class.
        internal void call(string method)
        {
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (info == null)
                {
                    continue;
                }
                try
                {
                    info.Invoke(this, null);
                }
                catch (TargetInvocationException e)
                {
                    // Like the player: the exception is logged and the other scripts go on.
                    Console.WriteLine(e.InnerException);
                }
                return;
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T));
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy && !Engine.building)
            {
                behaviour.wake();
            }
            return component;
        }

        public T GetComponent<T>() => (T)(object)components.Find(c => c is T);

        public T[] GetComponents<T>() => components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (!Engine.building && wasActive != activeInHierarchy)
            {
                notify(value);
            }
        }

        void notify(bool active)
        {
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                if (active)
                {
                    behaviour.wake();
                }
                else
                {
                    behaviour.call("OnDisable");
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.notify(active);
                }
            }
        }

        internal void destroy()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            Engine.objects.Remove(this);
            transform.parent = null;
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.destroy();
            }
        }
    }

    // Rotations are kept but not composed: the game only copies them.
    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Quaternion rotation { get => localRotation; set => localRotation = value; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
            }
        }

        /// <summary>
        /// Parent scales are multiplied axis by axis with no rotation applied, unlike Unity, where
        /// a rotated parent changes lossyScale.
        /// </summary>
        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                Vector3 scale = parent == null ? Vector3.one : parent.lossyScale;
                Vector3 offset = parent == null ? value : value - parent.position;
                localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
            }
        }

        /// <summary>
        /// Only a direct child's exact name matches here. Unity's Transform.Find also takes a
        /// slash-separated path to deeper children.
        /// </summary>
        public Transform Find(string name) => children.Find(c => c.gameObject.name == name);
    }
}
