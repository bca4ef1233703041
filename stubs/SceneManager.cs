// Stand-in for the engine's scene loading (namespace UnityEngine.SceneManagement) and its frame loop:
// the start registers a builder for each scene; Frame() calls the scripts' messages as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Object obj, float time)> doomed = new List<(Object, float)>();
        internal static string next;
        static bool building;

        /// <summary>Builds the named scene at once, in place of the one that is open, and starts it.</summary>
        public static void LoadScene(string name)
        {
            string key = scenes.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase))
                ?? throw new ArgumentException("No scene is registered as " + name);
            foreach (GameObject g in objects.ToList()) Kill(g);
            doomed.Clear();
            next = null;
            Application.loadedLevelName = key;
            building = true;
            scenes[key]();
            building = false;
            foreach (GameObject g in objects.ToList()) Wake(g);
            // The new scene has started before anyone sees it.
            Send("Start", true);
        }

        /// <summary>Takes an object and its children out of the scene: a prefab, which only copies of it bring in.</summary>
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform.children) Prefab(child.gameObject);
            return prefab;
        }

        internal static void Wake(GameObject g)
        {
            if (building || !g.activeInHierarchy || !objects.Contains(g)) return;
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                if (!m.awoken && !m.destroyed)
                {
                    m.awoken = true;
                    m.Send("Awake");
                }
            foreach (Transform child in g.transform.children.ToList()) Wake(child.gameObject);
        }

        static void Send(string message, bool starting = false)
        {
            foreach (MonoBehaviour m in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!m.enabled || m.destroyed || m.started == starting) continue;
                m.started = true;
                m.Send(message);
            }
        }

        /// <summary>Runs one frame of dt seconds: Start, Update, LateUpdate, OnGUI, then destroys and scene loads.</summary>
        public static void Frame(float dt = 1 / 60f)
        {
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Send("Start", true);
            Send("Update");
            Send("LateUpdate");
            Send("OnGUI");
            Input.keysDown.Clear();
            foreach (var d in doomed.Where(d => d.time <= Time.time).ToList())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
            if (next == null) return;
            string name = next;
            next = null;
            LoadScene(name);
        }

        static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component c) c.gameObject.components.Remove(c);
            if (!(obj is GameObject g)) return;
            objects.Remove(g);
            g.transform.SetParent(null);
            foreach (Component k in g.components) k.destroyed = true;
            foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
        }
    }
}
