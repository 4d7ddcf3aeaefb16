// Stand-in for the Unity engine's player loop and scene loading, with the host's door (Engine) to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The host's door, the one part that is not Unity's: AddScene gives the builder that makes a scene's objects
    /// (as a scene file would), Asset marks an object the host made as an asset outside every scene (a prefab),
    /// Start boots the engine at a scene, Frame runs one frame and SetInput sets the input of the next frame.
    /// </summary>
    public static class Engine
    {
        internal const string DontDestroyScene = "DontDestroyOnLoad";
        const float FixedStep = 0.02f;

        class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public float until;
            public int frame;
            public Coroutine handle = new Coroutine();
        }

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
        }

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static List<GameObject> objects = new List<GameObject>();
        static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<Routine> routines = new List<Routine>();
        static List<Invocation> invocations = new List<Invocation>();
        static List<Object> destroyQueue = new List<Object>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static bool building, inFrame;
        static string pendingScene;
        static float fixedTime;

        internal static string ActiveSceneName { get; private set; }
        internal static GameObject PressedUI { get; private set; }

        public static void AddScene(string name, Action builder) { builders[name] = builder; }

        public static void Asset(GameObject prefab)
        {
            prefab.isAsset = true;
            objects.Remove(prefab);
            behaviours.RemoveAll(b => b.gameObject == prefab);
            foreach (Transform child in prefab.transform.children) Asset(child.gameObject);
        }

        public static void Start(string scene)
        {
            // The last run ends as a quitting program does: every object is disabled and destroyed.
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(go);
            objects = new List<GameObject>();
            behaviours = new List<MonoBehaviour>();
            routines = new List<Routine>();
            invocations = new List<Invocation>();
            destroyQueue = new List<Object>();
            touching = new HashSet<(Collider2D, Collider2D)>();
            DG.Tweening.TweenManager.Clear();
            ActiveSceneName = "";
            pendingScene = null;
            fixedTime = 0;
            Time.Reset();
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            SetInput(Vector3.zero, false, false, KeyCode.None, null);
            // Every static method marked RuntimeInitializeOnLoadMethod, public or not, runs here
            // on each call of Start and before the first scene is built, whatever load type its
            // attribute names. Unity runs those methods after the first scene has loaded by
            // default, and runs only the BeforeSceneLoad ones before it.
            foreach (MethodInfo method in ScriptTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                if (method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute)))
                    method.Invoke(null, null);
            LoadScene(scene);
        }

        /// <summary>pressUI: the UI object the finger presses this frame, which the event system clicks.</summary>
        public static void SetInput(Vector3 mousePosition, bool mouseDown, bool mouseUp, KeyCode keyDown, GameObject pressUI)
        {
            Input.Set(mousePosition, mouseDown, mouseUp, keyDown);
            PressedUI = pressUI;
        }

        public static void Frame(float deltaTime = 1 / 30f)
        {
            inFrame = true;
            Time.Advance(deltaTime);
            foreach (MonoBehaviour b in Snapshot())
                if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
            fixedTime += Time.deltaTime;
            while (fixedTime >= FixedStep)
            {
                fixedTime -= FixedStep;
                Time.fixedDeltaTime = FixedStep;
                Broadcast("FixedUpdate");
                Physics2D.Step(touching);
            }
            Broadcast("Update");
            foreach (Invocation i in invocations.ToList())
                if (i.time <= Time.time && invocations.Remove(i)) Call(i.owner, i.method);
            RunRoutines(false);
            DG.Tweening.TweenManager.Update();
            Broadcast("LateUpdate");
            RunRoutines(true);
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            inFrame = false;
            if (pendingScene != null) LoadScene(pendingScene);
            SetInput(Input.mousePosition, false, false, KeyCode.None, null);
        }

        static List<Type> scriptTypes;

        /// <summary>The types of the program's own assemblies, found once through their references.</summary>
        internal static List<Type> ScriptTypes()
        {
            if (scriptTypes != null) return scriptTypes;
            var found = new Dictionary<string, Assembly>();
            var queue = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            while (queue.Count > 0)
            {
                Assembly assembly = queue.Dequeue();
                string name = assembly.GetName().Name;
                if (found.ContainsKey(name) || name.StartsWith("System") || name.StartsWith("Microsoft") || name.StartsWith("xunit") || name == "netstandard" || name == "mscorlib") continue;
                found[name] = assembly;
                foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
                    if (!found.ContainsKey(reference.Name)) queue.Enqueue(Assembly.Load(reference));
            }
            return scriptTypes = found.Values.SelectMany(a => a.GetTypes()).ToList();
        }

        internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(o => !o.destroyed).ToList(); }

        static List<MonoBehaviour> Snapshot() { return behaviours.ToList(); }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in Snapshot()) if (b.started && Runs(b)) Call(b, message);
        }

        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabledField && b.awoken && b.gameObject.activeInHierarchy; }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour b && !component.gameObject.isAsset)
            {
                behaviours.Add(b);
                if (!building && b.gameObject.activeInHierarchy) Wake(b);
            }
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabledField && b.gameObject.activeInHierarchy && !b.destroyed) Call(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (go.isAsset || building || go.destroyed) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (go.activeInHierarchy != active) return;
                if (active) Wake(b);
                else
                {
                    if (b.awoken && b.enabledField) Call(b, "OnDisable");
                    Stop(b);
                }
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
        }

        internal static void EnabledChanged(MonoBehaviour b)
        {
            if (!b.gameObject.activeInHierarchy || b.gameObject.isAsset || building) return;
            if (!b.enabledField) Call(b, "OnDisable");
            else Wake(b);
        }

        static void Stop(MonoBehaviour b)
        {
            foreach (Routine r in routines.Where(r => r.owner == b)) r.handle.done = true;
            routines.RemoveAll(r => r.owner == b);
            invocations.RemoveAll(i => i.owner == b);
        }

        /// <summary>Calls a message method by name: the most derived declaration wins, private ones included.</summary>
        internal static object Call(MonoBehaviour b, string name, object argument = null)
        {
            MethodInfo method = Find(b.GetType(), name, argument != null);
            if (method == null) return null;
            try
            {
                return method.Invoke(b, argument != null ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static MethodInfo Find(Type type, string name, bool withArgument)
        {
            if (methods.TryGetValue((type, name, withArgument), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (withArgument ? 1 : 0));
            return methods[(type, name, withArgument)] = found;
        }

        internal static void SendTrigger(GameObject go, string message, Collider2D other)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (Runs(b)) Call(b, message, other);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Routine { owner = owner };
            r.stack.Push(routine);
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        static void Step(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    moved = false;
                    r.stack.Clear();
                    break;
                }
                if (!moved)
                {
                    r.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                r.wait = top.Current;
                r.frame = Time.frameCount;
                if (r.wait is WaitForSeconds w) r.until = (w is WaitForSecondsRealtime ? Time.unscaledTime : Time.time) + w.seconds;
                return;
            }
            r.handle.done = true;
            routines.Remove(r);
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                bool ready = r.wait switch
                {
                    WaitForEndOfFrame _ => endOfFrame,
                    WaitForSecondsRealtime _ => !endOfFrame && r.frame < Time.frameCount && Time.unscaledTime >= r.until,
                    WaitForSeconds _ => !endOfFrame && r.frame < Time.frameCount && Time.time >= r.until,
                    Coroutine c => !endOfFrame && c.done,
                    _ => !endOfFrame && r.frame < Time.frameCount,
                };
                if (ready) Step(r);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invocations.Add(new Invocation { owner = owner, method = method, time = Time.time + delay });
        }

        internal static void CancelInvoke(MonoBehaviour owner) { invocations.RemoveAll(i => i.owner == owner); }

        internal static void Destroy(Object obj)
        {
            if (obj && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) DestroyNow(c);
                go.destroyed = true;
                go.transform.SetParent(null, false);
                objects.Remove(go);
                return;
            }
            if (obj is MonoBehaviour b)
            {
                if (b.awoken && b.enabledField && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                Stop(b);
                if (b.awoken) Call(b, "OnDestroy");
                behaviours.Remove(b);
            }
            obj.destroyed = true;
            if (obj is Component component && !(obj is Transform)) component.gameObject.components.Remove(component);
        }

        internal static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = Clone(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            building = wasBuilding;
            if (!building) WakeTree(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // The clone keeps the source's exact name, whereas Unity's Instantiate appends
            // "(Clone)" to it.
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            if (source.transform is RectTransform rect)
            {
                var to = (RectTransform)copy.transform;
                to.anchorMin = rect.anchorMin;
                to.anchorMax = rect.anchorMax;
                to.anchoredPosition = rect.anchoredPosition;
                to.sizeDelta = rect.sizeDelta;
                to.pivot = rect.pivot;
            }
            foreach (Component component in source.components)
                if (!(component is Transform))
                {
                    var made = (Component)Activator.CreateInstance(component.GetType(), true);
                    made.gameObject = copy;
                    copy.components.Add(made);
                    Added(made);
                    map[component] = made;
                }
            foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabledField = b.enabledField;
            // Every instance field declared below MonoBehaviour, Behaviour or Component is copied,
            // private and non-serializable ones included, and references to objects inside the
            // cloned tree are pointed at their copies. Unity's Instantiate copies only serialized
            // fields. Its other fields keep what the new object's field initialisers and
            // constructor give, while here they end up holding the source's values.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    field.SetValue(to, CopyValue(field.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Array array:
                    var newArray = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++) newArray.SetValue(CopyValue(array.GetValue(i), map), i);
                    return newArray;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) newList.Add(CopyValue(item, map));
                    return newList;
                // A dictionary field gets a new dictionary of the same type holding the same keys
                // and values uncopied. Unity does not serialize dictionaries, so its clone would
                // keep only what the field initialiser gives.
                case IDictionary dictionary:
                    return Activator.CreateInstance(value.GetType(), dictionary);
                default:
                    return value;
            }
        }

        static void WakeTree(GameObject root)
        {
            var tree = new List<GameObject>();
            void Collect(GameObject go)
            {
                tree.Add(go);
                foreach (Transform child in go.transform.children) Collect(child.gameObject);
            }
            Collect(root);
            foreach (MonoBehaviour b in tree.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
                if (!b.awoken && b.gameObject.activeInHierarchy) Wake(b);
        }

        internal static void RequestLoad(string scene)
        {
            if (inFrame) pendingScene = scene;
            else LoadScene(scene);
        }

        static void LoadScene(string scene)
        {
            pendingScene = null;
            if (!builders.TryGetValue(scene, out Action build))
            {
                Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Scene last = SceneManager.GetActiveScene();
            // Every root outside DontDestroyOnLoad is destroyed, as in Unity's Single load mode.
            // Loading here always replaces the scene this way, since there is no additive load.
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && o.transform.root.gameObject.sceneName != DontDestroyScene).ToList())
                DestroyNow(go);
            Debug.Log("Scene loaded: " + scene);
            ActiveSceneName = scene;
            int first = behaviours.Count;
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (MonoBehaviour b in behaviours.Skip(first).ToList())
                if (!b.awoken && b.gameObject.activeInHierarchy && !b.destroyed) Wake(b);
            SceneManager.RaiseActiveSceneChanged(last, SceneManager.GetActiveScene());
        }

        internal static IEnumerable<GameObject> Roots(string scene)
        {
            return objects.Where(o => !o.destroyed && o.transform.parent == null && o.sceneName == scene);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    using UnityEngine.Events;

    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }

        public GameObject[] GetRootGameObjects() { return Engine.Roots(name).ToArray(); }
    }

    public class SceneManager
    {
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveSceneName }; }

        /// <summary>Loads at the end of the current frame, as Unity's LoadScene does.</summary>
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }

        internal static void RaiseActiveSceneChanged(Scene last, Scene next)
        {
            if (activeSceneChanged != null) activeSceneChanged(last, next);
        }
    }
}
