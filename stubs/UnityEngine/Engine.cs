// Stands in for the Unity engine: the frame loop, messages by name, coroutines, Instantiate and Destroy, scene loading,
// and Time. Engine is what the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static bool quit;
        public static int frameCount;

        // Scene objects and their components in creation order; prefabs (assets) are in neither list.
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static Scene scene;
        internal static bool building;
        internal static bool running;

        static readonly Dictionary<int, Scene> scenes = new Dictionary<int, Scene>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static AsyncOperation loading;
        static int loadingIndex;
        static int loadingFrame;
        static bool loadedOnce;

        // While a builder runs, and before the first frame, new objects get no messages until the load wakes them.
        internal static bool Deferring => building || !running;

        public static void AddScene(int index, string name, Action build)
        {
            scenes[index] = new Scene(name, index);
            builders[index] = build;
        }

        public static void AddPrefab(string name, GameObject prefab) => prefabs[name] = Prefab(prefab);

        public static GameObject Prefab(GameObject go)
        {
            MarkAsset(go);
            objects.RemoveAll(o => o.asset);
            components.RemoveAll(c => c.gameObject.asset);
            return go;
        }

        static void MarkAsset(GameObject go)
        {
            go.asset = true;
            foreach (Transform child in go.transform.children)
            {
                MarkAsset(child.gameObject);
            }
        }

        public static void LoadScene(int index)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parentTransform == null && !go.kept)
                {
                    DestroyNow(go);
                }
            }
            Cleanup();
            scene = scenes[index];
            building = true;
            try
            {
                builders[index]();
            }
            finally
            {
                building = false;
            }
            WakeAll();
            Console.WriteLine("scene: " + scene.name);
            if (loadedOnce)
            {
                Broadcast("OnLevelWasLoaded", false, index);
            }
            loadedOnce = true;
        }

        internal static AsyncOperation LoadAsync(int index)
        {
            loading = new AsyncOperation();
            loadingIndex = index;
            loadingFrame = frameCount;
            return loading;
        }

        public static void Frame()
        {
            if (!running)
            {
                running = true;
                WakeAll();
            }
            frameCount++;
            Time.BeginFrame();
            Input.BeginFrame();
            RunStarts();
            float deltaTime = Time.deltaTime;
            for (int i = 0, n = components.Count; i < n; i++)
            {
                Component c = components[i];
                if (!c.destroyed && c.gameObject.activeInHierarchy)
                {
                    c.Tick(deltaTime);
                }
            }
            // FixedUpdate and the physics step run exactly once in each frame whose deltaTime is
            // above zero, and the step covers that frame's deltaTime. Unity runs them zero or more
            // times per frame, each over fixedDeltaTime. With timeScale 0 both are skipped, as in
            // Unity.
            if (deltaTime > 0)
            {
                Broadcast("FixedUpdate", true, null);
                Physics2D.Step(deltaTime);
                RunStarts();
            }
            Broadcast("Update", true, null);
            ResumeRoutines(false);
            Broadcast("LateUpdate", true, null);
            Broadcast("OnGUI", true, null);
            ResumeRoutines(true);
            while (toDestroy.Count > 0)
            {
                GameObject[] batch = toDestroy.ToArray();
                toDestroy.Clear();
                Array.ForEach(batch, DestroyNow);
            }
            if (loading != null && frameCount > loadingFrame)
            {
                AsyncOperation done = loading;
                loading = null;
                LoadScene(loadingIndex);
                done.Finish();
            }
            Cleanup();
        }

        internal static void Quit()
        {
            Broadcast("OnApplicationQuit", false, null);
            quit = true;
        }

        static void Cleanup()
        {
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
        }

        // Awake (and OnEnable) for every script on an active object that has not had it yet.
        static void WakeAll()
        {
            for (int i = 0; i < components.Count; i++)
            {
                if (components[i] is MonoBehaviour script && !script.awoken && !script.destroyed)
                {
                    Wake(script);
                }
            }
        }

        internal static void Wake(MonoBehaviour script)
        {
            if (!script.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!script.awoken)
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            if (script.enabled && script.gameObject.activeInHierarchy)
            {
                Send(script, "OnEnable");
            }
        }

        // An object became active (Awake/OnEnable) or inactive (OnDisable, its coroutines stop), with its active children.
        internal static void Activate(GameObject go, bool on)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour script && !script.destroyed)
                {
                    if (on)
                    {
                        Wake(script);
                    }
                    else if (script.awoken)
                    {
                        routines.ForEach(r => r.done |= r.owner == script);
                        if (script.enabled)
                        {
                            Send(script, "OnDisable");
                        }
                    }
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject, on);
                }
            }
        }

        static void RunStarts()
        {
            for (int i = 0, n = components.Count; i < n; i++)
            {
                if (components[i] is MonoBehaviour script && script.awoken && !script.started && script.enabled
                    && !script.destroyed && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
        }

        static void Broadcast(string message, bool needStarted, object arg)
        {
            for (int i = 0, n = components.Count; i < n; i++)
            {
                if (components[i] is MonoBehaviour script && script.awoken && (script.started || !needStarted)
                    && script.enabled && !script.destroyed && script.gameObject.activeInHierarchy)
                {
                    Send(script, message, arg);
                }
            }
        }

        // Calls a script's method by name (any access level, no parameter or one); an IEnumerator result runs as a coroutine.
        internal static bool Send(MonoBehaviour script, string message, object arg = null)
        {
            MethodInfo method = FindMessage(script.GetType(), message);
            if (method == null)
            {
                return false;
            }
            try
            {
                object result = method.Invoke(script, method.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator routine)
                {
                    StartCoroutine(script, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            return true;
        }

        static MethodInfo FindMessage(Type type, string message)
        {
            if (messages.TryGetValue((type, message), out MethodInfo found))
            {
                return found;
            }
            // The stand-in's own behaviours (Text, Image, ...) take no messages.
            for (Type t = type; found == null && t != typeof(MonoBehaviour) && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    if (m.Name == message && m.GetParameters().Length <= 1)
                    {
                        found = m;
                        break;
                    }
                }
            }
            messages[(type, message)] = found;
            return found;
        }

        // SendMessage, and the physics messages: every script of the object, enabled or not.
        internal static bool SendAll(GameObject go, string message, object arg)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour script && !script.destroyed)
                {
                    received |= Send(script, message, arg);
                }
            }
            return received;
        }

        internal static void SendMessage(GameObject go, string message, object arg)
        {
            if (!SendAll(go, message, arg))
            {
                Console.Error.WriteLine("SendMessage " + message + " has no receiver!");
            }
        }

        sealed class Routine
        {
            internal MonoBehaviour owner;
            internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            internal int resumeFrame;
            internal float resumeTime;
            internal bool endOfFrame;
            internal bool done;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // A coroutine on a destroyed script, or on an object that is inactive in the
            // hierarchy, is dropped silently. Unity logs an error when a coroutine is started on
            // an inactive object.
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                return;
            }
            var r = new Routine { owner = owner };
            r.stack.Push(routine);
            if (Step(r))
            {
                routines.Add(r);
            }
        }

        // Runs a coroutine to its next yield; a yielded IEnumerator runs as a sub-coroutine. False when it has ended.
        static bool Step(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    return false;
                }
                if (!more)
                {
                    r.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator sub)
                {
                    r.stack.Push(sub);
                    continue;
                }
                r.endOfFrame = top.Current is WaitForEndOfFrame;
                r.resumeTime = top.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
                r.resumeFrame = frameCount + 1;
                return true;
            }
            return false;
        }

        static void ResumeRoutines(bool endOfFrame)
        {
            for (int i = 0, n = routines.Count; i < n; i++)
            {
                Routine r = routines[i];
                if (r.done || r.endOfFrame != endOfFrame)
                {
                    continue;
                }
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                {
                    r.done = true;
                }
                else if (endOfFrame || (frameCount >= r.resumeFrame && Time.time >= r.resumeTime))
                {
                    r.done = !Step(r);
                }
            }
            routines.RemoveAll(r => r.done);
        }

        internal static void QueueDestroy(GameObject go)
        {
            if (go != null)
            {
                toDestroy.Add(go);
            }
        }

        // Destroyed at the end of this frame, itself or through a parent: it takes no further part in physics.
        internal static bool Doomed(Transform t)
        {
            for (; t != null; t = t.parentTransform)
            {
                if (toDestroy.Contains(t.gameObject))
                {
                    return true;
                }
            }
            return false;
        }

        // OnDisable and OnDestroy to the object's and its children's scripts, then they count as destroyed.
        static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            var tree = new List<GameObject>();
            AddTree(go, tree);
            foreach (GameObject g in tree)
            {
                bool active = g.activeInHierarchy;
                foreach (Component c in g.components.ToArray())
                {
                    if (c is MonoBehaviour script && script.awoken)
                    {
                        if (script.enabled && active)
                        {
                            Send(script, "OnDisable");
                        }
                        Send(script, "OnDestroy");
                    }
                }
            }
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            go.transform.SetParent(null, false);
        }

        static void AddTree(GameObject go, List<GameObject> tree)
        {
            tree.Add(go);
            foreach (Transform child in go.transform.children)
            {
                AddTree(child.gameObject, tree);
            }
        }

        // Instantiate: copies the hierarchy with every component's fields, then points references into it at the copies.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copies = new List<GameObject>();
            GameObject root = CopyTree(original, null, map, copies);
            root.name = original.name + "(Clone)";
            foreach (GameObject go in copies)
            {
                foreach (Component c in go.components)
                {
                    if (!(c is Transform))
                    {
                        Remap(c, map);
                    }
                }
                objects.Add(go);
                components.AddRange(go.components);
            }
            root.transform.position = position;
            root.transform.rotation = rotation;
            if (!Deferring && root.activeInHierarchy)
            {
                Activate(root, true);
            }
            return root;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> copies)
        {
            var go = (GameObject)source.Copy();
            go.asset = false;
            go.kept = false;
            go.components = new List<Component>();
            map[source] = go;
            copies.Add(go);
            foreach (Component c in source.components)
            {
                var copy = (Component)c.Copy();
                copy.owner = go;
                copy.Cloned();
                go.components.Add(copy);
                map[c] = copy;
            }
            go.transform = (Transform)map[source.transform];
            go.transform.parentTransform = parent;
            parent?.children.Add(go.transform);
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, go.transform, map, copies);
            }
            return go;
        }

        /// <summary>
        /// Fields of every access level are remapped, and each array field and each List&lt;T&gt;
        /// field gets a new collection in the copy. Unity's Instantiate copies and remaps only
        /// serialized fields.
        /// </summary>
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            if (!fields.TryGetValue(c.GetType(), out FieldInfo[] list))
            {
                var found = new List<FieldInfo>();
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    found.AddRange(t.GetFields(Declared));
                }
                fields[c.GetType()] = list = found.ToArray();
            }
            foreach (FieldInfo f in list)
            {
                object value = f.GetValue(c);
                object copy = RemapValue(value, map);
                if (!ReferenceEquals(copy, value))
                {
                    f.SetValue(c, copy);
                }
            }
        }

        // Arrays and Lists are copied; GameObject and Component references inside the copied hierarchy are mapped.
        static object RemapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object copy) ? copy : value;
            }
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; !array.GetType().GetElementType().IsValueType && i < copy.Length; i++)
                {
                    copy.SetValue(RemapValue(copy.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(item is Object ? RemapValue(item, map) : item);
                }
                return copy;
            }
            return value;
        }
    }

    public static class Time
    {
        const float frame = 1f / 60f;
        internal static float time;

        /// <summary>
        /// Each frame advances by exactly 1/60 second times timeScale, whatever real time has
        /// passed; with timeScale 0.5 that is 1/120 per frame. Unity measures deltaTime from the
        /// real frame time.
        /// </summary>
        public static float deltaTime { get; private set; } = frame;

        /// <summary>
        /// Fixed at 1/60 and read-only here. In Unity, fixedDeltaTime can be set and defaults to
        /// 0.02.
        /// </summary>
        public static float fixedDeltaTime => frame;

        public static float timeScale { get; set; } = 1f;

        internal static void BeginFrame()
        {
            deltaTime = frame * timeScale;
            time += deltaTime;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame
    {
    }

    public class AsyncOperation
    {
        public bool isDone { get; private set; }
        /// <summary>
        /// Stays 0 until Finish sets it to 1 at the end of the load. Unity reports intermediate
        /// progress while a load runs.
        /// </summary>
        public float progress { get; private set; }

        internal void Finish()
        {
            isDone = true;
            progress = 1f;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => Engine.scene;

        // The load completes at the end of the next frame.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.LoadAsync(sceneBuildIndex);
    }
}
