// Stand-in for the Unity engine (UnityEngine core module): a plain stand-in, not the engine.
// Objects, GameObjects and components with the lifecycle that Unity's player loop gives them (see PlayerLoop.cs).
// No rendering and no physics: only what the game's scripts, the example host and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c && c.gameObject != null ? c.gameObject.name : objectName; }
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else objectName = value; }
        }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        // Unity reports a destroyed object as null.
        public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null) && !exists.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>Destroys a GameObject (or removes a component) at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) PlayerLoop.destroyQueue.Add(obj);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            GameObject clone = GameObject.CloneOf(source, null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            PlayerLoop.Place(clone);
            if (original is GameObject) return clone as T;
            return clone.GetComponent(original.GetType()) as T;
        }

        /// <summary>The scene's objects (GameObjects) or components of that type, inactive ones too when asked.</summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var objects = PlayerLoop.SceneObjects().Where(g => includeInactive || g.activeInHierarchy);
            if (typeof(T) == typeof(GameObject)) return objects.Cast<T>().ToArray();
            return objects.SelectMany(g => g.components.OfType<T>()).ToArray();
        }

    }

    public class Sprite : Object
    {
        /// <summary>
        /// Unity gives Sprite no public constructor: sprites come from assets or Sprite.Create.
        /// Here a name alone makes one.
        /// </summary>
        public Sprite(string name) { this.name = name; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool isAsset;          // a prefab: not part of any scene
        /// <summary>
        /// Any string is accepted, and an unknown tag found through FindGameObjectWithTag gives
        /// null. Unity throws for a tag that is not defined in its tag manager.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<RectTransform>();
            PlayerLoop.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            var before = Behaviours(true).Where(b => b.isActiveAndEnabled).ToList();
            activeSelf = value;
            if (value) PlayerLoop.Wake(this);
            else foreach (var b in before) PlayerLoop.Disable(b, true);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour) PlayerLoop.Wake(this);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Subtree().Where(g => g == this || g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return this;
            foreach (var child in transform.children.ToList())
                foreach (var g in child.gameObject.Subtree()) yield return g;
        }

        internal IEnumerable<MonoBehaviour> Behaviours(bool withChildren)
        {
            return (withChildren ? Subtree() : new[] { this }).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return PlayerLoop.SceneObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return PlayerLoop.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        /// <summary>Finds an active scene object by name (Unity's GameObject.Find).</summary>
        public static GameObject Find(string name)
        {
            return PlayerLoop.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>Calls the method of that name on every script of this object, as Unity does for its messages.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in Behaviours(false))
            {
                var m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A method that no script has is skipped silently. Unity's default
                // SendMessageOptions.RequireReceiver logs an error when nothing receives the
                // message.
                if (m == null) continue;
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        // Copies an object with its children and components; references inside the copy point at the copied parts.
        internal static GameObject CloneOf(GameObject source, Dictionary<Object, Object> map)
        {
            bool top = map == null;
            map = map ?? new Dictionary<Object, Object>();
            var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            PlayerLoop.Unregister(copy);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in source.transform.children)
                CloneOf(child.gameObject, map).transform.SetParent(copy.transform);
            if (!top) return copy;
            foreach (var pair in map)
            {
                if (!(pair.Key is Component from) || from is Transform) continue;
                // Copies every instance field, private and non-serialized ones too, from the
                // component's type up to but not including Component's own fields. Unity copies
                // only serialized fields.
                for (var t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(pair.Value, Remap(f.GetValue(from), map));
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var to) ? to : o;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // World position is only the sum of the ancestors' local positions. Unlike Unity,
            // parent rotation and scale are ignored: a child at local (1,0,0) under a parent at
            // (5,0,0) is at (6,0,0) however the parent is turned.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

        /// <summary>
        /// Keeps localPosition as it was, so the world position moves with the new parent. Unity's
        /// one-argument SetParent keeps the world position instead.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            if (newParent != null) PlayerLoop.Unregister(gameObject);
        }
    }

    /// <summary>Every object's transform here is a RectTransform, so UI graphics can reach theirs.</summary>
    public class RectTransform : Transform { }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                bool wasActive = isActiveAndEnabled;
                isEnabled = value;
                if (this is MonoBehaviour mb)
                {
                    if (value) PlayerLoop.Wake(gameObject);
                    else if (wasActive) PlayerLoop.Disable(mb, false);
                }
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnableCalled;
        internal readonly List<PlayerLoop.Routine> routines = new List<PlayerLoop.Routine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new PlayerLoop.Routine(this, routine);
            routines.Add(r);
            r.Step();
            return new Coroutine();
        }

    }

    public sealed class Coroutine { }

    public class Collider : Component { }
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;
    }
    public class WheelCollider : Component { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        public float volume = 1f;
        /// <summary>No sound device here.</summary>
        public void Play() { }
    }

    public class ParticleSystem : Component
    {
        public struct EmissionModule
        {
            internal ParticleSystem owner;
            public bool enabled { get { return owner.emissionEnabled; } set { owner.emissionEnabled = value; } }
        }

        internal bool emissionEnabled = true;
        public EmissionModule emission { get { return new EmissionModule { owner = this }; } }
        public float emissionRate { get; set; }
        public int maxParticles { get; set; } = 1000;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute
    {
        public readonly float height;
        public SpaceAttribute(float height) { this.height = height; }
    }
}
