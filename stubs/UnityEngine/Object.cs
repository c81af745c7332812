/*
 * Stand-in for the game engine's object model: Object, GameObject, Component, MonoBehaviour and
 * Transform, with just what the scripts in src/ and the start call. The engine itself is not here;
 * Engine.cs runs the frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // False for null and for destroyed objects, as in the engine.
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        // Copies a prefab with its children and components; references into the copied hierarchy
        // point at the copies, others stay. The copy is live even where the prefab is not.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = ((GameObject)original).Copy(null, map);
            copy.name += "(Clone)";
            foreach (var component in map.Values.OfType<Component>())
            {
                for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(component) is Object value && map.TryGetValue(value, out var mapped))
                        {
                            field.SetValue(component, mapped);
                        }
                    }
                }
            }
            copy.transform.position = position;
            return copy;
        }

        // Takes effect at the end of the frame, children included.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                Engine.doomed.Add(gameObject);
            }
        }

        // The live components of a type on objects active in the hierarchy, in creation order.
        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).Where(c => c != null).ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        // Set by the start on the assets that scripts copy: a prefab never runs and is never found.
        public bool isPrefab;
        public Transform transform;
        internal bool activeSelf = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy =>
            !destroyed && activeSelf && (transform.parent == null ? !isPrefab : transform.parent.gameObject.activeInHierarchy);

        public GameObject gameObject => this;
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script)
            {
                Engine.scripts.Add(script);
            }
            return component;
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            foreach (var component in components.Where(c => c != transform))
            {
                var clone = component.Clone();
                map[component] = copy.Attach(clone);
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Copy(copy.transform, map);
            }
            return copy;
        }

        internal void Remove()
        {
            if (destroyed)
            {
                return;
            }
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (var component in components)
            {
                component.destroyed = true;
                Engine.scripts.Remove(component as MonoBehaviour);
            }
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.Remove();
            }
            transform.SetParent(null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Renderer renderer => gameObject.renderer;
        public AudioSource audio => gameObject.audio;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);
    }

    // Positions ignore rotation and scale: a child's world position is its parent's plus its own.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // The direct child of that name, active or not.
        public Transform Find(string name) => children.FirstOrDefault(child => child.gameObject.name == name);

        // Keeps the world position, as the engine does.
        public void SetParent(Transform newParent)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }
    }
}
