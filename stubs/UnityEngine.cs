// Stand-in for Unity, not the engine: the members of UnityEngine that src/ calls, run by the
// frame loop in Engine.cs. Sprites, clips and materials are blank placeholders with a name.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityStandIn;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add((GameObject)obj);
        }

        /// <summary>Clones a prefab into the current scene; only public fields are copied, as the engine serializes them.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject prefab = (GameObject)original;
            GameObject clone = new GameObject(prefab.name) { tag = prefab.tag };
            clone.transform.position = position;
            foreach (Component c in prefab.components)
            {
                Component copy = clone.AddComponent(c.GetType());
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    f.SetValue(copy, f.GetValue(c));
                }
            }
            return clone;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object goes into the current scene.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene)
            {
                Engine.objects.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        /// <summary>The first object of the current scene with that name, or null.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>The stand-in has no rotation, so right is always the world's x axis.</summary>
        public Vector3 right => new Vector3(1, 0, 0);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        DownArrow
    }

    public static class Input
    {
        /// <summary>True while the key is held.</summary>
        public static bool GetKey(string name)
        {
            return Engine.keys.Contains(name);
        }

        /// <summary>True only in the first frame of a press.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            string name = key == KeyCode.DownArrow ? "down" : key.ToString();
            return Engine.keys.Contains(name) && !Engine.previousKeys.Contains(name);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    /// <summary>An axis-aligned box centred on its object's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Stands in for the speaker: Play writes the clip's name to standard output.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine(clip.name);
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Sprite : Object
    {
    }
}
