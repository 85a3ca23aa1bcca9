// Stand-in for the Unity engine's player loop: messages, Invoke, coroutines, deferred destroy, scenes and prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class PendingInvoke
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
        }

        static List<GameObject> objects = new List<GameObject>();
        static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static List<Func<bool>> tickers = new List<Func<bool>>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static List<MonoBehaviour> deferred;
        internal static int buildingPrefab;
        internal static string pendingLevel;
        internal static AsyncOperation pendingAsync;
        public static bool quitRequested;
        public static int frameCount;
        static bool endOfFrame;

        public static event Action OnReset;

        public static void AddTicker(Func<bool> tick)
        {
            tickers.Add(tick);
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            prefabBuilders[path] = build;
            prefabs.Remove(path);
        }

        internal static GameObject Prefab(string path)
        {
            GameObject go;
            if (!prefabs.TryGetValue(path, out go) && prefabBuilders.ContainsKey(path))
            {
                buildingPrefab++;
                try
                {
                    go = prefabBuilders[path]();
                }
                finally
                {
                    buildingPrefab--;
                }
                prefabs[path] = go;
            }
            return go;
        }

        /// <summary>Builds objects the way a scene loads: every field set first, then Awake and OnEnable.</summary>
        public static void Assemble(Action build)
        {
            if (deferred != null)
            {
                build();
                return;
            }
            deferred = new List<MonoBehaviour>();
            try
            {
                build();
            }
            finally
            {
                List<MonoBehaviour> wake = deferred;
                deferred = null;
                foreach (MonoBehaviour mb in wake)
                {
                    Wake(mb);
                }
            }
        }

        public static IEnumerable<GameObject> Objects()
        {
            return objects.ToArray();
        }

        internal static void Register(GameObject go)
        {
            if (!go.isPrefab)
            {
                objects.Add(go);
            }
        }

        internal static void Added(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || c.go.isPrefab)
            {
                return;
            }
            behaviours.Add(mb);
            if (deferred != null)
            {
                deferred.Add(mb);
            }
            else
            {
                Wake(mb);
            }
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed || !mb.go.activeInHierarchy)
            {
                return;
            }
            mb.awoken = true;
            Call(mb, "Awake", null, false);
            if (mb._enabled && !mb.destroyed)
            {
                Call(mb, "OnEnable", null, false);
            }
        }

        internal static void ActivationChanged(GameObject go, bool now)
        {
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (now && !mb.awoken)
                {
                    if (deferred == null)
                    {
                        Wake(mb);
                    }
                    else if (!deferred.Contains(mb))
                    {
                        deferred.Add(mb);
                    }
                }
                else if (mb.awoken && mb._enabled && ActiveBelow(mb.go, go))
                {
                    if (!now)
                    {
                        coroutines.ForEach(co => { if (co.owner == (object)mb) co.done = true; });
                    }
                    Call(mb, now ? "OnEnable" : "OnDisable", null, false);
                }
            }
        }

        /// <summary>Whether every object from go up to (not including) top is active itself.</summary>
        static bool ActiveBelow(GameObject go, GameObject top)
        {
            for (Transform t = go._transform; t.go != top; t = t.parentT)
            {
                if (!t.go.active)
                {
                    return false;
                }
            }
            return true;
        }

        static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (mi.Name == name && mi.GetParameters().Length <= 1 && (m == null || mi.GetParameters().Length > 0))
                        {
                            m = mi;
                        }
                    }
                }
                methods[key] = m;
            }
            return m;
        }

        /// <summary>Calls a message method by name (private too, most derived first); an exception is logged, as in the engine.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg, bool withArg)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null)
            {
                return false;
            }
            ParameterInfo[] ps = m.GetParameters();
            try
            {
                object r = m.Invoke(mb, ps.Length == 0 ? null : new object[] { withArg || arg != null ? arg : (ps[0].HasDefaultValue ? ps[0].DefaultValue : null) });
                if (r is IEnumerator)
                {
                    mb.StartCoroutine((IEnumerator)r);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        /// <summary>Sends a physics or other message to every script on a GameObject.</summary>
        public static void Message(GameObject go, string name, object arg)
        {
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                Call(mb, name, arg, true);
            }
        }

        internal static void Resume(Coroutine co)
        {
            co.wait = null;
            co.frame = frameCount;
            try
            {
                if (!co.routine.MoveNext())
                {
                    co.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                co.done = true;
                Debug.LogException(e);
                return;
            }
            object w = co.routine.Current;
            if (w is IEnumerator)
            {
                w = co.owner.StartCoroutine((IEnumerator)w);
            }
            if (w is WaitForSeconds)
            {
                ((WaitForSeconds)w).due = Time.time + ((WaitForSeconds)w).seconds;
            }
            co.wait = w;
        }

        static bool Ready(Coroutine co)
        {
            object w = co.wait;
            if (w is WaitForEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame)
            {
                return false;
            }
            if (w is WaitForSeconds)
            {
                return Time.time >= ((WaitForSeconds)w).due;
            }
            if (w is Coroutine)
            {
                return ((Coroutine)w).done;
            }
            if (w is AsyncOperation)
            {
                return ((AsyncOperation)w).isDone;
            }
            return frameCount > co.frame;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && (!Object.Alive(co.owner)))
                {
                    co.done = true;
                }
                if (!co.done && Ready(co))
                {
                    Resume(co);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void Broadcast(string name, bool started = true)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.awoken && !mb.destroyed && mb._enabled && (mb.started || !started) && mb.go.activeInHierarchy)
                {
                    Call(mb, name, null, false);
                }
            }
        }

        /// <summary>One frame: Start, FixedUpdate, Update, Invokes, coroutines, tweens, LateUpdate, OnGUI, end of frame, destroys.</summary>
        public static void Step()
        {
            frameCount++;
            // Every frame lasts exactly 1/60 s of unscaled time here, while Unity measures each
            // frame's real duration, so realtimeSinceStartup, advanced by the same step, is
            // simulated rather than wall-clock time.
            Time.unscaledDeltaTime = 1f / 60f;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += Time.unscaledDeltaTime;
            Input.NextFrame();
            if (pendingAsync != null)
            {
                if (pendingAsync.progress >= 1)
                {
                    pendingAsync.isDone = true;
                    pendingLevel = pendingAsync.level;
                    pendingAsync = null;
                }
                else
                {
                    // Progress rises by a fixed quarter per frame, with no background loading as
                    // in Unity: a load starting at 0 reaches 1 on the fourth Step and the scene is
                    // built in one go on the fifth.
                    pendingAsync.progress = Math.Min(1f, pendingAsync.progress + 0.25f);
                }
            }
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadNow(level);
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.awoken && !mb.started && !mb.destroyed && mb._enabled && mb.go.activeInHierarchy)
                {
                    mb.started = true;
                    Call(mb, "Start", null, false);
                }
            }
            // FixedUpdate runs exactly once per frame, just before Update; Unity runs it on its
            // own fixed timestep, so zero or several times in a frame.
            Broadcast("FixedUpdate");
            Broadcast("Update");
            foreach (PendingInvoke pi in invokes.ToArray())
            {
                if (pi.due <= Time.time && invokes.Remove(pi) && Object.Alive(pi.owner))
                {
                    Call(pi.owner, pi.method, null, false);
                }
            }
            RunCoroutines();
            foreach (Func<bool> tick in tickers.ToArray())
            {
                bool keep;
                try
                {
                    keep = tick();
                }
                catch (Exception e)
                {
                    keep = false;
                    Debug.LogException(e);
                }
                if (!keep)
                {
                    tickers.Remove(tick);
                }
            }
            Broadcast("LateUpdate");
            // OnGUI is called once per frame here; Unity calls it once per GUI event, typically a
            // layout and a repaint pass each frame plus input events.
            Broadcast("OnGUI");
            endOfFrame = true;
            RunCoroutines();
            endOfFrame = false;
            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
            {
                if (d.Value <= Time.time && destroys.Remove(d))
                {
                    DestroyNow(d.Key);
                }
            }
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 60);
            for (int i = 0; i < frames && !quitRequested; i++)
            {
                Step();
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj))
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.awoken)
                {
                    if (mb._enabled && mb.go.activeInHierarchy)
                    {
                        Call(mb, "OnDisable", null, false);
                    }
                    Call(mb, "OnDestroy", null, false);
                }
                c.destroyed = true;
                c.go.components.Remove(c);
                behaviours.Remove(mb);
                return;
            }
            foreach (Transform child in go._transform.children.ToArray())
            {
                DestroyNow(child.go);
            }
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Transform))
                {
                    DestroyNow(c);
                }
            }
            go._transform.SetParent(null, false);
            go.destroyed = true;
            go._transform.destroyed = true;
            objects.Remove(go);
        }

        static void LoadNow(string level)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go._transform.parentT == null && !go.keep)
                {
                    DestroyNow(go);
                }
            }
            Application.loadedLevelName = level;
            Debug.Log("[scene] " + level);
            Action build;
            if (scenes.TryGetValue(level, out build))
            {
                Assemble(build);
            }
            else
            {
                Debug.LogError("Scene '" + level + "' is not in the build");
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.awoken && !mb.destroyed && mb.go.activeInHierarchy)
                {
                    // The level argument is always 0 here, whereas Unity passes the build index of
                    // the loaded scene.
                    Call(mb, "OnLevelWasLoaded", 0, true);
                }
            }
        }

        /// <summary>Destroys everything and clears timers and time: a fresh start for a test.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go._transform.parentT == null)
                {
                    DestroyNow(go);
                }
            }
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            tickers.Clear();
            prefabs.Clear();
            pendingLevel = null;
            pendingAsync = null;
            quitRequested = false;
            Time.time = 0;
            Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
            Application.loadedLevelName = "";
            Input.Clear();
            Debug.history.Clear();
            PlayerPrefs.Load();
            if (OnReset != null)
            {
                OnReset();
            }
        }
    }

    /// <summary>Instantiate: a deep copy of a GameObject tree and its components' fields, references inside the tree re-pointed.</summary>
    static class Cloner
    {
        internal static Object Instantiate(Object original)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = null;
            Engine.Assemble(() =>
            {
                copy = CopyTree(src, null, map);
                foreach (KeyValuePair<object, object> kv in map)
                {
                    if (kv.Key is Component && !(kv.Key is Transform))
                    {
                        CopyFields(kv.Key, kv.Value, kv.Key.GetType(), map);
                    }
                }
            });
            copy.name = src.name + "(Clone)";
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(src.name);
            map[src] = go;
            go.layer = src.layer;
            go.tag = src.tag;
            go.active = src.active;
            if (src._transform is RectTransform)
            {
                go.AddComponent<RectTransform>();
                CopyFields(src._transform, go._transform, typeof(RectTransform), map);
            }
            go._transform.localPosition = src._transform.localPosition;
            go._transform.localRotation = src._transform.localRotation;
            go._transform.localScale = src._transform.localScale;
            map[src._transform] = go._transform;
            if (parent != null)
            {
                go._transform.SetParent(parent, false);
            }
            foreach (Component c in src.components)
            {
                if (!(c is Transform))
                {
                    Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                    nc.go = go;
                    if (c is Behaviour)
                    {
                        ((Behaviour)nc)._enabled = ((Behaviour)c)._enabled;
                    }
                    go.components.Add(nc);
                    map[c] = nc;
                }
            }
            foreach (Transform child in src._transform.children)
            {
                CopyTree(child.go, go._transform, map);
            }
            foreach (Component c in go.components)
            {
                if (!(c is Transform))
                {
                    Engine.Added(c);
                }
            }
            return go;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every instance field is copied, private and non-serialized ones too, except
                    // readonly fields and delegates; Unity's Instantiate copies only serialized
                    // fields and leaves the rest as the new instance's constructor set them.
                    if (!typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsInitOnly)
                    {
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
                    }
                }
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsValueType)
            {
                return v;
            }
            object mapped;
            if (v is Object)
            {
                return map.TryGetValue(v, out mapped) ? mapped : v;
            }
            if (v is Array)
            {
                Array a = (Array)v;
                Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    na.SetValue(CopyValue(a.GetValue(i), map), i);
                }
                return na;
            }
            if (v is IList && v.GetType().IsGenericType)
            {
                IList nl = (IList)Activator.CreateInstance(v.GetType());
                foreach (object o in (IList)v)
                {
                    nl.Add(CopyValue(o, map));
                }
                return nl;
            }
            if (v.GetType().IsSerializable || v.GetType().GetCustomAttribute<SerializableAttribute>() != null)
            {
                object nv = Activator.CreateInstance(v.GetType(), true);
                CopyFields(v, nv, v.GetType(), map);
                return nv;
            }
            // Instances of classes that are not serializable, arrays or generic lists end up
            // shared by reference between original and clone; Unity does not copy such fields, so
            // the clone keeps its own.
            return v;
        }
    }
}
