// Stand-in for the Unity engine: a plain replacement with only the members that
// src/NetwokList.cs calls, plus what the host (example/) needs to build a scene and run frames.
// It draws nothing; objects, components, coroutines, web requests and PlayerPrefs work as the
// engine's do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; } = "";
        /// <summary>
        /// True for any non-null reference; Unity's operator also gives false for a destroyed
        /// object.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the routine's first step at once, as Unity does, but returns nothing where Unity
        /// returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Start(routine); }
        public void StopCoroutine(IEnumerator routine) { Engine.Stop(routine); }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public readonly List<GameObject> children = new List<GameObject>();
        public bool activeSelf { get; private set; } = true;
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) { Engine.Register(behaviour); }
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Searches the object and its children depth first whatever their active state; Unity
        /// skips inactive objects unless told to include them.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (var child in children) { if (found != null) { break; } found = child.GetComponentInChildren<T>(); }
            return found;
        }
    }

    /// <summary>The host's side of the engine: it loads a fresh scene and runs the frames.</summary>
    public static class Engine
    {
        class Routine { public IEnumerator Body; public WWW Request; public double Until; }
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();

        /// <summary>Drops every behaviour and routine of the scene before, as loading a scene does.</summary>
        public static void Clear() { routines.Clear(); unstarted.Clear(); Time.time = 0; }

        internal static void Register(MonoBehaviour behaviour) { unstarted.Add(behaviour); }

        internal static void Start(IEnumerator body)
        {
            var routine = new Routine { Body = body };
            routines.Add(routine);
            Step(routine);
        }

        internal static void Stop(IEnumerator body) { routines.RemoveAll(r => r.Body == body); }

        /// <summary>
        /// Runs one frame after the given seconds passed: calls Start on new behaviours, then
        /// resumes every routine whose wait is over. Returns true while a routine waits on a
        /// request that is not done.
        /// </summary>
        public static bool Frame(float seconds)
        {
            Time.time += seconds * Time.timeScale;
            foreach (var behaviour in unstarted.ToList())
            {
                unstarted.Remove(behaviour);
                // Start is called on every new behaviour, even one on an inactive object, and a
                // Start that returns IEnumerator is not run as a coroutine; Unity handles both
                // cases differently.
                MethodInfo start = behaviour.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                try { start?.Invoke(behaviour, null); }
                catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
            }
            foreach (var routine in routines.ToList())
            {
                if (!routines.Contains(routine)) { continue; }
                if (routine.Request != null ? routine.Request.isDone : Time.time >= routine.Until - 1e-6) { Step(routine); }
            }
            return routines.Any(r => r.Request != null && !r.Request.isDone);
        }

        static void Step(Routine routine)
        {
            try
            {
                if (!routine.Body.MoveNext()) { routines.Remove(routine); return; }
            }
            catch (Exception e) { Console.Error.WriteLine(e); routines.Remove(routine); return; }
            object wait = routine.Body.Current;
            routine.Request = wait as WWW;
            routine.Until = Time.time + (wait is WaitForSeconds w ? w.seconds : 0);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>Game time in seconds since the scene was loaded.</summary>
        public static double time;
    }

    public static class Screen
    {
        public static bool fullScreen;
        public static int sleepTimeout;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class QualitySettings { public static int vSyncCount = 1; }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// Only prints the URL; nothing is opened.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static void Quit() { Environment.Exit(0); }
    }

    public static class Mathf
    {
        public static float Min(float a, float b) => Math.Min(a, b);
    }

    /// <summary>Ints kept in PlayerPrefs.txt in the working directory, one "key=value" a line.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, int> Load() => System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();
        public static int GetInt(string key) => Load().TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value)
        {
            var all = Load(); all[key] = value;
            System.IO.File.WriteAllLines(File, all.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    /// <summary>
    /// A real HTTP request made in the background. When WWW_SERVER is set, the request goes to
    /// that server with the URL's path and query kept.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly System.Threading.Tasks.Task task;
        byte[] body = new byte[0];
        string failure;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form)
        {
            string server = Environment.GetEnvironmentVariable("WWW_SERVER");
            if (!string.IsNullOrEmpty(server)) { url = server.TrimEnd('/') + new Uri(url).PathAndQuery; }
            task = Send(url, form);
        }

        async System.Threading.Tasks.Task Send(string url, WWWForm form)
        {
            try
            {
                using var reply = form == null ? await client.GetAsync(url)
                    : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                body = await reply.Content.ReadAsByteArrayAsync();
                if (!reply.IsSuccessStatusCode) { failure = (int)reply.StatusCode + " " + reply.ReasonPhrase; }
            }
            catch (Exception e) { failure = e.Message; }
        }

        internal bool isDone => task.IsCompleted;
        public string text { get { task.Wait(); return System.Text.Encoding.UTF8.GetString(body); } }
        public string error { get { task.Wait(); return failure; } }
        /// <summary>
        /// A body that is not an image gives null here, where Unity gives a small question-mark
        /// texture; only the image's size is kept.
        /// </summary>
        public Texture2D texture
        {
            get
            {
                task.Wait();
                try
                {
                    var image = StbImageSharp.ImageResult.FromMemory(body);
                    return new Texture2D(image.Width, image.Height);
                }
                catch (Exception) { return null; }
            }
        }
    }

    public class Texture2D : Object
    {
        public int width { get; }
        public int height { get; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>As in the engine, the rectangle must lie inside the texture.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (rect.x < 0 || rect.y < 0 || rect.x + rect.width > texture.width || rect.y + rect.height > texture.height)
            { throw new ArgumentException("Could not create sprite: the rectangle lies outside the texture"); }
            return new Sprite { texture = texture, rect = rect };
        }
    }
}
