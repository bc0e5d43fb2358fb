// Stand-in for Unity, not the engine: the frame loop that the host program drives. It keeps the
// current scene's objects, runs Start, the 2D trigger messages and Update by name, and applies
// Destroy and LoadScene at the end of each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityStandIn
{
    public static class Engine
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static HashSet<string> keys = new HashSet<string>(), previousKeys = new HashSet<string>();
        internal static string pendingScene;
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        public static string Scene { get; private set; }
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Registers the code that builds the scene of that name.</summary>
        public static void AddScene(string name, Action build)
        {
            builders[name] = build;
        }

        /// <summary>A prefab: an object outside every scene, which never runs; only its clones do.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>Opens a scene at once, with no keys held.</summary>
        public static void Load(string name)
        {
            keys = new HashSet<string>();
            pendingScene = name;
            EndOfFrame();
        }

        /// <summary>Runs one frame of that length with those keys held.</summary>
        public static void Frame(float deltaTime, IEnumerable<string> held)
        {
            Time.deltaTime = deltaTime;
            previousKeys = keys;
            keys = new HashSet<string>(held);
            // Taken once, so that what this frame creates starts and updates from the next one.
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            Triggers();
            foreach (MonoBehaviour b in behaviours)
            {
                Send(b, "Update");
            }
            EndOfFrame();
        }

        static void Send(Component c, string message, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(c, args);
        }

        static void Triggers()
        {
            List<BoxCollider2D> colliders = objects.SelectMany(o => o.components.OfType<BoxCollider2D>()).ToList();
            HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].Overlaps(colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in now.Except(touching))
            {
                Message(a, b, "OnTriggerEnter2D");
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in touching.Except(now).Where(p => colliders.Contains(p.Item1) && colliders.Contains(p.Item2)))
            {
                Message(a, b, "OnTriggerExit2D");
            }
            touching = now;
        }

        static void Message(BoxCollider2D a, BoxCollider2D b, string message)
        {
            foreach ((BoxCollider2D to, BoxCollider2D other) in new[] { (a, b), (b, a) })
            {
                foreach (MonoBehaviour m in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    Send(m, message, other);
                }
            }
        }

        static void EndOfFrame()
        {
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            if (pendingScene != null)
            {
                Scene = pendingScene;
                pendingScene = null;
                objects = new List<GameObject>();
                touching.Clear();
                builders[Scene]();
            }
        }
    }
}
