// Stand-ins for the plug-ins the scripts use: ZPlayerPrefs (kept in PlayerPrefs, no encryption),
// EZ_Pooling's pool manager and LeanTween's move.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Imitates three plug-ins with plain Unity calls: preferences go straight to PlayerPrefs, moves
/// are interpolated linearly by the Update of one object kept across scene loads, and pooled
/// instances are reused by deactivating and reactivating them.
/// </summary>
public static class ZPlayerPrefs
{
    public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }
    public static int GetInt(string key) { return PlayerPrefs.GetInt(key); }
    public static float GetFloat(string key) { return PlayerPrefs.GetFloat(key); }
    public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
    public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
}

// Moves an object to a point over a time of game time; a new move replaces the one it had.
public static class LeanTween
{
    class Tween
    {
        public Vector3 from, to;
        public float time, elapsed;
    }

    class Driver : MonoBehaviour
    {
        void Update()
        {
            foreach (KeyValuePair<GameObject, Tween> p in tweens.ToArray())
            {
                Tween t = p.Value;
                t.elapsed += Time.deltaTime;
                bool done = t.elapsed >= t.time || !p.Key;
                if (p.Key) p.Key.transform.position = done ? t.to : t.from + (t.to - t.from) * (t.elapsed / t.time);
                if (done) tweens.Remove(p.Key);
            }
        }
    }

    static Dictionary<GameObject, Tween> tweens = new Dictionary<GameObject, Tween>();
    static Driver driver;

    /// <summary>
    /// Returns nothing in this stub, unlike LeanTween's move, which returns an LTDescr for chaining
    /// further settings.
    /// </summary>
    public static void move(GameObject gameObject, Vector3 to, float time)
    {
        if (!driver)
        {
            tweens.Clear();
            GameObject go = new GameObject("LeanTween");
            Object.DontDestroyOnLoad(go);
            driver = go.AddComponent<Driver>();
        }
        tweens[gameObject] = new Tween { from = gameObject.transform.position, to = to, time = time };
    }
}

namespace EZ_Pooling
{
    public static class EZ_PoolManager
    {
        static Dictionary<Transform, List<Transform>> pools = new Dictionary<Transform, List<Transform>>();

        // Reuses an inactive instance of the prefab, or makes one, and places and activates it.
        public static Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
        {
            if (!pools.TryGetValue(prefab, out List<Transform> pool)) pools[prefab] = pool = new List<Transform>();
            pool.RemoveAll(t => !t);
            Transform spawned = pool.FirstOrDefault(t => !t.gameObject.activeSelf);
            if (spawned == null)
            {
                spawned = Object.Instantiate(prefab.gameObject, position, rotation).transform;
                pool.Add(spawned);
            }
            spawned.position = position;
            spawned.rotation = rotation;
            spawned.gameObject.SetActive(true);
            return spawned;
        }

        public static void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
        }
    }
}
