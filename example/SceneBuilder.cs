using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RallyHost
{
    /// <summary>
    /// Does what a Unity scene file does: creates objects, puts scripts on them and fills their serialized fields.
    /// A field already set by the builder stays; a script field points at the scene's instance of that script;
    /// any other object field gets a new object named after the field, under the script's own object.
    /// </summary>
    public class SceneBuilder
    {
        readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

        public GameObject Obj(string name, GameObject parent = null, string tag = null)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform);
            if (tag != null) go.tag = tag;
            return go;
        }

        public T Add<T>(GameObject go) where T : MonoBehaviour
        {
            var script = go.AddComponent<T>();
            scripts.Add(script);
            return script;
        }

        /// <summary>The common parts of every scene: the main camera and the event system.</summary>
        public void Basics()
        {
            Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
            EventSystem.current = Add<EventSystem>(Obj("EventSystem"));
        }

        /// <summary>Gives every unset object field of the script an object (script fields wait for FillAll).</summary>
        public void Fill(MonoBehaviour script) { Fill(script, false); }

        /// <summary>Fills what is left in every script, script fields included.</summary>
        public void FillAll()
        {
            foreach (var s in scripts.ToList()) Fill(s, true);
        }

        void Fill(MonoBehaviour script, bool withScripts)
        {
            foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var type = f.FieldType;
                if (!typeof(UnityEngine.Object).IsAssignableFrom(type)) continue;
                var current = f.GetValue(script) as UnityEngine.Object;
                if (current != null) continue;
                if (typeof(MonoBehaviour).IsAssignableFrom(type) && !(type.Namespace ?? "").StartsWith("UnityEngine"))
                {
                    if (withScripts) f.SetValue(script, scripts.FirstOrDefault(s => type.IsInstanceOfType(s)));
                    continue;
                }
                f.SetValue(script, Make(type, f.Name, script.gameObject));
            }
        }

        public UnityEngine.Object Make(Type type, string name, GameObject parent)
        {
            var requested = type;
            if (type == typeof(Sprite)) return new Sprite(name);
            var go = Obj(name, parent);
            if (type == typeof(GameObject) && name.EndsWith("Button", StringComparison.OrdinalIgnoreCase)) type = typeof(Button);
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform)) return go.transform;
            if (type == typeof(Button)) go.AddComponent<Image>();
            var component = go.AddComponent(type);
            return typeof(GameObject).IsAssignableFrom(requested) ? go : component;
        }

        public T[] Many<T>(string prefix, int count, GameObject parent, int first = 0) where T : UnityEngine.Object
        {
            return Enumerable.Range(first, count).Select(i => (T)Make(typeof(T), prefix + i, parent)).ToArray();
        }
    }
}
