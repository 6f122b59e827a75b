// Stand-in for the Unity engine's player loop, scenes, yield instructions and PlayerPrefs (plain stand-in).
// Scene objects get Awake then OnEnable while active in hierarchy (an inactive one the first time it is activated),
// Start once before their first Update, OnDisable when deactivated; Update every frame; coroutines resumed per frame;
// Destroy and scene loads carried out at the end of the frame. Scenes are made by builders the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pendingScene;
        static int frameCount;
        static bool building;
        internal static string activeScene = "";

        /// <summary>Called with the scene's name after each scene load.</summary>
        public static event Action<string> SceneLoaded;

        /// <summary>The host registers the builder that makes a scene's objects, as a Unity scene file would.</summary>
        public static void RegisterScene(string name, Action builder) { builders[name] = builder; }
        public static bool HasScene(string name) { return builders.ContainsKey(name); }

        /// <summary>Loads a scene now: the old one is unloaded, the builder runs, then Awake/OnEnable.</summary>
        public static void LoadSceneNow(string name)
        {
            if (!builders.TryGetValue(name, out var builder)) throw new ArgumentException("Scene '" + name + "' is not registered");
            foreach (var g in roots.ToList())
            {
                foreach (var b in g.Behaviours(true)) if (b.isActiveAndEnabled && b.onEnableCalled) Disable(b, true);
                foreach (var o in g.Subtree()) { o.destroyed = true; foreach (var c in o.components) c.destroyed = true; }
            }
            roots.Clear();
            destroyQueue.Clear();
            UnityEngine.EventSystems.EventSystem.current = null;
            activeScene = name;
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (var g in roots.ToList()) Wake(g);
            SceneLoaded?.Invoke(name);
        }

        internal static void RequestLoad(string name)
        {
            if (!builders.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            pendingScene = name;
        }

        /// <summary>Marks an object as an asset (a prefab): out of the scene, no messages, only a source for Instantiate.</summary>
        public static GameObject MakePrefab(GameObject g)
        {
            foreach (var o in g.Subtree()) o.isAsset = true;
            Unregister(g);
            return g;
        }

        /// <summary>Runs one frame of the given length in seconds (unscaled).</summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            // Start also reaches the scripts enabled while this phase runs, before any Update of the frame.
            List<MonoBehaviour> live;
            bool startedAny;
            do
            {
                startedAny = false;
                live = SceneObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
                foreach (var b in live)
                    if (!b.started && b.awoken && b.isActiveAndEnabled && !b.destroyed) { b.started = true; startedAny = true; Call(b, "Start"); }
            } while (startedAny);
            foreach (var b in live)
                if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, "Update");
            foreach (var b in live)
                foreach (var r in b.routines.ToList()) if (r.waitsFrame) r.Resume(false);
            foreach (var o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            foreach (var b in live)
                foreach (var r in b.routines.ToList()) if (r.waitsEndOfFrame) r.Resume(true);
            if (pendingScene != null) { var n = pendingScene; pendingScene = null; LoadSceneNow(n); }
        }

        public static void Frames(int count, float seconds)
        {
            for (int i = 0; i < count; i++) Frame(seconds);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return roots.ToList().SelectMany(g => g.Subtree()).Where(g => !g.destroyed);
        }

        internal static void Register(GameObject g)
        {
            if (!roots.Contains(g)) roots.Add(g);
        }

        internal static void Unregister(GameObject g) { roots.Remove(g); }

        internal static void Place(GameObject clone)
        {
            foreach (var o in clone.Subtree()) o.isAsset = false;
            Register(clone);
            Wake(clone);
        }

        static bool InScene(GameObject g)
        {
            var t = g.transform;
            while (t.parent != null) t = t.parent;
            return roots.Contains(t.gameObject) && !g.isAsset;
        }

        // Awake (once) and OnEnable for every script in g's subtree that is now active, unless the scene is being built.
        internal static void Wake(GameObject g)
        {
            if (building || g.destroyed || !InScene(g)) return;
            foreach (var b in g.Behaviours(true))
            {
                if (!b.gameObject.activeInHierarchy || b.destroyed) continue;
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
                if (b.isActiveAndEnabled && !b.onEnableCalled) { b.onEnableCalled = true; Call(b, "OnEnable"); }
            }
        }

        internal static void Disable(MonoBehaviour b, bool stopRoutines)
        {
            if (stopRoutines) b.routines.Clear();
            if (!b.onEnableCalled) return;
            b.onEnableCalled = false;
            Call(b, "OnDisable");
        }

        static void DestroyNow(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var b in g.Behaviours(true)) if (b.onEnableCalled) Disable(b, true);
                foreach (var x in g.Subtree()) { x.destroyed = true; foreach (var c in x.components) c.destroyed = true; }
                g.transform.SetParent(null);
                roots.Remove(g);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b && b.onEnableCalled) Disable(b, true);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Call(MonoBehaviour b, string message)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return;
            // as in Unity, a script's exception is logged and the other scripts go on
            try { m.Invoke(b, null); }
            catch (TargetInvocationException e) { Debug.LogException(new ScriptException(b, message, e.InnerException)); }
        }

        internal sealed class Routine
        {
            readonly MonoBehaviour owner;
            readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            object waitingFor;
            float resumeAt;
            int lastFrame = -1;
            internal bool waitsFrame { get { return !(waitingFor is WaitForEndOfFrame); } }
            internal bool waitsEndOfFrame { get { return waitingFor is WaitForEndOfFrame; } }

            internal Routine(MonoBehaviour owner, IEnumerator body) { this.owner = owner; stack.Push(body); }

            internal void Resume(bool endOfFrame)
            {
                if (!owner.routines.Contains(this)) return;
                if (!endOfFrame && lastFrame == frameCount) return;
                if (waitingFor is WaitForSeconds && Time.time < resumeAt) return;
                Step();
            }

            internal void Step()
            {
                lastFrame = frameCount;
                while (stack.Count > 0)
                {
                    bool more;
                    try { more = stack.Peek().MoveNext(); }
                    catch (Exception e) { owner.routines.Remove(this); Debug.LogException(new ScriptException(owner, "coroutine", e)); return; }
                    if (!more) { stack.Pop(); continue; }
                    waitingFor = stack.Peek().Current;
                    if (waitingFor is IEnumerator nested) { stack.Push(nested); continue; }
                    if (waitingFor is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                    return;
                }
                owner.routines.Remove(this);
            }
        }
    }

    /// <summary>An exception thrown by a game script, with the script and message that threw it.</summary>
    public class ScriptException : Exception
    {
        public ScriptException(MonoBehaviour script, string message, Exception inner)
            : base(script.GetType().Name + "." + message + ": " + inner.GetType().Name + ": " + inner.Message, inner) { }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    /// <summary>Polled once a frame through its MoveNext, as Unity does.</summary>
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    /// <summary>Saved values by key, kept in memory for the whole run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Replaces the scene at the end of the frame, through the builder registered for that name.</summary>
        public static void LoadScene(string sceneName) { PlayerLoop.RequestLoad(sceneName); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { PlayerLoop.RequestLoad(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = PlayerLoop.activeScene }; }
    }
}

// Namespaces the game imports and uses nothing from; a namespace exists only with a type in it.
namespace UnityEngine.Rendering { enum ShadowCastingMode { Off, On } }
namespace UnityEngine.Advertisements { static class Advertisement { } }
namespace UnityEngine.Purchasing { enum ProductType { Consumable, NonConsumable } }
