// Stand-in for the Unity engine (not the engine): objects, components and the transform hierarchy,
// written from the calls that the game's scripts and the example make, with Unity's null rules.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Instantiate(original);
            Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        /// <summary>Copies the object, its children and components, then wakes the copy.</summary>
        public static Object Instantiate(Object original)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            // Only GameObjects and components can be copied here. Any other Object, such as a
            // Material, fails this cast, where Unity copies assets as well.
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy;
            using (Engine.Defer())
            {
                copy = Clone(source, null, map);
                copy.name = source.name + "(Clone)";
                foreach (Object o in map.Values)
                    if (o is Component k && !(k is Transform))
                        Remap(k, map);
            }
            return map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            g.tag = source.tag;
            g.self = source.self;
            g.transform.parent = parent;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // This is a shallow copy, so lists and any references outside the copied hierarchy
                // stay shared with the source. Unity gives a serialized list its own copy in the
                // clone.
                var k = (Component)c.MemberwiseClone();
                k.gameObject = g;
                k.awoken = k.started = false;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, g.transform, map);
            return g;
        }

        // Points references into the copied hierarchy at their copies; arrays are copied too.
        static void Remap(Component k, Dictionary<Object, Object> map)
        {
            for (Type t = k.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(k);
                    if (v is Object o && map.TryGetValue(o, out Object m))
                        f.SetValue(k, m);
                    else if (v is Array a)
                    {
                        a = (Array)a.Clone();
                        for (int i = 0; i < a.Length; i++)
                            if (a.GetValue(i) is Object e && map.TryGetValue(e, out Object n))
                                a.SetValue(n, i);
                        f.SetValue(k, a);
                    }
                }
        }

        /// <summary>
        /// Destruction is immediate here: the object reads as null and leaves its parent and the
        /// scene at once, while Unity waits until after the current frame's update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (!o)
                return;
            o.destroyed = true;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray())
                    Destroy(child.gameObject);
                foreach (Component c in g.components)
                    c.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                Engine.objects.Remove(g);
            }
            else if (o is Component c)
                c.gameObject.components.Remove(c);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o is Component c ? c.gameObject : (GameObject)o;
            g.transform.root.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true, keep, asset;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.objects.Add(this);
            foreach (Type t in components.Where(t => t != typeof(RectTransform)))
                AddComponent(t);
        }

        public bool activeSelf => self;
        public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            self = value;
            if (!was && activeInHierarchy)
                Engine.Activated(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Depth first, on active objects only, this one included.</summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default;
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null)
                    found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            Engine.coroutines.Add(co);
            co.Step();
            return co;
        }
    }

    public class Transform : Component
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => up;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                up?.children.Remove(this);
                up = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform root => up == null ? this : up.root;
        Vector3 lossyScale => up == null ? localScale : Vector3.Scale(up.lossyScale, localScale);
        internal float maxScale => Math.Max(Math.Abs(lossyScale.x), Math.Max(Math.Abs(lossyScale.y), Math.Abs(lossyScale.z)));

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + up.rotation * Vector3.Scale(up.lossyScale, localPosition);
            set
            {
                if (up == null)
                    localPosition = value;
                else
                {
                    Vector3 s = up.lossyScale, v = Quaternion.Inverse(up.rotation) * (value - up.position);
                    localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
                }
            }
        }

        public Quaternion rotation
        {
            get => up == null ? localRotation : up.rotation * localRotation;
            set => localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>
        /// Only a direct child whose name matches exactly is found. Unity's Transform.Find also
        /// follows paths such as a/b.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(t => t.name == name);

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        /// <summary>Turns forward to the target, with world up kept up.</summary>
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    /// <summary>A UI object's transform; position is in screen pixels, sizeDelta its size.</summary>
    public class RectTransform : Transform
    {
        public Vector2 offsetMin, offsetMax, sizeDelta;
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// The rect is taken as centred on its position, with sizeDelta as its full size and no
        /// camera. Unity tests against the rect's real corners, so pivot and anchors matter there.
        /// </summary>
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) =>
            Math.Abs(screenPoint.x - rect.position.x) <= rect.sizeDelta.x / 2 && Math.Abs(screenPoint.y - rect.position.y) <= rect.sizeDelta.y / 2;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
