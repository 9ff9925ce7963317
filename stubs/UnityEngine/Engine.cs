// Stand-in for Unity's player loop: awakening, Start/Update, Invoke, coroutines, deferred
// destruction, scene loading and quitting. The host builds the scenes and calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<GameObject> pendingDestroy = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static int building;
        internal static string sceneToLoad;
        internal static bool quit;

        internal static void Register(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            behaviours.Add(b);
            if (building == 0 && b.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            b.awake = true;
            Call(b, "Awake");
            if (!b.Dead && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        // Awakes the behaviours that a build or a clone left asleep.
        static void WakeAll()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.awake && !b.Dead && b.gameObject.activeInHierarchy) Wake(b);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b)) continue;
                if (nowActive && !b.awake) { if (building == 0) Wake(b); }
                else if (b.awake) Call(b, nowActive ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.active) ActiveChanged(child.gameObject, nowActive);
        }

        /// <summary>
        /// A message method that returns IEnumerator, such as a coroutine Start, is invoked here
        /// but its body never runs. Unity starts such a method as a coroutine.
        /// </summary>
        internal static void Call(Component c, string name)
        {
            Type type = c.GetType();
            MethodInfo m = null;
            for (Type t = type; m == null && t != null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (m == null) return;
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.Log("Exception in " + type.Name + "." + name + ": " + e.InnerException); }
        }

        internal static bool Step(MonoBehaviour owner, IEnumerator routine)
        {
            try { return routine.MoveNext(); }
            catch (Exception e) { Debug.Log("Exception in coroutine of " + owner.GetType().Name + ": " + e); return false; }
        }

        internal static T Clone<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            building++;
            Copy(original as GameObject ?? ((Component)(Object)original).gameObject, null, map);
            foreach (Object o in map.Values)
                if (o is Component c && !(c is Transform)) Remap(c, map);
            building--;
            WakeAll();
            return (T)map[original];
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, active = src.active };
            go.transform.SetParent(parent);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            go.transform.eulerAngles = src.transform.eulerAngles;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone copies every field, private ones included, and leaves lists and
                // arrays shared with the original. Unity's Instantiate copies only serialized
                // fields and gives the copy its own collections.
                Component copy = c.Copy();
                copy.go = go;
                if (copy is MonoBehaviour b) { b.awake = false; b.started = false; }
                if (copy is Animator a) a.values = new Dictionary<string, int>(a.values);
                if (copy is AudioSource s) s.playing = false;
                go.components.Add(copy);
                map[c] = copy;
                Register(copy);
            }
            foreach (Transform child in src.transform.children)
                Copy(child.gameObject, go.transform, map);
            return go;
        }

        // Fields that point inside the original point into the copy; the rest stay.
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object to)) f.SetValue(c, to);
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) ActiveChanged(go, false);
            go.transform.SetParent(null);
            roots.Remove(go);
            // No OnDestroy is sent to the destroyed behaviours here, unlike Unity, which calls it
            // on each one.
            Kill(go);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
                if (c is MonoBehaviour b) behaviours.Remove(b);
            foreach (Transform child in go.transform.children)
                Kill(child.gameObject);
        }

        // Unloads what is not kept, then builds the named scene and awakes it.
        internal static void LoadNow(string scene)
        {
            foreach (GameObject go in roots.ToArray())
                if (!go.keep) DestroyNow(go);
            building++;
            scenes[scene]();
            building--;
            WakeAll();
        }

        internal static void Frame()
        {
            Time.time += Time.deltaTime;
            MonoBehaviour[] now = behaviours.ToArray();
            foreach (MonoBehaviour b in now)
                if (!b.started && !b.Dead && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in now)
                if (b.started && !b.Dead && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (var i in invokes.ToArray())
            {
                if (i.at > Time.time + 0.0001f) continue;
                invokes.Remove(i);
                if (!i.owner.Dead) Call(i.owner, i.method);
            }
            foreach (var co in coroutines.ToArray())
                if (co.owner.Dead || !Step(co.owner, co.routine)) coroutines.Remove(co);
            Input.keysDown.Clear();
            foreach (GameObject go in pendingDestroy.ToArray()) DestroyNow(go);
            pendingDestroy.Clear();
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                LoadNow(scene);
            }
        }

        // Application.Quit: every object goes, so OnDisable runs and the saves happen.
        internal static void Shutdown()
        {
            // Only OnDisable reaches the behaviours here, whereas Unity sends OnApplicationQuit to
            // them first.
            foreach (GameObject go in roots.ToArray()) DestroyNow(go);
        }
    }
}
