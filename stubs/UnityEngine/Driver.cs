// Part of the Unity engine stand-in, though not an engine name: the driver that plays the part of the
// player loop for the example and the tests. It keeps the scene list, steps frames (Start, Update,
// coroutines, LateUpdate, end of frame, Destroy, scene loads), and feeds keys, the pointer and mouse
// presses on objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Driver
    {
        /// <summary>Scene name to the code that builds it, as the editor's scene files would.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>Every line the engine logged, oldest first.</summary>
        public static readonly List<string> log = new List<string>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool building;
        internal static string sceneToLoad;

        /// <summary>Removes the current scene's objects and builds the named one.</summary>
        public static void Load(string scene)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            building = true;
            try { scenes[scene](); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy) Call(go, "OnEnable");
        }

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Run(float seconds) => Step((int)Math.Ceiling(seconds / Time.deltaTime - 1e-3));

        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
            Step();
        }

        public static void MovePointer(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

        /// <summary>Delivers OnMouseDown to an active object with an enabled collider; false when it takes no press.</summary>
        public static bool Press(GameObject go) => Mouse(go, "OnMouseDown");

        public static bool Release(GameObject go) => Mouse(go, "OnMouseUp");

        static bool Mouse(GameObject go, string message)
        {
            Collider collider = go.GetComponent<Collider>();
            if (!go.activeInHierarchy || collider == null || !collider.enabled) return false;
            Call(go, message);
            return true;
        }

        static void Frame()
        {
            Time.frameCount++;
            foreach (MonoBehaviour b in Live())
                if (!b.started && Live(b))
                {
                    b.started = true;
                    b.Call("Start");
                }
            foreach (MonoBehaviour b in Live()) if (b.started && Live(b)) b.Call("Update");
            foreach (Coroutine c in coroutines.Where(c => c.Ready).ToArray()) if (c.Ready) c.Resume();
            foreach (MonoBehaviour b in Live()) if (b.started && Live(b)) b.Call("LateUpdate");
            foreach (Coroutine c in coroutines.Where(c => c.atEndOfFrame).ToArray()) if (c.atEndOfFrame) c.Resume();
            foreach (GameObject go in toDestroy.ToArray()) DestroyNow(go);
            toDestroy.Clear();
            keysDown.Clear();
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                Load(scene);
            }
        }

        static MonoBehaviour[] Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        static void Call(GameObject go, string message)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) b.Call(message);
        }

        /// <summary>OnEnable or OnDisable down the hierarchy; a deactivated object's coroutines end.</summary>
        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (building) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!active) foreach (Coroutine c in coroutines.Where(c => c.owner == b).ToArray()) c.Stop();
                if (b.enabled) b.Call(active ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) ActiveChanged(go, false);
            go.transform.SetParentLocal(null);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static void Print(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }
    }
}
