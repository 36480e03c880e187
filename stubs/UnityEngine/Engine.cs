// Stand-in for the Unity engine's player loop: scenes built by registered builders, frames, messages, coroutines, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float until;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<GameObject> toDestroy = new List<GameObject>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static string sceneToLoad;
        internal static AsyncOperation sceneLoading;
        private static int suspended;
        private static int frameCount;

        public const float FrameTime = 1f / 60f;

        public static void Register(string scene, Action build)
        {
            builders[scene] = build;
        }

        public static IEnumerable<GameObject> SceneObjects
        {
            get { return objects.Where(go => go.InScene).ToList(); }
        }

        public static GameObject Template(GameObject root)
        {
            root.template = true;
            return root;
        }

        public static void PressKey(KeyCode key)
        {
            keysNext.Add(key);
        }

        public static void LoadScene(string scene)
        {
            Action build;
            if (!builders.TryGetValue(scene, out build))
            {
                Debug.LogError("Scene '" + scene + "' is not registered");
                return;
            }
            // Every root object and its children are destroyed with OnDisable and OnDestroy, and
            // the lists are emptied, so nothing survives a load; Unity keeps objects marked
            // DontDestroyOnLoad.
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
            {
                DestroyNow(go);
            }
            objects.Clear();
            routines.Clear();
            toDestroy.Clear();
            sceneToLoad = null;
            sceneLoading = null;
            Application.loadedLevelName = scene;
            suspended++;
            build();
            suspended--;
            foreach (GameObject go in SceneObjects)
            {
                Awake(go);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = Mathf.RoundToInt(seconds / FrameTime); i > 0; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frameCount++;
            keysDown = new HashSet<KeyCode>(keysNext);
            keysNext.Clear();
            // Each frame lasts exactly FrameTime however long it really takes; Unity measures the
            // real time of every frame.
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;

            List<Behaviour> running = Running();
            foreach (Behaviour behaviour in running)
            {
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            // FixedUpdate runs once per frame, just before Update, and LateUpdate is never sent.
            // Unity runs FixedUpdate on its own fixed step, zero or more times per frame, and
            // calls LateUpdate after every Update.
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (Behaviour behaviour in running)
                {
                    if (behaviour.started && Runs(behaviour))
                    {
                        Call(behaviour, message);
                    }
                }
            }
            StepRoutines();

            foreach (GameObject go in toDestroy.ToList())
            {
                DestroyNow(go);
            }
            toDestroy.Clear();
            if (sceneLoading != null)
            {
                // Progress jumps to 0.9 after one frame, and the scene is built within that frame
                // once activation is allowed; in Unity, progress rises as the scene loads in the
                // background.
                sceneLoading.progress = 0.9f;
                if (sceneLoading.allowSceneActivation)
                {
                    AsyncOperation loading = sceneLoading;
                    LoadScene(loading.scene);
                    loading.progress = 1f;
                    loading.isDone = true;
                }
            }
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                LoadScene(scene);
            }
        }

        internal static IEnumerable<GameObject> Active()
        {
            return objects.Where(go => go.InScene && go.activeInHierarchy);
        }

        private static List<Behaviour> Running()
        {
            return Active().SelectMany(go => go.components.OfType<Behaviour>()).ToList();
        }

        private static bool Runs(Behaviour behaviour)
        {
            return behaviour.awoken && behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Awake(GameObject go)
        {
            if (suspended > 0 || !go.InScene || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Behaviour behaviour in go.components.OfType<Behaviour>().ToList())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                    if (behaviour.enabled)
                    {
                        Call(behaviour, "OnEnable");
                    }
                }
            }
        }

        internal static void SetActive(GameObject go, bool active)
        {
            Notify(go, active ? "OnEnable" : "OnDisable");
            if (active)
            {
                Awake(go);
            }
            foreach (Transform child in go.transform.children.Where(t => t.gameObject.activeSelf).ToList())
            {
                SetActive(child.gameObject, active);
            }
        }

        private static void Notify(GameObject go, string message)
        {
            foreach (Behaviour behaviour in go.components.OfType<Behaviour>().Where(b => b.awoken && b.enabled).ToList())
            {
                Call(behaviour, message);
            }
        }

        internal static void Destroy(GameObject go)
        {
            if (go && !toDestroy.Contains(go))
            {
                toDestroy.Add(go);
            }
        }

        private static void DestroyNow(GameObject root)
        {
            foreach (GameObject go in root.transform.Hierarchy().Select(t => t.gameObject).ToList())
            {
                if (go.destroyed)
                {
                    continue;
                }
                if (go.activeInHierarchy)
                {
                    Notify(go, "OnDisable");
                }
                foreach (Behaviour behaviour in go.components.OfType<Behaviour>().Where(b => b.awoken))
                {
                    Call(behaviour, "OnDestroy");
                }
                go.destroyed = true;
                go.components.ForEach(component => component.destroyed = true);
                objects.Remove(go);
            }
            root.transform.parent = null;
        }

        internal static GameObject Instantiate(GameObject original, Vector3? position, Quaternion? rotation)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            suspended++;
            GameObject root = Copy(original, null, copies);
            suspended--;
            root.name = original.name + "(Clone)";
            root.transform.position = position ?? original.transform.position;
            root.transform.rotation = rotation ?? original.transform.rotation;
            foreach (Component component in copies.Values.OfType<Component>())
            {
                Repoint(component, copies);
            }
            foreach (Transform t in root.transform.Hierarchy().ToList())
            {
                Awake(t.gameObject);
            }
            return root;
        }

        private static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                Component clone = component.Clone();
                if (clone is Behaviour)
                {
                    ((Behaviour)clone).awoken = false;
                    ((Behaviour)clone).started = false;
                }
                copy.Attach(clone);
                copies[component] = clone;
            }
            foreach (Transform child in original.transform.children.ToList())
            {
                Copy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        private static void Repoint(Component component, Dictionary<Object, Object> copies)
        {
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                // Both public and private fields are remapped, but only direct Object references
                // and arrays of them, with each array replaced by a new one. Unity's instantiation
                // also remaps references held in lists and in nested serializable classes.
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(component);
                    Object copy;
                    if (value is Object && copies.TryGetValue((Object)value, out copy))
                    {
                        field.SetValue(component, copy);
                    }
                    else if (value is Object[])
                    {
                        Array array = (Array)((Array)value).Clone();
                        for (int i = 0; i < array.Length; i++)
                        {
                            if (array.GetValue(i) is Object && copies.TryGetValue((Object)array.GetValue(i), out copy))
                            {
                                array.SetValue(copy, i);
                            }
                        }
                        field.SetValue(component, array);
                    }
                }
            }
        }

        internal static void SendMessage(IEnumerable<GameObject> receivers, string methodName, object value)
        {
            bool received = false;
            foreach (GameObject go in receivers.ToList())
            {
                foreach (Behaviour behaviour in go.components.OfType<Behaviour>().ToList())
                {
                    received |= Call(behaviour, methodName, value);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal static bool Call(Behaviour behaviour, string methodName, object value = null)
        {
            MethodInfo method = Find(behaviour.GetType(), methodName);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (Exception e)
            {
                Report(e.InnerException ?? e);
            }
            return true;
        }

        private static MethodInfo Find(Type type, string methodName)
        {
            MethodInfo method;
            if (!methods.TryGetValue((type, methodName), out method))
            {
                for (Type t = type; method == null && t != typeof(Behaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
                }
                methods[(type, methodName)] = method;
            }
            return method;
        }

        private static void Report(Exception error)
        {
            Debug.LogError(error.GetType().Name + ": " + error.Message + " " + error.StackTrace.Split('\n')[0].Trim());
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            if (Advance(routine))
            {
                routines.Add(routine);
            }
        }

        private static bool Advance(Routine routine)
        {
            routine.frame = frameCount;
            try
            {
                if (!routine.steps.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            // Only WaitForSeconds delays a step, and an AsyncOperation holds the routine until the
            // operation is done. Any other yielded value resumes on the next frame, whereas Unity,
            // for example, waits for a yielded nested coroutine to finish.
            routine.until = wait == null ? 0f : Time.time + wait.seconds;
            return true;
        }

        private static void StepRoutines()
        {
            foreach (Routine routine in routines.ToList())
            {
                if (!routines.Contains(routine) || routine.frame == frameCount)
                {
                    continue;
                }
                AsyncOperation operation = routine.steps.Current as AsyncOperation;
                if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (Time.time >= routine.until && (operation == null || operation.isDone) && !Advance(routine))
                {
                    routines.Remove(routine);
                }
            }
        }
    }
}
