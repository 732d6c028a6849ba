// Stands in for Unity's objects: Object, GameObject, Component, Behaviour, MonoBehaviour and ScriptableObject.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o && this == o; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static void DestroyImmediate(Object obj)
        {
            // Only game objects and components other than Transform are handled. Destroying a
            // Transform silently does nothing here, where Unity logs an error. Any other object,
            // such as a ScriptableObject, is left undestroyed here, while Unity destroys it.
            if (obj is GameObject go)
            {
                Engine.Destroy(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                Engine.StopRoutines();
            }
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// The new() constraint belongs to this stub; Unity's CreateInstance&lt;T&gt; asks only for
        /// a ScriptableObject type.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool loaded;
        public Transform transform;
        public int layer;
        public string tag = "Untagged";

        public GameObject(string name, params System.Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            foreach (System.Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                AddComponent(type);
            }
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public GameObject gameObject { get { return this; } }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelf = value;
            if (loaded && was != activeInHierarchy)
            {
                if (value)
                {
                    Engine.Activate(this);
                }
                else
                {
                    Engine.Deactivate(this);
                }
            }
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        Component AddComponent(System.Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(c => require.type.IsInstanceOfType(c)))
                {
                    AddComponent(require.type);
                }
            }
            Component component = (Component)System.Activator.CreateInstance(type);
            component.gameObject = this;
            Serialize(component);
            components.Add(component);
            if (loaded && activeInHierarchy && component is Behaviour b)
            {
                Engine.Wake(b);
            }
            return component;
        }

        // As Unity's serializer does, fills the empty fields a scene would hold: events, serializable classes, arrays and strings.
        static void Serialize(Component component)
        {
            for (System.Type t = component.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    System.Type type = f.FieldType;
                    if (f.GetValue(component) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || typeof(Object).IsAssignableFrom(type))
                    {
                        continue;
                    }
                    if (type.IsArray)
                    {
                        f.SetValue(component, System.Array.CreateInstance(type.GetElementType(), 0));
                    }
                    else if (type == typeof(string))
                    {
                        f.SetValue(component, "");
                    }
                    else if (type.IsClass && type.IsDefined(typeof(System.SerializableAttribute), false) && type.GetConstructor(System.Type.EmptyTypes) != null)
                    {
                        f.SetValue(component, System.Activator.CreateInstance(type));
                    }
                }
            }
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        // Like Unity's, only components on active objects are listed.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            if (activeInHierarchy)
            {
                found.AddRange(components.OfType<T>());
                foreach (Transform child in transform.children)
                {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>());
                }
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        GameObject owner;
        /// <summary>
        /// The component's name is copied once from its game object, so renaming the game object
        /// later leaves the component's name stale; in Unity a component's name always reads and
        /// writes its game object's name.
        /// </summary>
        public GameObject gameObject { get { return owner; } internal set { owner = value; name = value.name; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken;
        internal bool enableCalled;
        internal bool started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (gameObject.loaded && gameObject.activeInHierarchy)
                {
                    if (value)
                    {
                        Engine.Wake(this);
                    }
                    else
                    {
                        Engine.Disable(this);
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartRoutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Engine.routines.RemoveAll(r => r.owner == this);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.clock + time });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int resumeFrame;
    }
}
