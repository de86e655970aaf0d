// Stand-in for the Unity engine (not Unity's code): the player loop that runs the scripts, frame by
// frame in game time, and what the start drives it with (scene builders, keys, what was played).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // One frame is 0.02 s of game time with one fixed step.
        public const float FrameTime = 0.02f;

        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<string> Events = new List<string>();
        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }
        internal static double Now => frame * (double)FrameTime;

        internal static System.Random random = new System.Random();
        private static long frame;
        private static string sceneToLoad;
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly List<Component> toAwake = new List<Component>();
        private static readonly List<GameObject> toDestroy = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
        }

        public static void Reset(int seed)
        {
            foreach (GameObject go in Objects)
            {
                go.destroyed = true;
            }
            Objects.Clear();
            Events.Clear();
            keysDown.Clear();
            toAwake.Clear();
            toDestroy.Clear();
            routines.Clear();
            random = new System.Random(seed);
            frame = 0;
            sceneToLoad = null;
            SceneName = null;
            QuitRequested = false;
        }

        // Takes an object and its children out of every scene: never updated, never destroyed by a load.
        public static void MakePrefab(GameObject go)
        {
            foreach (GameObject part in Tree(go))
            {
                Objects.Remove(part);
                toAwake.RemoveAll(c => ReferenceEquals(c.gameObject, part));
            }
        }

        // Destroys what no DontDestroyOnLoad kept, builds the named scene and wakes its objects.
        public static void LoadScene(string name)
        {
            foreach (GameObject go in Objects.ToArray())
            {
                GameObject root = go;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                if (!root.kept)
                {
                    Kill(go);
                }
            }
            SceneName = name;
            Events.Add("scene " + name);
            Scenes[name]();
            AwakeAll();
        }

        public static void Press(KeyCode key)
        {
            keysDown.Add(key);
        }

        // One frame; the input (a click or a slide) comes after Start and FixedUpdate, before Update.
        public static void Step(Action input = null)
        {
            AwakeAll();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            Send("FixedUpdate");
            input?.Invoke();
            Send("Update");
            frame++;
            foreach (Routine routine in routines.ToArray())
            {
                // Only a destroyed owner ends a routine here; Unity also stops a coroutine when
                // its object is deactivated, while this loop keeps advancing it.
                if (routine.owner == null)
                {
                    routines.Remove(routine);
                }
                else if (Now >= routine.resumeAt - 1e-6)
                {
                    routines.Remove(routine);
                    Advance(routine);
                }
            }
            keysDown.Clear();
            foreach (GameObject go in toDestroy)
            {
                Kill(go);
            }
            toDestroy.Clear();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadScene(name);
            }
        }

        internal static void RequestLoad(string name)
        {
            sceneToLoad = name;
        }

        internal static bool IsDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        internal static void Attach(GameObject go, Component component)
        {
            component.gameObject = go;
            go.components.Add(component);
            toAwake.Add(component);
        }

        internal static void Destroy(GameObject go)
        {
            toDestroy.Add(go);
        }

        // Copies the object, its components with their field values and its children; references to
        // parts of the original point at the copy's parts. The copies wake at once.
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, original.name + "(Clone)", copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is GameObject)
                {
                    continue;
                }
                for (Type type = pair.Key.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Every field declared below MonoBehaviour or Component is copied, private
                        // and unserialized ones too, and lists and other non-Object references are
                        // shared with the original; Unity's Instantiate copies serialized fields
                        // only and gives the copy its own lists.
                        object value = field.GetValue(pair.Key);
                        if (value is Object part && copies.TryGetValue(part, out Object partCopy))
                        {
                            value = partCopy;
                        }
                        field.SetValue(pair.Value, value);
                    }
                }
            }
            AwakeAll();
            return copy;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Advance(new Routine { owner = owner, steps = steps });
        }

        private static GameObject CopyTree(GameObject original, string name, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(name);
            copy.SetActive(original.activeSelf);
            copies[original] = copy;
            foreach (Component component in original.components)
            {
                Component part = (Component)Activator.CreateInstance(component.GetType());
                Attach(copy, part);
                copies[component] = part;
            }
            foreach (GameObject child in original.children)
            {
                CopyTree(child, child.name, copies).SetParent(copy);
            }
            return copy;
        }

        private static void Advance(Routine routine)
        {
            if (routine.steps.MoveNext())
            {
                // Any yielded value other than WaitForSeconds, a nested enumerator included,
                // resumes a frame later, whereas Unity runs a yielded enumerator to its end first.
                WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
                routine.resumeAt = Now + (wait == null ? 0 : wait.seconds);
                routines.Add(routine);
            }
        }

        private static void AwakeAll()
        {
            while (toAwake.Count > 0)
            {
                Component[] batch = toAwake.ToArray();
                toAwake.Clear();
                foreach (Component component in batch)
                {
                    component.OnAwake();
                    Send(component, "Awake");
                }
            }
        }

        private static void Kill(GameObject go)
        {
            foreach (GameObject part in Tree(go))
            {
                // Objects are only marked destroyed; no OnDisable or OnDestroy is sent, which
                // Unity sends to the scripts of a destroyed object.
                part.destroyed = true;
                Objects.Remove(part);
            }
            go.parent?.children.Remove(go);
        }

        private static List<GameObject> Tree(GameObject go)
        {
            List<GameObject> tree = new List<GameObject> { go };
            for (int i = 0; i < tree.Count; i++)
            {
                tree.AddRange(tree[i].children);
            }
            return tree;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in Objects)
            {
                foreach (Component component in go.components)
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        behaviours.Add(behaviour);
                    }
                }
            }
            return behaviours;
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    Send(behaviour, message);
                }
            }
        }

        private static void Send(Component component, string message)
        {
            (Type, string) key = (component.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
