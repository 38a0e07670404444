/*
 * Stand-in for the Unity engine: objects, components, behaviours and transforms. A GameObject made
 * with new joins the loaded scene; its transform is always a RectTransform. Messages (Awake, Start,
 * OnTriggerEnter2D, Invoke targets...) are found by name, private or public, as Unity does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.keptOnLoad = true;
        }

        /// <summary>
        /// Only a GameObject can be copied here, and a Component argument throws
        /// InvalidCastException, where Unity copies the component's whole object and returns the
        /// matching component. Children are not copied, unlike Unity, which copies the whole
        /// hierarchy. Every instance field is copied, private and non-serialized ones too, where
        /// Unity copies only serialized ones.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            List<Component> made = new List<Component>();
            foreach (Component component in source.components)
            {
                if (component is Transform)
                {
                    copy.transform.CopyFrom((Transform)component);
                    continue;
                }
                Component clone = copy.Attach(component.GetType());
                for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType)
                    if (t != typeof(MonoBehaviour))
                        foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            field.SetValue(clone, field.GetValue(component));
                made.Add(clone);
            }
            foreach (Component clone in made)
                Engine.Awake(clone);
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad, isAsset;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            this.isAsset = isAsset;
            Attach(typeof(RectTransform));
            if (!isAsset)
                Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        internal Component Attach(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Attach(typeof(T));
            if (!isAsset)
                Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>(GetComponents<T>());
            foreach (Transform child in transform.children)
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        /// <summary>Calls the named method, private or not, on every component of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
                if (!component.destroyed)
                    Engine.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == this); }
        public bool IsInvoking() { return Engine.invokes.Any(i => i.target == this); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 local;
        Quaternion unitRotation = Quaternion.identity;

        /// <summary>Kept a unit quaternion when set, as the engine does; one too small to normalize
        /// becomes the identity.</summary>
        public Quaternion rotation
        {
            get { return unitRotation; }
            set
            {
                float m = (float)Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
                unitRotation = m < 1e-5f ? Quaternion.identity : new Quaternion(value.x / m, value.y / m, value.z / m, value.w / m);
            }
        }
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // Only the parent's position is added here, and its rotation and scale are ignored,
            // unlike Unity, where a parent's rotation and scale also shape a child's world
            // position.
            get { return parentTransform == null ? local : parentTransform.position + local; }
            set { local = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 localPosition { get { return local; } set { local = value; } }

        public Vector3 eulerAngles => rotation.eulerAngles;

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) { return children[index]; }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        internal virtual void CopyFrom(Transform source)
        {
            position = source.position;
            rotation = source.rotation;
            localScale = source.localScale;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, anchoredPosition;

        internal override void CopyFrom(Transform source)
        {
            base.CopyFrom(source);
            sizeDelta = ((RectTransform)source).sizeDelta;
            anchoredPosition = ((RectTransform)source).anchoredPosition;
        }
    }
}
