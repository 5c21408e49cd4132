// Stand-in for the Unity engine (not Unity itself): objects, components and transforms, as the scripts use them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal float destroyAt = float.PositiveInfinity;

        // Copies the object and its components; fields that point into the original point into the copy.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            var map = new Dictionary<Object, Object> { [original] = copy, [original.transform] = copy.transform };
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.destroyAt = float.PositiveInfinity;
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                map[component] = clone;
                copy.components.Add(clone);
            }
            foreach (var clone in copy.components)
                for (var type = clone.GetType(); type != typeof(object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(clone) is Object value && map.TryGetValue(value, out var mapped)) field.SetValue(clone, mapped);
            foreach (var behaviour in copy.components.OfType<MonoBehaviour>().ToList()) behaviour.Send("Awake");
            return copy;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            obj.destroyAt = Math.Min(obj.destroyAt, Time.time + t);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        readonly bool inScene;
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform { gameObject = this };
            if (inScene) scene.Add(this);
        }

        /// <summary>
        /// Only flips the flag, unlike Unity, which also sends OnEnable or OnDisable to the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (inScene) (component as MonoBehaviour)?.Send("Awake");
            return component;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.activeSelf && g.tag == tag).ToArray();

        // Calls the method on every MonoBehaviour of the object, enabled or not, as Unity does.
        public void SendMessage(string methodName, object value)
        {
            // A name that no behaviour declares is skipped silently, unlike Unity, whose
            // SendMessage reports an error by default when nothing receives it.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Send(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 up => rotation * Vector3.up;

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public void LookAt(Transform target, Vector3 worldUp) => rotation = Quaternion.LookRotation(target.position - position, worldUp);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, while in Unity enabled is a property whose change sends
        /// OnEnable or OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Repeat(this, methodName, time, repeatRate);

        // Finds the method by name, public or private, as Unity does with its messages.
        internal void Send(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}
