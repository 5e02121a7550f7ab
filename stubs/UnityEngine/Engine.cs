// Stand-in for the Unity engine's runtime (UnityEngine): the frame loop with Start, Update and
// coroutines, fixed 30-frame-a-second time, touch input, scene loading by name, Resources,
// Debug and Application. The player drives it; nothing here draws. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The engine's loop, which the player runs one frame at a time.
    /// </summary>
    public static class Engine
    {
        public const int FramesPerSecond = 30;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<Type, MethodInfo[]> callbacks = new Dictionary<Type, MethodInfo[]>();
        internal static Touch[] touches = new Touch[0];
        internal static int phase;

        public static int frameCount { get; private set; }

        /// <summary>Where log lines, opened URLs and exceptions are written.</summary>
        public static Action<string> Output = Console.WriteLine;

        /// <summary>Every object of the loaded scene, children included.</summary>
        public static IEnumerable<GameObject> SceneObjects => objects.Where(g => !g.destroyed && !Root(g).isAsset).ToList();

        static GameObject Root(GameObject g) => g.transform.parent == null ? g : Root(g.transform.parent.gameObject);

        /// <summary>Forgets every object, prefab and scene, as at a fresh start of the app.</summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            toDestroy.Clear();
            Resources.assets.Clear();
            SceneManager.Reset();
            frameCount = 0;
        }

        public static void RunFrame(params Touch[] frameTouches) => RunFrame(null, frameTouches);

        /// <summary>
        /// One frame: Start for new behaviours, the host's input (taps and the like), the engine's
        /// components, Update, coroutines, end-of-frame coroutines, destroyed objects, then a
        /// requested scene load.
        /// </summary>
        public static void RunFrame(Action input, params Touch[] frameTouches)
        {
            frameCount++;
            phase = 0;
            touches = frameTouches;
            foreach (MonoBehaviour mb in Live())
            {
                if (mb.started || !mb.isActiveAndEnabled) continue;
                mb.started = true;
                Callback(mb, "Start");
            }
            input?.Invoke();
            foreach (GameObject g in SceneObjects.Where(g => g.activeInHierarchy))
                foreach (Component c in g.components.ToList())
                    Call(c.Tick);
            foreach (MonoBehaviour mb in Live())
                if (mb.started && mb.isActiveAndEnabled)
                    Callback(mb, "Update");
            phase = 1;
            foreach (Coroutine c in coroutines.ToList())
                if (c.frame < frameCount && Ready(c.routine.Current, c))
                    Step(c);
            phase = 2;
            foreach (Coroutine c in coroutines.ToList())
                if (c.routine.Current is WaitForEndOfFrame && (c.frame < frameCount || c.phase < 2))
                    Step(c);
            touches = new Touch[0];
            foreach (Object o in toDestroy.ToList())
                DestroyNow(o);
            toDestroy.Clear();
            SceneManager.LoadPending();
        }

        static List<MonoBehaviour> Live() => behaviours.Where(b => !b.destroyed && !Root(b.gameObject).isAsset).ToList();

        /// <summary>
        /// In this pass only null, WaitForSeconds and a finished AsyncOperation let a coroutine
        /// resume; WaitForEndOfFrame waits for the next pass, and any other value, a nested
        /// IEnumerator included, leaves the coroutine waiting for good, where Unity runs a yielded
        /// IEnumerator as a nested coroutine.
        /// </summary>
        static bool Ready(object wait, Coroutine c) => wait switch
        {
            null => true,
            WaitForSeconds _ => Time.time >= c.resumeAt,
            AsyncOperation op => op.isDone,
            _ => false
        };

        internal static void Step(Coroutine c)
        {
            coroutines.Remove(c);
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) return;
            bool more = false;
            Call(() => more = c.routine.MoveNext());
            if (!more) return;
            c.frame = frameCount;
            c.phase = phase;
            if (c.routine.Current is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
            coroutines.Add(c);
        }

        static void Callback(Component c, string method)
        {
            if (!callbacks.TryGetValue(c.GetType(), out MethodInfo[] found))
            {
                // Only these three names are looked up, so Callback sends no other message, and
                // RunFrame never calls LateUpdate or FixedUpdate as Unity does.
                found = new[] { "Start", "Update", "OnDestroy" }.Select(n => c.GetType().GetMethod(n,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)).ToArray();
                callbacks[c.GetType()] = found;
            }
            MethodInfo m = found.FirstOrDefault(x => x != null && x.Name == method);
            if (m != null) Call(() => m.Invoke(c, null));
        }

        /// <summary>Runs a callback; an exception is logged and the frame goes on, as in Unity.</summary>
        public static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj) toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is Component comp)
            {
                comp.gameObject.components.Remove(comp);
                Kill(comp);
                return;
            }
            GameObject g = (GameObject)obj;
            foreach (Transform child in g.transform.children.ToList())
                DestroyNow(child.gameObject);
            foreach (Component c in g.components.ToList())
                Kill(c);
            g.destroyed = true;
            g.transform.SetParent(null, false);
            objects.Remove(g);
        }

        static void Kill(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                Callback(mb, "OnDestroy");
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        /// <summary>Destroys every object of the scene; prefabs registered with Resources stay.</summary>
        internal static void Unload()
        {
            foreach (GameObject g in SceneObjects.Where(g => g.transform.parent == null))
                DestroyNow(g);
            coroutines.Clear();
            toDestroy.Clear();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        /// <summary>
        /// Always 1/30 of a second whatever the frame really took, unlike Unity, where it is the
        /// measured length of the last frame; time also counts frames, so after 45 frames it reads
        /// 1.5.
        /// </summary>
        public static float deltaTime => 1f / Engine.FramesPerSecond;
        public static float time => (float)Engine.frameCount / Engine.FramesPerSecond;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Length;
        public static Touch GetTouch(int index) => Engine.touches[index];
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Output(message?.ToString());
        public static void LogWarning(object message) => Engine.Output("Warning: " + message);
        public static void LogError(object message) => Engine.Output("Error: " + message);

        /// <summary>
        /// Writes one line with the type, message and throwing method, where Unity logs the
        /// exception with its stack trace.
        /// </summary>
        public static void LogException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            MethodBase at = e.TargetSite;
            Engine.Output(e.GetType().Name + ": " + e.Message + (at == null ? "" : " (at " + at.DeclaringType?.Name + "." + at.Name + ")"));
        }
    }

    public static class Application
    {
        public static bool runInBackground;
        /// <summary>
        /// The loop's pace stays at FramesPerSecond whatever this holds, unlike Unity, where it
        /// sets the target frame rate.
        /// </summary>
        public static int targetFrameRate = -1;

        /// <summary>
        /// Only prints the URL, where Unity opens it with the system's browser or handler.
        /// </summary>
        public static void OpenURL(string url) => Engine.Output("Open URL: " + url);
    }

    /// <summary>Loads assets by path: prefabs registered by the host, then files under Resources.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Makes a built object a prefab: it leaves the scene and Load returns it.</summary>
        public static void Register(string path, GameObject prefab)
        {
            prefab.isAsset = true;
            assets[path] = prefab;
        }

        /// <summary>A registered asset, or a PNG at Resources/PATH.png beside the program.</summary>
        public static Object Load(string path)
        {
            if (assets.TryGetValue(path, out Object asset)) return asset;
            // Only a PNG file beside the program is found, and the texture keeps just its size
            // with no pixels, where Unity loads imported assets of any type from Resources folders
            // in the build.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file)) return null;
            byte[] png = File.ReadAllBytes(file);
            // A PNG's IHDR chunk holds the width and height, big-endian, at bytes 16 and 20.
            var texture = new Texture2D(BigEndian(png, 16), BigEndian(png, 20)) { name = Path.GetFileNameWithoutExtension(file) };
            assets[path] = texture;
            return texture;
        }

        static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
    }

    /// <summary>Deep copy of an object and its children for Instantiate.</summary>
    static class Cloner
    {
        internal static T Clone<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]) { tag = source.tag };
            g.SetActive(source.activeSelf);
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform rt) ((RectTransform)g.transform).sizeDelta = rt.sizeDelta;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }

        static object Remap(object value, Dictionary<Object, Object> map) => value switch
        {
            Object o when map.TryGetValue(o, out Object mapped) => mapped,
            Events.UnityEventBase e => e.Copy(o => map.TryGetValue(o, out Object m) ? m : o),
            _ => value
        };
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> build = new Dictionary<string, Action>();
        static string active;
        static string pending;
        static readonly List<AsyncOperation> waiting = new List<AsyncOperation>();

        /// <summary>Puts a scene in the build's list; building it creates its objects.</summary>
        public static void AddToBuild(string sceneName, Action buildScene) => build[sceneName] = buildScene;

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>The scene replaces the current one at the end of this frame.</summary>
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!build.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            pending = sceneName;
            var op = new AsyncOperation();
            waiting.Add(op);
            return op;
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            string next = pending;
            pending = null;
            Engine.Unload();
            active = next;
            Engine.Output("Loaded scene " + next);
            build[next]();
            foreach (AsyncOperation op in waiting) op.isDone = true;
            waiting.Clear();
        }

        internal static void Reset()
        {
            build.Clear();
            active = pending = null;
            waiting.Clear();
        }
    }
}
