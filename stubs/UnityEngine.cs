// Stand-in for the Unity engine, which no registry serves: only the few engine members the
// scripts use, plus what a host needs to build a scene. Not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A point or direction in the scene.
    /// </summary>
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }

    /// <summary>
    /// Base of every engine object.
    /// </summary>
    public class Object
    {
        public string name { get; set; }
    }

    /// <summary>
    /// Holds the position of a game object.
    /// </summary>
    public class Transform
    {
        public Vector3 position { get; set; }
    }

    /// <summary>
    /// A scene object holding components; there is no hierarchy, so it is active when set active.
    /// </summary>
    public class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();
        private bool _active = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public int layer { get; set; }
        public Transform transform { get; } = new Transform();
        public bool activeInHierarchy => _active;

        public void SetActive(bool value)
        {
            _active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            _components.Add(component);
            if (component is Collider collider)
            {
                Physics.Colliders.Add(collider);
            }

            return component;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = _components.OfType<T>().FirstOrDefault();
            return component != null;
        }
    }

    /// <summary>
    /// Part of a game object.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    /// <summary>
    /// Base of the scripts attached to game objects.
    /// </summary>
    public class MonoBehaviour : Component
    {
    }

    /// <summary>
    /// Makes its game object found by physics queries, at the object's position.
    /// </summary>
    public class Collider : Component
    {
    }

    /// <summary>
    /// Names the component types a script needs on its game object.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    /// <summary>
    /// Turns layer names into a bit mask: Unity's built-in layers and the game's own.
    /// </summary>
    public static class LayerMask
    {
        private static readonly Dictionary<string, int> Layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
            { "Actor", 8 },
        };

        public static int GetMask(params string[] layerNames)
        {
            var mask = 0;
            foreach (var layerName in layerNames)
            {
                if (Layers.TryGetValue(layerName, out var layer))
                {
                    mask |= 1 << layer;
                }
            }

            return mask;
        }
    }

    /// <summary>
    /// Searches the colliders added to game objects.
    /// </summary>
    public static class Physics
    {
        internal static readonly List<Collider> Colliders = new List<Collider>();

        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask)
        {
            var count = 0;
            foreach (var collider in Colliders)
            {
                if (count < results.Length && (layerMask & (1 << collider.gameObject.layer)) != 0 &&
                    Vector3.Distance(collider.transform.position, position) <= radius)
                {
                    results[count++] = collider;
                }
            }

            return count;
        }
    }
}
