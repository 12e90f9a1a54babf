// Stand-in for the Unity player loop: scenes, object lifecycle (Awake, OnEnable, Start, Update,
// OnDisable, OnDestroy), coroutines, Invoke, Instantiate's deep copy and Destroy at the end of the
// frame. The start program (player/) registers the scenes it builds in code and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal class SceneData
    {
        public string name;
        public bool loaded;
        public readonly List<GameObject> roots = new List<GameObject>();
    }

    public static class Engine
    {
        public static float FixedStep = 1f / 30f;
        /// <summary>Where device, ad and store stand-ins print what a user would see or feel.</summary>
        public static TextWriter Out = Console.Out;
        /// <summary>Where Debug.Log and script exceptions go (the player's log).</summary>
        public static TextWriter Log = Console.Error;

        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        internal static readonly List<SceneData> scenes = new List<SceneData>();
        internal static SceneData ddol;
        internal static SceneData activeScene;
        static SceneData buildingScene;
        static int buildingAsset;
        internal static int frameCount;
        internal static float time, deltaTime;
        static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        static readonly List<CoroutineState> coroutines = new List<CoroutineState>();
        static readonly List<InvokeState> invokes = new List<InvokeState>();
        internal static readonly List<AsyncOperation> asyncOps = new List<AsyncOperation>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static string pendingSingleLoad;

        static Engine() { Reset(); }

        /// <summary>Forgets every scene, object and timer: a new start of the player.</summary>
        public static void Reset()
        {
            scenes.Clear();
            startQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            asyncOps.Clear();
            pendingDestroy.Clear();
            pendingSingleLoad = null;
            buildingScene = null;
            buildingAsset = 0;
            frameCount = 0;
            time = deltaTime = 0f;
            ddol = new SceneData { name = "DontDestroyOnLoad", loaded = true };
            activeScene = null;
            Input.Clear();
            GUI.lastLabel = null;
            Advertisements.Advertisement.Reset();
        }

        public static void RegisterScene(string name, Action build) { sceneBuilders[name] = build; }

        public static bool HasScene(string name) { return sceneBuilders.ContainsKey(name); }

        /// <summary>Builds a prefab: the objects made inside belong to no scene and get no messages.</summary>
        public static GameObject BuildPrefab(Func<GameObject> build)
        {
            buildingAsset++;
            try { return build(); }
            finally { buildingAsset--; }
        }

        /// <summary>Loads the first scene of the build, as the player does at launch.</summary>
        public static void LoadFirstScene(string name)
        {
            LoadScene(name);
        }

        public static int FrameCount { get { return frameCount; } }

        // ---- objects and scenes ----

        internal static void Register(GameObject go)
        {
            if (buildingAsset > 0) { go.isAsset = true; return; }
            SceneData s = buildingScene ?? activeScene;
            if (s == null)
            {
                s = new SceneData { name = "Untitled", loaded = true };
                scenes.Add(s);
                activeScene = s;
            }
            go.sceneHandle = new Scene(s);
            s.roots.Add(go);
        }

        internal static bool IsLive(GameObject go)
        {
            SceneData s = go.sceneHandle.data;
            return s != null && s.loaded;
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject g in Tree(child.gameObject))
                    yield return g;
        }

        /// <summary>Root objects of the loaded scenes, the newest scene first, DontDestroyOnLoad last.</summary>
        internal static IEnumerable<GameObject> LiveRoots()
        {
            foreach (SceneData s in Enumerable.Reverse(scenes).ToArray())
                if (s.loaded)
                    foreach (GameObject go in s.roots.ToArray()) yield return go;
            foreach (GameObject go in ddol.roots.ToArray()) yield return go;
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject root in LiveRoots())
                foreach (GameObject go in Tree(root))
                    if (!go.destroyed) yield return go;
        }

        /// <summary>Every object of the loaded scenes in drawing order: DontDestroyOnLoad, then the
        /// scenes as loaded, each hierarchy parent before children; later ones are drawn on top.</summary>
        public static List<GameObject> DrawOrder()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in ddol.roots.ToArray()) all.AddRange(Tree(root));
            foreach (SceneData s in scenes.ToArray())
                if (s.loaded)
                    foreach (GameObject root in s.roots.ToArray()) all.AddRange(Tree(root));
            return all.Where(g => !g.destroyed).ToList();
        }

        public static string[] LoadedSceneNames() { return scenes.Where(s => s.loaded).Select(s => s.name).ToArray(); }

        internal static void Reparent(Transform t, Transform newParent)
        {
            GameObject go = t.gameObject;
            bool wasActive = go.activeInHierarchy;
            if (t.parentValue != null) t.parentValue.children.Remove(t);
            else if (go.sceneHandle.data != null) go.sceneHandle.data.roots.Remove(go);
            t.parentValue = newParent;
            if (newParent != null)
            {
                newParent.children.Add(t);
                SetSceneOfTree(go, newParent.gameObject.sceneHandle, newParent.gameObject.isAsset);
            }
            else if (!go.isAsset)
            {
                if (go.sceneHandle.data == null) go.sceneHandle = new Scene(activeScene);
                go.sceneHandle.data.roots.Add(go);
            }
            bool isActive = go.activeInHierarchy;
            if (!wasActive && isActive) ActivateTree(go);
            else if (wasActive && !isActive) DisableTree(go, true);
        }

        static void SetSceneOfTree(GameObject go, Scene s, bool isAsset)
        {
            foreach (GameObject g in Tree(go)) { g.sceneHandle = s; g.isAsset = isAsset; }
        }

        internal static void ReplaceTransform(GameObject go, Transform replacement)
        {
            Transform old = go.transform;
            replacement.gameObject = go;
            replacement.name = go.name;
            replacement.parentValue = old.parentValue;
            replacement.children.AddRange(old.children);
            foreach (Transform c in old.children) c.parentValue = replacement;
            if (old.parentValue != null) old.parentValue.children[old.parentValue.children.IndexOf(old)] = replacement;
            replacement.m_LocalPosition = old.m_LocalPosition;
            replacement.m_LocalRotation = old.m_LocalRotation;
            replacement.m_LocalScale = old.m_LocalScale;
            go.components[0] = replacement;
        }

        internal static void DontDestroyOnLoad(GameObject go)
        {
            GameObject root = go.transform.root.gameObject;
            if (root.sceneHandle.data != null) root.sceneHandle.data.roots.Remove(root);
            ddol.roots.Add(root);
            SetSceneOfTree(root, new Scene(ddol), false);
        }

        // ---- lifecycle ----

        internal static void Activate(GameObject go)
        {
            if (go.activeInHierarchy) ActivateTree(go);
        }

        static void ActivateTree(GameObject go)
        {
            foreach (GameObject g in Tree(go))
            {
                if (!g.activeInHierarchy) continue;
                g.awoken = true;
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb && c.IsAlive && g.activeInHierarchy) AwakeAndEnable(mb);
            }
        }

        static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.m_Enabled && !mb.enabledCalled && mb.IsAlive && mb.gameObject.activeInHierarchy)
            {
                mb.enabledCalled = true;
                Call(mb, "OnEnable");
                if (!mb.started && !startQueue.Contains(mb)) startQueue.Add(mb);
            }
        }

        internal static void Deactivate(GameObject go)
        {
            if (go.activeInHierarchy) DisableTree(go, true);
        }

        static void DisableTree(GameObject go, bool stopCoroutines)
        {
            foreach (GameObject g in Tree(go))
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour mb)
                    {
                        if (mb.enabledCalled)
                        {
                            mb.enabledCalled = false;
                            Call(mb, "OnDisable");
                        }
                        if (stopCoroutines) StopCoroutine(mb, null);
                    }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour mb) || !b.gameObject.activeInHierarchy) return;
            if (mb.m_Enabled) AwakeAndEnable(mb);
            else if (mb.enabledCalled)
            {
                mb.enabledCalled = false;
                Call(mb, "OnDisable");
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) AwakeAndEnable(mb);
        }

        internal static void Destroy(Object obj)
        {
            if (!obj.destroyed && !pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) DisableTree(go, true);
                List<GameObject> tree = Tree(go).ToList();
                foreach (GameObject g in tree)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour mb)
                        {
                            StopCoroutine(mb, null);
                            CancelInvoke(mb, null);
                            if (mb.awoken) Call(mb, "OnDestroy");
                        }
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                }
                Transform t = go.transform;
                if (t.parentValue != null) t.parentValue.children.Remove(t);
                else if (go.sceneHandle.data != null) go.sceneHandle.data.roots.Remove(go);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform silently does nothing in this stub. Unity refuses as
                // well, but it logs an error saying a Transform can't be destroyed.
                if (c is Transform) return;
                if (c is MonoBehaviour mb)
                {
                    if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
                    StopCoroutine(mb, null);
                    CancelInvoke(mb, null);
                    if (mb.awoken) Call(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
            methodCache[key] = found;
            return found;
        }

        /// <summary>Sends a message: calls the named method if the component has it.</summary>
        public static object Call(Object target, string method, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), method, args.Length);
            if (m == null && args.Length > 0) m = FindMethod(target.GetType(), method, 0);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
                return null;
            }
        }

        internal static void LogException(Exception e)
        {
            Log.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }

        // ---- coroutines and Invoke ----

        enum Wait { None, NextFrame, Seconds, EndOfFrame, Routine, Operation }

        class CoroutineState
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public Wait wait;
            public float resumeTime;
            public int setFrame;
            public Coroutine waitRoutine;
            public AsyncOperation waitOperation;
            public Coroutine handle;
        }

        class InvokeState
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Log.WriteLine("Coroutine couldn't be started because the game object '" + owner.gameObject.name + "' is inactive!");
                return null;
            }
            CoroutineState cs = new CoroutineState { owner = owner };
            cs.handle = new Coroutine();
            cs.stack.Push(routine);
            coroutines.Add(cs);
            Step(cs);
            return cs.handle;
        }

        internal static void StopCoroutine(MonoBehaviour owner, Coroutine handle)
        {
            foreach (CoroutineState cs in coroutines.ToArray())
                if (cs.owner == (object)owner && (handle == null || cs.handle == handle))
                {
                    cs.handle.done = true;
                    coroutines.Remove(cs);
                }
        }

        static void Step(CoroutineState cs)
        {
            cs.wait = Wait.None;
            while (cs.stack.Count > 0)
            {
                IEnumerator top = cs.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { LogException(e); moved = false; cs.stack.Clear(); }
                if (!coroutines.Contains(cs)) return;
                if (!moved)
                {
                    if (cs.stack.Count > 0) cs.stack.Pop();
                    continue;
                }
                object current = top.Current;
                cs.setFrame = frameCount;
                switch (current)
                {
                    case null:
                        cs.wait = Wait.NextFrame;
                        return;
                    case WaitForSeconds w:
                        cs.wait = Wait.Seconds;
                        cs.resumeTime = time + w.seconds;
                        return;
                    case WaitForEndOfFrame _:
                        cs.wait = Wait.EndOfFrame;
                        return;
                    case IEnumerator nested:
                        cs.stack.Push(nested);
                        continue;
                    case Coroutine c:
                        cs.wait = Wait.Routine;
                        cs.waitRoutine = c;
                        return;
                    case AsyncOperation op:
                        cs.wait = Wait.Operation;
                        cs.waitOperation = op;
                        return;
                    default:
                        cs.wait = Wait.NextFrame;
                        return;
                }
            }
            cs.handle.done = true;
            coroutines.Remove(cs);
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (CoroutineState cs in coroutines.ToArray())
            {
                if (!coroutines.Contains(cs) || !cs.owner.IsAlive) continue;
                bool ready;
                if (endOfFrame) ready = cs.wait == Wait.EndOfFrame && cs.setFrame <= frameCount;
                else switch (cs.wait)
                {
                    case Wait.NextFrame: ready = cs.setFrame < frameCount; break;
                    case Wait.Seconds: ready = cs.setFrame < frameCount && time >= cs.resumeTime; break;
                    case Wait.Routine: ready = cs.waitRoutine.done; break;
                    case Wait.Operation: ready = cs.waitOperation.isDone; break;
                    default: ready = false; break;
                }
                if (ready) Step(cs);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new InvokeState { owner = owner, method = method, time = time + delay });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        // ---- scenes ----

        static SceneData LoadScene(string name)
        {
            if (!sceneBuilders.TryGetValue(name, out Action build))
                throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            SceneData s = new SceneData { name = name };
            scenes.Add(s);
            buildingScene = s;
            try { build(); }
            finally { buildingScene = null; }
            s.loaded = true;
            if (activeScene == null) activeScene = s;
            foreach (GameObject root in s.roots.ToArray())
                if (!root.destroyed) Activate(root);
            return s;
        }

        internal static SceneData FindScene(string name)
        {
            return scenes.LastOrDefault(s => s.name == name);
        }

        internal static void LoadSceneSingle(string name) { pendingSingleLoad = name; }

        static void UnloadScene(SceneData s)
        {
            foreach (GameObject root in s.roots.ToArray()) DestroyNow(root);
            s.loaded = false;
            scenes.Remove(s);
            if (activeScene == s) activeScene = scenes.FirstOrDefault(x => x.loaded);
        }

        static void StepLoads()
        {
            while (asyncOps.Count > 0 && !asyncOps[0].unload)
            {
                AsyncOperation op = asyncOps[0];
                if (op.progress < 0.9f) op.progress = 0.9f;
                if (!op.allowSceneActivation) return;
                LoadScene(op.sceneName);
                op.progress = 1f;
                op.isDone = true;
                asyncOps.RemoveAt(0);
            }
        }

        static void StepUnloads()
        {
            while (asyncOps.Count > 0 && asyncOps[0].unload)
            {
                AsyncOperation op = asyncOps[0];
                SceneData s = FindScene(op.sceneName);
                if (s != null) UnloadScene(s);
                op.progress = 1f;
                op.isDone = true;
                asyncOps.RemoveAt(0);
            }
        }

        // ---- the frame ----

        /// <summary>Runs one frame at the fixed step.</summary>
        public static void Frame()
        {
            frameCount++;
            if (pendingSingleLoad != null)
            {
                string name = pendingSingleLoad;
                pendingSingleLoad = null;
                foreach (SceneData s in scenes.ToArray()) UnloadScene(s);
                asyncOps.Clear();
                activeScene = null;
                LoadScene(name);
            }
            // Each frame here advances time by exactly FixedStep, 1/30 of a second, so Invoke
            // delays and WaitForSeconds resolve on whole frames: a 0.1 s wait resumes three frames
            // later. Unity's deltaTime is instead the measured real time of the last frame.
            deltaTime = FixedStep;
            time += deltaTime;

            while (startQueue.Count > 0)
            {
                MonoBehaviour mb = startQueue[0];
                startQueue.RemoveAt(0);
                if (!mb.IsAlive || mb.started || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                if (Call(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
            }
            // No FixedUpdate or physics step runs in this stub. Unity calls FixedUpdate on its
            // fixed timestep before Update.
            List<MonoBehaviour> behaviours = LiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour mb in behaviours)
                if (mb.IsAlive && mb.started && mb.isActiveAndEnabled) Call(mb, "Update");
            ResumeCoroutines(false);
            foreach (InvokeState i in invokes.ToArray())
                if (i.time <= time && invokes.Remove(i) && i.owner.IsAlive) Call(i.owner, i.method);
            foreach (GameObject g in LiveObjects().ToList())
                foreach (Component c in g.components.ToArray())
                    if (c is ITicking tick && c.IsAlive && ((Behaviour)c).isActiveAndEnabled) tick.Tick(deltaTime);
            foreach (MonoBehaviour mb in behaviours)
                if (mb.IsAlive && mb.started && mb.isActiveAndEnabled) Call(mb, "LateUpdate");
            StepLoads();
            GUI.lastLabel = null;
            // OnGUI is sent once per frame in this stub. Unity sends it several times per frame,
            // once for each GUI event such as layout, repaint and input.
            foreach (MonoBehaviour mb in LiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (mb.IsAlive && mb.isActiveAndEnabled) Call(mb, "OnGUI");
            ResumeCoroutines(true);
            StepUnloads();
            while (pendingDestroy.Count > 0)
            {
                Object o = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                DestroyNow(o);
            }
            Input.EndFrame();
        }

        /// <summary>Ends the app: OnApplicationQuit, then every object is destroyed.</summary>
        public static void Quit()
        {
            // Only OnApplicationQuit is sent before the destroys. No frame of this stub ever sends
            // OnApplicationPause or OnApplicationFocus, which Unity sends when the player is
            // paused or gains or loses focus. Scripts that save in OnApplicationPause therefore
            // save here only through OnDestroy.
            foreach (MonoBehaviour mb in LiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (mb.IsAlive && mb.awoken) Call(mb, "OnApplicationQuit");
            foreach (GameObject root in LiveRoots().ToList()) DestroyNow(root);
            foreach (SceneData s in scenes) s.loaded = false;
            scenes.Clear();
        }

        // ---- Instantiate ----

        internal static T Clone<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopySerialized(original, copy, new Dictionary<Object, Object>(), 0);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(src, null, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component)
                    CopySerialized(pair.Key, pair.Value, map, 0);
            root.name = src.name + "(Clone)";
            root.transform.m_LocalPosition = position;
            root.transform.m_LocalRotation = rotation;
            Register(root);
            SetSceneOfTree(root, root.sceneHandle, root.isAsset);
            if (!root.isAsset) Activate(root);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            Transform t = (Transform)Activator.CreateInstance(src.transform.GetType(), true);
            GameObject go = new GameObject(src.name, t);
            go.tag = src.tag;
            go.activeSelfValue = src.activeSelfValue;
            map[src] = go;
            map[src.transform] = t;
            if (parent != null)
            {
                t.parentValue = parent;
                parent.children.Add(t);
            }
            foreach (Component c in src.components)
                if (!(c is Transform) && c.IsAlive)
                {
                    Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    go.AddComponentInternal(copy);
                    map[c] = copy;
                }
            foreach (Transform child in src.transform.children)
                CloneTree(child.gameObject, t, map);
            return go;
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                        yield return f;
        }

        static void CopySerialized(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                if (TryCopy(f.GetValue(src), f.FieldType, map, depth, out object value)) f.SetValue(dst, value);
            }
        }

        static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, int depth, out object copy)
        {
            copy = null;
            if (depth > 10) return false;
            if (typeof(Object).IsAssignableFrom(type))
            {
                Object o = value as Object;
                copy = !ReferenceEquals(o, null) && map.TryGetValue(o, out Object mapped) ? mapped : o;
                return true;
            }
            if (value == null) return type.IsClass && (type == typeof(string) || Serializable(type));
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType) { copy = value; return true; }
            if (value is UnityEventBase ev) { copy = ev.CopyPersistent(map); return true; }
            if (type.IsArray)
            {
                Type et = type.GetElementType();
                Array a = (Array)value;
                Array b = Array.CreateInstance(et, a.Length);
                for (int i = 0; i < a.Length; i++)
                    if (TryCopy(a.GetValue(i), et, map, depth + 1, out object e)) b.SetValue(e, i);
                copy = b;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = type.GetGenericArguments()[0];
                if (et.IsGenericType && et.GetGenericTypeDefinition() == typeof(List<>)) return false;
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                    list.Add(TryCopy(item, et, map, depth + 1, out object e) ? e : null);
                copy = list;
                return true;
            }
            if (Serializable(type))
            {
                copy = NewInstance(type);
                CopySerialized(value, copy, map, depth + 1);
                return true;
            }
            return false;
        }

        /// <summary>A new object as the serializer makes it: the parameterless constructor where there
        /// is one, else no constructor at all.</summary>
        internal static object NewInstance(Type type)
        {
            return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        }

        static bool Serializable(Type type)
        {
            return type.IsDefined(typeof(SerializableAttribute), false) && !type.IsInterface && !type.IsAbstract;
        }
    }

    internal interface ITicking
    {
        void Tick(float deltaTime);
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        internal bool unload;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public struct Scene
    {
        internal SceneData data;

        internal Scene(SceneData data) { this.data = data; }

        public string name { get { return data?.name; } }

        public bool isLoaded { get { return data != null && data.loaded; } }

        public GameObject[] GetRootGameObjects() { return data == null ? new GameObject[0] : data.roots.ToArray(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!Engine.HasScene(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            // A Single load gives back an operation that is already done, with progress 1,
            // although the scene only changes at the start of the next Frame. In Unity, isDone
            // stays false until the load has finished.
            if (mode == LoadSceneMode.Single) { Engine.LoadSceneSingle(sceneName); return new AsyncOperation { sceneName = sceneName, progress = 1f, isDone = true }; }
            AsyncOperation op = new AsyncOperation { sceneName = sceneName };
            Engine.asyncOps.Add(op);
            return op;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single) Engine.LoadSceneSingle(sceneName);
            else LoadSceneAsync(sceneName, mode);
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            if (Engine.FindScene(sceneName) == null || Engine.asyncOps.Any(o => o.unload && o.sceneName == sceneName)) return null;
            AsyncOperation op = new AsyncOperation { sceneName = sceneName, unload = true };
            Engine.asyncOps.Add(op);
            return op;
        }

        public static Scene GetSceneByName(string name) { return new Scene(Engine.FindScene(name)); }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            Engine.activeScene = scene.data;
            return true;
        }
    }
}
