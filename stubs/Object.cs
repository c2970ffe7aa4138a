// Stand-in for the Unity engine's object model (UnityEngine): objects, components, behaviours and
// their messages, transforms, and coroutine waits. The player loop that drives them is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>A destroyed object reads false and compares equal to null, as in the engine.</summary>
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        /// <summary>Takes effect at the end of the frame in which t seconds have passed.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (obj) Host.DestroyLater(obj, t);
        }

        public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = ((GameObject)original).Clone(original.name + "(Clone)");
            copy.transform.position = position;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (Get(required.type) == null) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            Host.Awake(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)Get(typeof(T));

        Component Get(Type type) => components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);

        /// <summary>Finds an active object by its exact name.</summary>
        public static GameObject Find(string name) =>
            Host.objects.Find(o => o.name == name && o.activeInHierarchy && !o.destroyed);

        /// <summary>
        /// Calls the named method on this object's live behaviours, handing value on where the
        /// method takes one, and runs it as a coroutine where it returns IEnumerator.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour behaviour && behaviour.Live) behaviour.Call(methodName, value);
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        /// <summary>A copy of this object, its components and children, in the scene.</summary>
        internal GameObject Clone(string copyName)
        {
            var copy = new GameObject(copyName) { tag = tag, activeSelf = activeSelf };
            copy.transform.localScale = transform.localScale;
            copy.transform.eulerAngles = transform.eulerAngles;
            var added = new List<Component>();
            foreach (Component c in components)
                if (!(c is Transform)) { Component clone = c.CloneFor(copy); copy.components.Add(clone); added.Add(clone); }
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject child = transform.GetChild(i).gameObject.Clone(transform.GetChild(i).name);
                child.transform.SetParent(copy.transform);
                child.transform.localPosition = transform.GetChild(i).localPosition;
            }
            added.ForEach(Host.Awake);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CloneFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal bool started;

        /// <summary>Gets Update and messages: not destroyed, enabled, on an object active in the hierarchy.</summary>
        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy;

        /// <summary>Starts the named IEnumerator method of this behaviour.</summary>
        public void StartCoroutine(string methodName) => Call(methodName, null);

        internal void Call(string methodName, object value)
        {
            var key = (GetType(), methodName);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            object result = method.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
            if (result is IEnumerator routine) Host.StartCoroutine(this, routine);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type) { this.type = type; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// A translation-only hierarchy: a child's world position is its parent's plus its local one.
    /// hasChanged is set only by a write that changes a value.
    /// </summary>
    public sealed class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 local, scale = Vector3.one, euler;

        public bool hasChanged = true;

        public Vector3 localPosition { get => local; set => Write(ref local, value); }
        public Vector3 position
        {
            get => parentTransform is null ? local : parentTransform.position + local;
            set => localPosition = parentTransform is null ? value : value - parentTransform.position;
        }
        public Vector3 localScale { get => scale; set => Write(ref scale, value); }
        public Vector3 eulerAngles
        {
            get => euler;
            set => Write(ref euler, new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)));
        }

        /// <summary>The game turns things about z only, which leaves forward along +z.</summary>
        public Vector3 forward => Vector3.forward;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public void Rotate(Vector3 eulers, Space relativeTo) => eulerAngles = euler + eulers;

        void Write(ref Vector3 field, Vector3 value)
        {
            if (field.Equals(value)) return;
            field = value;
            hasChanged = true;
        }

        static float Wrap(float angle) => (angle % 360f + 360f) % 360f;
    }
}
