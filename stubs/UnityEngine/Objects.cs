// Stand-in for the Unity engine (not Unity itself): objects, components and transforms, as far as the game's scripts
// and the example use them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies the object (not its children) and its components' fields under a new parent.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name + "(Clone)", original.transform.GetType()) { tag = original.tag, layer = original.layer };
            copy.active = original.active;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.parent = parent;
            foreach (var component in original.components)
            {
                if (component is Transform) continue;
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is Behaviour behaviour) behaviour.awoken = behaviour.started = false;
                copy.components.Add(clone);
            }
            if (!Engine.loading && copy.activeInHierarchy) Engine.Activate(copy);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        /// <summary>Only a Transform type among the components is taken, as the object's transform.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(Array.Find(components, typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found) return found;
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is Behaviour behaviour && !Engine.loading && activeInHierarchy) Engine.Wake(behaviour);
            return component;
        }

        /// <summary>Activating wakes what was not awake and enables it; deactivating stops the coroutines below.</summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (Engine.loading || was == activeInHierarchy) return;
            if (value) Engine.Activate(this);
            else Engine.StopInactiveCoroutines();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                bool wasDisabled = !isEnabled;
                isEnabled = value;
                if (value && wasDisabled && awoken && gameObject.activeInHierarchy) Engine.Send(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(string methodName) =>
            Engine.StartCoroutine(this, (IEnumerator)Engine.Find(GetType(), methodName).Invoke(this, null), methodName);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        /// <summary>Stops only the routines that were started by this name.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (var coroutine in Engine.coroutines)
                if (coroutine.owner == this && coroutine.name == methodName) coroutine.stopped = true;
        }

        public void Invoke(string methodName, float time) => Engine.timers.Add((this, methodName, Time.time + time));
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting it keeps the local position, as SetParent(parent, false) does.</summary>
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
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public void Translate(Vector3 translation) => localPosition += translation;
    }

    public class RectTransform : Transform { }
}
