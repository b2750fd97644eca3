// Stand-in for Unity's runtime services: time, input, screen, logging, preferences, audio,
// 2D physics, UI graphics, Android's Java bridge and the Social API. No device, renderer or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, timeScale = 1f;
    }

    public enum TouchPhase { Began, Ended }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public class Gyroscope
    {
        public bool enabled;
        public Vector3 rotationRateUnbiased;
    }

    // The host sets what the player does for one frame; the engine clears it after the frame.
    public static class Input
    {
        static List<Touch> touches = new List<Touch>();
        static KeyCode? released;
        public static Gyroscope gyro = new Gyroscope();
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyUp(KeyCode key) { return released == key; }

        public static void SetTouch(TouchPhase phase, Vector2 position) { touches.Add(new Touch { phase = phase, position = position }); }
        public static void SetKeyUp(KeyCode key) { released = key; }
        internal static void Clear()
        {
            touches.Clear();
            released = null;
            gyro.rotationRateUnbiased = Vector3.zero;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1920 by 1080 here, whereas Unity reports the device's real resolution.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns any Camera found, unlike Unity, which returns the first enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

    public static class Application
    {
        /// <summary>
        /// Always Android in this stub, whatever machine runs it.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// Logs and sets Engine.quit instead of closing the application as Unity does on a device.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return prefs.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() { isPlaying = enabled; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // The nearest circle that holds the origin or that the ray along direction enters.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            float len = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y);
            RaycastHit2D hit = new RaycastHit2D();
            float best = float.MaxValue;
            // Only enabled circle colliders on active objects are tested, with no layer masks,
            // whereas Unity tests every Collider2D shape.
            foreach (CircleCollider2D c in Engine.components.OfType<CircleCollider2D>().Where(c => c.enabled && c.gameObject.activeInHierarchy))
            {
                Vector2 p = c.transform.position;
                float dx = p.x - origin.x, dy = p.y - origin.y, r2 = c.radius * c.radius;
                float along = len > 0 ? Math.Max(0, (dx * direction.x + dy * direction.y) / len) : 0;
                float off = dx * dx + dy * dy - along * along;
                if (off <= r2 && along < best)
                {
                    best = along;
                    hit.collider = c;
                }
            }
            return hit;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        void OnEnable() { velocity = new Vector2(0, 0); }
        void FixedUpdate()
        {
            velocity.y -= 9.81f * Time.deltaTime;
            transform.position = transform.position + new Vector3(velocity.x, velocity.y, 0) * Time.deltaTime;
        }
    }

    // Android's Java objects: each records the calls made on it, and a call with no result logs itself.
    public class AndroidJavaObject
    {
        protected string className;
        List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public void Call(string methodName, params object[] args) { Debug.Log(className + "." + Record(methodName, args)); }
        public T Call<T>(string methodName, params object[] args)
        {
            Record(methodName, args);
            // Returns this object cast to T instead of calling into Java, so a call that expects a
            // string or a number throws an invalid cast.
            return (T)(object)this;
        }
        string Record(string methodName, object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
            return calls[calls.Count - 1];
        }
        public override string ToString() { return className + " { " + string.Join("; ", calls) + " }"; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string fieldName)
        {
            // For a string field this gives the text "class.field", and for other types a new
            // object named after the field, instead of reading the Java field.
            return typeof(T) == typeof(string) ? (T)(object)(className + "." + fieldName) : (T)(object)new AndroidJavaObject(fieldName);
        }
    }

    // Goes to the active platform; before one is activated nobody is signed in and reports fail.
    public static class Social
    {
        internal static ISocialPlatform active;
        public static ISocialPlatform Active { get { return active ?? new Offline(); } set { active = value; } }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

        class Offline : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser { get { return this; } }
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> callback) { callback(false); }
            public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public float fillAmount = 1f;
        public bool IsActive() { return enabled && gameObject.activeInHierarchy; }
    }
}
