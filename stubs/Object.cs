// Stand-in for UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour of the Unity
// engine: the object tree, components and the messages the frame loop (Engine.cs) sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object Instantiate(Object original, Transform parent)
        {
            GameObject source = original as GameObject;
            return Instantiate(original, parent.position + source.transform.localPosition, Quaternion.identity, parent);
        }

        // Clones original with its children, components and their field values, under parent.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            // A component passed as original fails this cast, unlike Unity, which clones the
            // component's whole object and returns the copied component.
            GameObject source = (GameObject)original;
            var map = new Dictionary<object, object>();
            GameObject clone = source.CloneTree(map);
            foreach (var pair in map)
            {
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            }
            clone.name = source.name + "(Clone)";
            clone.transform.SetParent(parent);
            clone.transform.position = position;
            if (!Engine.Loading) clone.Activate();
            return clone;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            // Every instance field is copied here, private and unserialized ones too, and a list
            // or array is shared with the original rather than copied, where Unity copies only
            // serialized fields and gives the clone its own collections.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    f.SetValue(to, value != null && map.TryGetValue(value, out object mapped) ? mapped : value);
                }
            }
            if (from is Behaviour b) ((Behaviour)to).isEnabled = b.isEnabled;
        }

        public static void Destroy(Object obj, float t)
        {
            // Destruction here takes effect at once, so the object compares equal to null right
            // after the call, while Unity waits until the end of the frame. A component passed in
            // fails the cast, where Unity removes just that component.
            if (t > 0) Engine.Schedule(t, () => Destroy(obj, 0), null);
            else ((GameObject)obj).DestroyTree();
        }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Components().FirstOrDefault(c => type.IsInstanceOfType(c));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool isAsset;
        readonly Transform rect;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a new GameObject a plain
            // Transform.
            rect = new RectTransform();
            rect.owner = this;
            components.Add(rect);
            Engine.roots.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get { return rect; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get { return activeSelfFlag && !destroyed && (transform.parent == null ? !isAsset : transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool wasActive = activeInHierarchy;
            activeSelfFlag = value;
            if (Engine.Loading) return;
            // Deactivating sends no OnDisable here, unlike Unity; it only clears the flag so that
            // OnEnable can be sent again on the next activation.
            if (!wasActive && activeInHierarchy) Activate();
            else if (wasActive && !activeInHierarchy) foreach (var b in Engine.Tree(this).SelectMany(g => g.components).OfType<Behaviour>()) b.onEnabledCalled = false;
        }

        // Awake, then OnEnable, on the components of this tree that are active in the hierarchy.
        internal void Activate()
        {
            var list = Engine.Tree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var m in list) m.AwakeOnce();
            foreach (var m in list) m.EnableOnce();
        }

        internal void DestroyTree()
        {
            foreach (var g in Engine.Tree(this).ToList())
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            if (transform.parent != null) transform.parent.children.Remove(transform);
            Engine.roots.Remove(this);
            Engine.DisposeOwned();
        }

        internal GameObject CloneTree(Dictionary<object, object> map)
        {
            var clone = new GameObject(name) { tag = tag, activeSelfFlag = activeSelfFlag };
            Engine.roots.Remove(clone);
            map[this] = clone;
            map[transform] = clone.transform;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localScale = transform.localScale;
            foreach (var c in components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.owner = clone;
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in transform.children) child.gameObject.CloneTree(map).transform.SetParent(clone.transform);
            return clone;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            return Engine.Tree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.owner = this;
            components.Add(c);
            if (!Engine.Loading && activeInHierarchy && c is MonoBehaviour m)
            {
                m.AwakeOnce();
                m.EnableOnce();
            }
            return c;
        }

        // Only objects active in the hierarchy are found, as in Unity.
        public static GameObject Find(string name)
        {
            return Engine.Objects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Objects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner?.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        internal bool onEnabledCalled;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                // Disabling sends no OnDisable here, unlike Unity.
                if (!value) onEnabledCalled = false;
                else if (!Engine.Loading && owner != null && owner.activeInHierarchy && this is MonoBehaviour m) m.EnableOnce();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal void AwakeOnce()
        {
            if (awoken) return;
            awoken = true;
            Engine.Send(this, "Awake");
        }

        internal void EnableOnce()
        {
            if (!isEnabled || onEnabledCalled) return;
            onEnabledCalled = true;
            Engine.Send(this, "OnEnable");
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(time, () => Engine.Send(this, methodName, true), this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Step(routine, this);
            return new Coroutine();
        }
    }

    public class Coroutine { }
    public class WaitForEndOfFrame { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}
