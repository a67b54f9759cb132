// Stand-in for the Unity engine, not the engine itself: the host side of it. It keeps the live
// objects, runs fixed-step frames with their lifecycle messages and coroutines, switches the
// scenes that the host registers, and prints one line per effect (the screen of this stand-in).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds a frame, in double so that fifty frames make one second.</summary>
        public const double Step = 0.02;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(GameObject target, double at)> destroys = new List<(GameObject, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double now;
        internal static int frame;
        internal static bool building, tearingDown;
        internal static AsyncOperation pendingScene;

        /// <summary>The live objects in creation order, inactive ones included.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void Print(string line)
        {
            if (!building && !tearingDown)
            {
                Console.WriteLine(line);
            }
        }

        public static void Print(GameObject target, string what) => Print("[" + target.name + "] " + what);

        internal static void Set<T>(ref T field, T value, GameObject target, string what)
        {
            if (!Equals(field, value))
            {
                field = value;
                Print(target, what);
            }
        }

        /// <summary>One frame: Start, Update, coroutines, LateUpdate, OnGUI, then the end of the
        /// frame with its destroys and scene switch.</summary>
        public static void Frame()
        {
            frame++;
            now += Step * Time.timeScale;
            foreach (MonoBehaviour script in Running())
            {
                if (!script.started && script.isActiveAndEnabled)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
            // No FixedUpdate is ever sent, unlike Unity, which calls it on its physics steps.
            Broadcast("Update");
            foreach (Coroutine routine in coroutines.ToArray())
            {
                // A coroutine whose object is inactive is only skipped and resumes once the object
                // is active again. In Unity, deactivating the GameObject stops its coroutines for
                // good.
                if (!routine.done && routine.frame < frame && now + 1e-9 >= routine.resumeAt && routine.owner.gameObject.activeInHierarchy)
                {
                    Resume(routine);
                }
            }
            coroutines.RemoveAll(routine => routine.done || routine.owner.gameObject.destroyed);
            Broadcast("LateUpdate");
            // OnGUI is sent once per frame here, while Unity may call it several times per frame,
            // once per GUI event.
            Broadcast("OnGUI");
            foreach (var entry in destroys.Where(entry => now + 1e-9 >= entry.at).ToList())
            {
                destroys.Remove(entry);
                Kill(entry.target);
            }
            if (pendingScene != null && pendingScene.allowSceneActivation)
            {
                Load(pendingScene.scene);
            }
        }

        static List<MonoBehaviour> Running() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled && s.awoken).ToList();

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour script in Running())
            {
                if (script.started && script.isActiveAndEnabled)
                {
                    Send(script, message);
                }
            }
        }

        /// <summary>Destroys every object of the current scene but those kept on load, builds the
        /// scene registered under index, then wakes its active objects.</summary>
        internal static void Load(int index)
        {
            pendingScene = null;
            tearingDown = true;
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.keep).ToList())
            {
                Kill(o);
            }
            tearingDown = false;
            int first = objects.Count;
            building = true;
            SceneManager.scenes[index].build();
            building = false;
            Print("[scene] " + index + " " + SceneManager.scenes[index].name);
            foreach (GameObject o in objects.Skip(first).Where(o => o.transform.parent == null && o.activeSelf).ToList())
            {
                Activate(o, true);
            }
        }

        /// <summary>What an object sends when it becomes active or inactive in the hierarchy:
        /// Awake the first time, then OnEnable; or OnDisable. Its active children follow.</summary>
        internal static void Activate(GameObject target, bool active)
        {
            if (building)
            {
                return;
            }
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
            {
                if (active && !script.awoken)
                {
                    script.awoken = true;
                    Send(script, "Awake");
                }
                if (script.enabled && script.awoken)
                {
                    Send(script, active ? "OnEnable" : "OnDisable");
                }
            }
            foreach (Transform child in target.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject, active);
                }
            }
        }

        internal static void Kill(GameObject target)
        {
            if (target.destroyed)
            {
                return;
            }
            if (target.activeInHierarchy)
            {
                Activate(target, false);
            }
            Print(target, "destroyed");
            target.transform.parent = null;
            MarkDestroyed(target);
        }

        static void MarkDestroyed(GameObject target)
        {
            target.destroyed = true;
            objects.Remove(target);
            foreach (Transform child in target.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        internal static Coroutine Resume(Coroutine routine)
        {
            if (!routine.routine.MoveNext())
            {
                routine.done = true;
            }
            else
            {
                routine.frame = frame;
                // Any yielded value other than WaitForSeconds, including a nested Coroutine or
                // IEnumerator, resumes the next frame. Unity instead waits for a yielded Coroutine
                // to finish.
                routine.resumeAt = now + ((routine.routine.Current as WaitForSeconds)?.seconds ?? 0);
            }
            return routine;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name);
                }
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>Calls the method of that name on the component, if it has one; a string value
        /// is converted to the parameter's type.</summary>
        internal static bool Send(Component target, string name, object value = null)
        {
            MethodInfo method = Method(target.GetType(), name);
            if (method == null)
            {
                return false;
            }
            ParameterInfo[] parameters = method.GetParameters();
            if (value is string text && parameters.Length == 1 && parameters[0].ParameterType != typeof(string))
            {
                value = Convert.ChangeType(text, parameters[0].ParameterType, CultureInfo.InvariantCulture);
            }
            try
            {
                method.Invoke(target, parameters.Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                // The script's exception propagates out of Frame and skips the rest of that frame,
                // whereas Unity logs an exception thrown in a message and goes on with the other
                // scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        internal int scene;
        public bool allowSceneActivation = true;
    }

    public static class Application
    {
        public static void LoadLevel(string name) =>
            Engine.pendingScene = new AsyncOperation { scene = SceneManager.scenes.First(s => s.Value.name == name).Key };

        public static AsyncOperation LoadLevelAsync(int index) => Engine.pendingScene = new AsyncOperation { scene = index };

        public static void OpenURL(string url) => Engine.Print("[url] " + url);
    }

    public static class Time
    {
        static float scale = 1;

        public static float deltaTime => (float)(Engine.Step * scale);

        public static float timeScale
        {
            get => scale;
            set
            {
                if (scale != value)
                {
                    scale = value;
                    Engine.Print("[time] scale " + value.ToString("0.######"));
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();

        /// <summary>The host's part: the scene's builder creates its objects and wires them.</summary>
        public static void Register(int index, string name, Action build) => scenes[index] = (name, build);

        public static void LoadScene(int index) => Engine.Load(index);
    }
}
