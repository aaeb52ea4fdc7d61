// Stand-in for the Unity engine's player loop: scenes, object life cycle, messages, coroutines, Invoke,
// Destroy, Instantiate and the fixed 1/60 s frame. The host drives it (RegisterScene, LoadFirstScene, Step).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal class SceneData
    {
        public string name;
        public int index;
        public Action build;
        public List<GameObject> roots = new List<GameObject>();
    }

    public static class Engine
    {
        /// <summary>
        /// Every frame moves time on by exactly this, with no real clock, whereas Unity's deltaTime
        /// is the measured length of each frame.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        public static TextWriter Out = Console.Out;
        public static event Action<float> Frame;
        public static bool QuitRequested;

        static readonly Dictionary<string, SceneData> registered = new Dictionary<string, SceneData>();
        internal static readonly List<SceneData> loaded = new List<SceneData>();
        static SceneData building, active;
        static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int frameCount;

        class Invocation { public MonoBehaviour owner; public string name; public float at, repeat; }

        // ---- output ----
        public static void Print(string tag, string text) { Out.WriteLine(Time.time.ToString("0.00") + " [" + tag + "] " + text); Out.Flush(); }
        public static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Print("error", e.GetType().Name + ": " + e.Message + " " + where);
        }

        // ---- scenes ----
        public static void RegisterScene(string name, int buildIndex, Action build)
        {
            registered[name] = new SceneData { name = name, index = buildIndex, build = build };
        }
        internal static SceneData Registered(string name, int index)
        {
            return name != null ? (registered.TryGetValue(name, out SceneData d) ? d : null)
                                : registered.Values.FirstOrDefault(d => d.index == index);
        }
        public static void LoadFirstScene() { ActivateScene(Registered(null, 0)); }
        internal static void ActivateScene(SceneData reg)
        {
            SceneData sd = new SceneData { name = reg.name, index = reg.index, build = reg.build };
            loaded.Add(sd);
            if (active == null) active = sd;
            building = sd;
            try { reg.build(); } catch (Exception e) { Report(e); }
            building = null;
            Print("scene", "load " + sd.name);
            foreach (GameObject go in sd.roots.ToArray()) if (go.activeInHierarchy) AwakeTree(go);
        }
        internal static bool UnloadScene(SceneData reg)
        {
            SceneData sd = reg == null ? null : loaded.FirstOrDefault(s => s.name == reg.name);
            if (sd == null) throw new ArgumentException("Scene to unload is invalid");
            foreach (GameObject go in sd.roots.ToArray()) DestroyNow(go);
            loaded.Remove(sd);
            if (active == sd) active = loaded.FirstOrDefault();
            Print("scene", "unload " + sd.name);
            return true;
        }

        internal static SceneData SceneOf(GameObject go) { return go.transform.root.gameObject.scene; }
        internal static bool InScene(GameObject go)
        {
            SceneData sd = SceneOf(go);
            return sd != null && loaded.Contains(sd);
        }
        internal static void AddRoot(GameObject go)
        {
            if (go.prefab) return;
            SceneData sd = go.scene ?? building ?? active;
            go.scene = sd;
            if (sd != null) sd.roots.Add(go);
        }
        internal static void RemoveRoot(GameObject go) { if (go.scene != null) go.scene.roots.Remove(go); }
        internal static int RootIndex(GameObject go) { return go.scene == null ? 0 : go.scene.roots.IndexOf(go); }

        /// <summary>Takes a root object out of every scene: it becomes a prefab that gets no messages.</summary>
        public static T Prefab<T>(T obj) where T : Object
        {
            GameObject go = obj is Component c ? c.gameObject : (GameObject)(Object)obj;
            RemoveRoot(go);
            go.scene = null;
            go.prefab = true;
            return obj;
        }

        internal static void Created(GameObject go) { AddRoot(go); }

        /// <summary>Every object of the loaded scenes, in hierarchy order.</summary>
        public static List<GameObject> LiveObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (SceneData sd in loaded.ToArray())
                foreach (GameObject go in sd.roots.ToArray()) Walk(go.transform, list);
            return list;
        }
        static void Walk(Transform t, List<GameObject> list)
        {
            if (t.gameObject.destroyed) return;
            list.Add(t.gameObject);
            foreach (Transform c in t.children.ToArray()) Walk(c, list);
        }

        internal static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            bool rooted = path.StartsWith("/");
            if (rooted) parts = parts.Skip(1).ToArray();
            foreach (GameObject go in LiveObjects())
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parent;
                    ok = t != null && t.gameObject.name == parts[i];
                }
                if (ok && rooted) ok = t.parent == null;
                if (ok) return go;
            }
            return null;
        }

        // ---- life cycle ----
        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && building == null && c.gameObject.activeInHierarchy) AwakeOne(mb);
        }
        internal static void Activated(GameObject go)
        {
            if (building == null && go.activeInHierarchy) AwakeTree(go);
        }
        /// <summary>
        /// Does nothing here, while Unity sends OnDisable to the object's enabled behaviours when
        /// it is deactivated.
        /// </summary>
        internal static void Deactivated(GameObject go) { }

        static void AwakeTree(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            Walk(go.transform, list);
            foreach (GameObject g in list)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed) AwakeOne(mb);
        }
        static void AwakeOne(MonoBehaviour mb)
        {
            mb.awoken = true;
            // Awake is the only message sent on waking; in Unity, OnEnable follows for enabled
            // behaviours, and this stub never sends OnEnable.
            Send(mb, "Awake");
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                         .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Sends a message to one behaviour; an IEnumerator result runs as a coroutine.</summary>
        public static void Send(MonoBehaviour mb, string message, object arg = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), message);
            if (m == null) return;
            try
            {
                object r = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
                // Any message that returns IEnumerator runs as a coroutine here, Awake and Update
                // included; Unity runs Start and some event messages as coroutines, but not Awake
                // or Update.
                if (r is IEnumerator e) StartCoroutine(mb, e, null);
            }
            catch (Exception e) { Report(e); }
        }
        internal static void SendToObject(GameObject go, string message, object arg = null)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && !go.destroyed) Send(mb, message, arg);
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, methodName = name };
            co.stack.Push(routine);
            Advance(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            try
            {
                while (co.stack.Count > 0)
                {
                    IEnumerator top = co.stack.Peek();
                    if (!top.MoveNext()) { co.stack.Pop(); continue; }
                    object cur = top.Current;
                    if (cur is IEnumerator nested) { co.stack.Push(nested); continue; }
                    co.waiting = cur;
                    if (cur is WaitForSeconds w) w.until = Time.time + w.seconds;
                    co.yieldFrame = frameCount;
                    return;
                }
            }
            catch (Exception e) { Report(e); }
            co.done = true;
        }
        static bool Ready(Coroutine co)
        {
            switch (co.waiting)
            {
                case null: return frameCount > co.yieldFrame;
                case WaitForSeconds w: return Time.time >= w.until - 0.0001f;
                case WWW www: return www.isDone;
                case AsyncOperation op: return op.isDone;
                case Coroutine c: return c.done;
                // Anything else yielded waits one frame; in Unity, WaitForEndOfFrame resumes later
                // in the same frame and WaitForFixedUpdate after the next fixed step.
                default: return frameCount > co.yieldFrame;
            }
        }
        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner == null || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (Ready(co)) Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
        }
        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == owner && (name == null || co.methodName == name)) co.done = true;
        }
        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, name = name, at = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string name)
        {
            invokes.RemoveAll(i => i.owner == owner && (name == null || i.name == name));
        }
        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.owner == null) { invokes.Remove(i); continue; }
                if (Time.time < i.at - 0.0001f) continue;
                if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                MethodInfo m = FindMethod(i.owner.GetType(), i.name);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called."); continue; }
                try { m.Invoke(i.owner, null); } catch (Exception e) { Report(e); }
            }
        }

        // ---- destroy and instantiate ----
        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            pendingDestroy.Add((obj, Time.time + t));
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform c in go.transform.children.ToArray()) DestroyNow(c.gameObject);
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                foreach (Component c in go.components) c.destroyed = true;
                Transform p = go.transform.parent;
                if (p != null) p.children.Remove(go.transform); else RemoveRoot(go);
                go.destroyed = true;
            }
            else if (obj is Transform tr) DestroyNow(tr.gameObject);
            else if (obj is Component comp)
            {
                if (comp is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                comp.destroyed = true;
                comp.gameObject.components.Remove(comp);
            }
            else obj.destroyed = true;
        }
        static void FlushDestroy()
        {
            foreach (var d in pendingDestroy.ToArray())
                if (Time.time >= d.at - 0.0001f) { pendingDestroy.Remove(d); DestroyNow(d.obj); }
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            GameObject src = original is Component oc ? oc.gameObject : (GameObject)original;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CloneTree(src, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            copy.name = src.name + "(Clone)";
            if (parent != null)
            {
                copy.transform.m_parent = parent;
                parent.children.Add(copy.transform);
            }
            else AddRoot(copy);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (building == null && copy.activeInHierarchy) AwakeTree(copy);
            return (Object)map[original];
        }
        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject dst = new GameObject(src.name, true) { tag = src.tag, layer = src.layer, hideFlags = src.hideFlags };
            dst.m_active = src.m_active;
            map[src] = dst;
            foreach (Component c in src.components)
            {
                if (c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_gameObject = dst;
                dst.components.Add(n);
                if (n is Transform t) dst.m_transform = t;
                map[c] = n;
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.m_parent = dst.transform;
                dst.transform.children.Add(cc.transform);
            }
            return dst;
        }
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }
        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            if (v is Array a)
            {
                Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList l && v.GetType().IsGenericType)
            {
                IList n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object x in l) n.Add(Remap(x, map));
                return n;
            }
            // Other objects are shared by reference, so an instance of a [Serializable] class held
            // in a field ends up in both the original and the copy, where Unity gives the copy its
            // own instance.
            return v;
        }

        // ---- the frame ----
        /// <summary>Runs one fixed frame of 1/60 s.</summary>
        public static void Step()
        {
            frameCount++;
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            Input.BeginFrame();
            List<GameObject> objs = LiveObjects();
            RunStarts(objs);
            // FixedUpdate and the 2D physics step run exactly once per frame here; Unity runs them
            // as many times as its fixed timestep (0.02 s by default) fits into the elapsed time,
            // possibly not at all.
            ForEachBehaviour(objs, "FixedUpdate");
            Physics2D.Step(FrameTime);
            if (Input.pressedThisFrame) { Input.pressedObject = Physics2D.HitTest(Input.mousePosition); if (Input.pressedObject != null) SendToObject(Input.pressedObject, "OnMouseDown"); }
            if (Input.releasedThisFrame && Input.pressedObject != null) { GameObject p = Input.pressedObject; Input.pressedObject = null; if (p != null) SendToObject(p, "OnMouseUp"); }
            objs = LiveObjects();
            RunStarts(objs);
            ForEachBehaviour(objs, "Update");
            RunInvokes();
            RunCoroutines();
            Animator.Step(LiveObjects(), FrameTime);
            ForEachBehaviour(LiveObjects(), "LateUpdate");
            try { Frame?.Invoke(FrameTime); } catch (Exception e) { Report(e); }
            foreach (AsyncOperation op in operations.ToArray()) op.Step();
            operations.RemoveAll(o => o.isDone);
            FlushDestroy();
            Input.EndFrame();
        }
        /// <summary>Runs frames for the given game time.</summary>
        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < n && !QuitRequested; i++) Step();
        }
        static void RunStarts(List<GameObject> objs)
        {
            foreach (GameObject go in objs)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.started && mb.enabled && !mb.destroyed && go.activeInHierarchy && !Dying(mb))
                    {
                        mb.started = true;
                        Send(mb, "Start");
                    }
        }
        // A behaviour destroyed (with no delay) before its Start never starts, as in Unity.
        static bool Dying(MonoBehaviour mb)
        {
            return pendingDestroy.Any(d => (d.obj == mb || d.obj == mb.gameObject) && d.at <= Time.time + 0.0001f);
        }
        /// <summary>
        /// Behaviours are reached in hierarchy order, then component order; Unity gives no such
        /// order unless script execution order is set.
        /// </summary>
        static void ForEachBehaviour(List<GameObject> objs, string message)
        {
            foreach (GameObject go in objs)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.started && mb.enabled && !mb.destroyed && go.activeInHierarchy) Send(mb, message);
        }
    }
}
