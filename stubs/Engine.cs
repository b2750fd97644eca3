// Stand-in for the Unity engine's object model: objects, components, the script lifecycle,
// coroutines and scene loads. Not Unity: a plain runner so the game's scripts can play here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (IsNull(a) && IsNull(b));
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        /// <summary>
        /// Only GameObjects are destroyed, and at once. A component argument does nothing here,
        /// whereas Unity destroys that component and defers all destruction to the end of the
        /// frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            GameObject go = o as GameObject;
            if (IsNull(o) || go == null)
            {
                return;
            }
            List<Component> gone = new List<Component>();
            go.MarkDestroyed(gone);
            if (go.transform.parent != null)
            {
                go.transform.parent.children.Remove(go.transform);
            }
            foreach (Component c in gone)
            {
                if (c.awoken) Engine.Call(c, "OnDestroy");
            }
        }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.keep = true;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }
        public static Object FindObjectOfType(Type t)
        {
            return Engine.components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed && c.gameObject.activeInHierarchy);
        }
        // A copy of the object, its components' fields and its children. References inside the copied
        // hierarchy point at the copies; others are kept.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = Clone(original, null, map);
            foreach (KeyValuePair<object, object> p in map)
            {
                if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(original.activeSelf);
            return copy;
        }
        static GameObject Clone(GameObject o, Transform parent, Dictionary<object, object> map)
        {
            GameObject c = new GameObject(o.name, o.transform.GetType());
            c.active = parent != null && o.active;
            c.tag = o.tag;
            map[o] = c;
            map[o.transform] = c.transform;
            CopyFields(o.transform, c.transform, map);
            c.transform.parent = parent;
            c.transform.localPosition = o.transform.localPosition;
            c.transform.localRotation = o.transform.localRotation;
            foreach (Component k in o.components.Skip(1))
            {
                map[k] = c.Add((Component)Activator.CreateInstance(k.GetType()));
            }
            foreach (Transform child in o.transform)
            {
                Clone(child.gameObject, c.transform, map);
            }
            return c;
        }
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }
        static object Remap(object v, Dictionary<object, object> map)
        {
            return v != null && map.TryGetValue(v, out object n) ? n : v;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        /// <summary>
        /// Read-only here, while Unity's Component.tag can also be set.
        /// </summary>
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it calls neither OnEnable nor OnDisable, as Unity would.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }
        /// <summary>
        /// Returns nothing, while Unity's StartCoroutine returns a Coroutine handle that can be
        /// stopped.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Coroutine co = new Engine.Coroutine { owner = this, routine = routine, frame = Engine.frame };
            if (co.Advance()) Engine.coroutines.Add(co);
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true, keep;
        public Transform transform;
        public string tag = "Untagged";

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Engine.objects.Add(this);
            Type t = types.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
            transform = (Transform)Activator.CreateInstance(t);
            Add(transform);
            foreach (Type c in types.Where(c => c != t)) Add((Component)Activator.CreateInstance(c));
        }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>
        /// Deactivating calls no OnDisable on the object's scripts, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy && !Engine.building) Engine.Enable(this);
        }
        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }
        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }
        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Engine.components.Add(c);
            if (activeInHierarchy && !Engine.building) Engine.Wake(c);
            return c;
        }
        internal void MarkDestroyed(List<Component> gone)
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Component c in components)
            {
                c.destroyed = true;
                Engine.components.Remove(c);
                gone.Add(c);
            }
            foreach (Transform child in transform) child.gameObject.MarkDestroyed(gone);
        }
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentT != null) parentT.children.Remove(this);
                parentT = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }
        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition; }
            set { localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set
            {
                Quaternion n = value.normalized;
                localRotation = parentT == null ? n : Quaternion.Inverse(parentT.rotation) * n;
            }
        }
        /// <summary>
        /// Setter only, while Unity's eulerAngles can also be read.
        /// </summary>
        public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void SetSiblingIndex(int index)
        {
            parentT.children.Remove(this);
            parentT.children.Insert(index, this);
        }
        // Walks the children by index, as Unity does, so reordering them inside the loop is allowed.
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++) yield return children[i];
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone;
    }

    // Entry point for the host and tests (not a Unity member): scenes by build index, frames, reset.
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static AsyncOperation loading;
        internal static int frame, scene, pending = -1;
        internal static bool building, quit;
        internal static float time;

        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }
        public static bool Quit { get { return quit; } }

        public static void Register(int buildIndex, Action build) { scenes[buildIndex] = build; }

        public static void Load(int buildIndex)
        {
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.keep).ToArray()) Object.Destroy(o);
            scene = buildIndex;
            building = true;
            scenes[buildIndex]();
            building = false;
            foreach (Component c in components.ToArray())
            {
                if (!c.awoken && c.gameObject.activeInHierarchy) Wake(c);
            }
        }

        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            time += Time.deltaTime;
            for (bool again = true; again;)
            {
                again = false;
                foreach (Component c in Live())
                {
                    if (c.awoken && !c.started)
                    {
                        c.started = again = true;
                        Call(c, "Start");
                    }
                }
            }
            // FixedUpdate runs exactly once per Step, whatever dt is. Unity runs it as many times
            // as its fixed timestep fits into the elapsed time, which can be zero or several.
            if (Time.timeScale > 0) Each("FixedUpdate");
            Each("Update");
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
                else if (co.frame != frame && time >= co.resumeAt && (co.op == null || co.op.isDone) && !co.Advance()) coroutines.Remove(co);
            }
            Input.Clear();
            if (pending >= 0)
            {
                Load(pending);
                pending = -1;
                loading.isDone = true;
            }
        }

        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) Object.Destroy(o);
            coroutines.Clear();
            pending = -1;
            quit = false;
            Time.timeScale = 1f;
            PlayerPrefs.DeleteAll();
            Social.active = null;
            GooglePlayGames.PlayGamesPlatform.Instance = null;
            GoogleMobileAds.Api.RewardBasedVideoAd.Instance = new GoogleMobileAds.Api.RewardBasedVideoAd();
            GoogleMobileAds.Api.RewardBasedVideoAd.FailToLoad = false;
            UnityEngine.Purchasing.UnityPurchasing.Reset();
        }

        internal static AsyncOperation Ask(int buildIndex)
        {
            if (pending < 0) loading = new AsyncOperation();
            pending = buildIndex;
            return loading;
        }

        internal static void Enable(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) Wake(c);
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf) Enable(child.gameObject);
            }
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            // OnEnable is called even on a behaviour whose enabled flag is false, which Unity
            // skips.
            if (!c.destroyed) Call(c, "OnEnable");
        }

        static IEnumerable<Component> Live()
        {
            return components.ToArray().Where(c => !c.destroyed && c.gameObject.activeInHierarchy && (c as Behaviour)?.enabled != false);
        }

        static void Each(string method)
        {
            foreach (Component c in Live())
            {
                if (c.started) Call(c, method);
            }
        }

        // Script methods are private, so they are found by name, as Unity does.
        internal static void Call(Component c, string method)
        {
            (Type, string) key = (c.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            }
            try
            {
                m?.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public AsyncOperation op;
            public float resumeAt;
            public int frame;

            public bool Advance()
            {
                op = null;
                resumeAt = 0;
                try
                {
                    if (!routine.MoveNext()) return false;
                }
                catch (Exception e)
                {
                    Debug.Log(e);
                    return false;
                }
                if (routine.Current is WaitForSeconds w) resumeAt = time + w.seconds;
                op = routine.Current as AsyncOperation;
                return true;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.scene }; }
        public static void LoadScene(int sceneBuildIndex) { Engine.Ask(sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.Ask(sceneBuildIndex); }
    }
}
