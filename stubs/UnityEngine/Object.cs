// Stand-in for the Unity engine (not Unity's code): objects, components and their hierarchy, doing
// plainly what Unity does, so that the game's scripts run outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool alive => !destroyed;

        // As in Unity, a destroyed object tests as null.
        public static implicit operator bool(Object o) => o is not null && o.alive;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Copies a GameObject with its children and their components; a reference in the copy to a
        /// part of the original points at the same part of the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            // Only a GameObject can be copied here: passing a component throws an invalid cast,
            // while Unity's Instantiate takes a component, copies its whole object and returns the
            // copy's matching component.
            var copy = ((GameObject)(Object)original).Copy(map);
            foreach (var component in map.Values.OfType<Component>())
                component.Remap(map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            SceneManager.Awaken();
            return (T)(Object)copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            SceneManager.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        internal bool activeInHierarchy => alive && active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (value)
                SceneManager.Awaken();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : class
        {
            var found = GetComponent<T>();
            // Inactive objects are searched too, unlike Unity, whose GetComponentInChildren skips
            // inactive objects unless asked to include them.
            foreach (Transform child in transform)
                found ??= child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public void SendMessage(string methodName, object value)
        {
            if (activeInHierarchy)
                foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
                    SceneManager.Send(behaviour, methodName, value);
        }

        internal GameObject Copy(Dictionary<object, object> map)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            foreach (var component in components.Skip(1))
            {
                var clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in transform)
                child.gameObject.Copy(map).transform.Attach(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        internal override bool alive => gameObject is not null && gameObject.alive;

        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal virtual Component Clone()
        {
            var clone = (Component)MemberwiseClone();
            clone.awoken = clone.started = false;
            return clone;
        }

        // The scripts' own fields (not the engine's) that point into the copied original are
        // pointed at the copy, as Unity's Instantiate does.
        internal void Remap(Dictionary<object, object> map)
        {
            for (var type = GetType(); type.Assembly != typeof(Object).Assembly; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(this);
                    if (value is Object[] array)
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] is not null && map.TryGetValue(copy[i], out var part))
                                copy[i] = (Object)part;
                        field.SetValue(this, copy);
                    }
                    else if (value is not null && map.TryGetValue(value, out var part))
                        field.SetValue(this, part);
                }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// StartCoroutine returns nothing in this stub, where Unity's returns a Coroutine handle.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine up to its first yield; the player loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => SceneManager.Resume(new Routine { owner = this, steps = routine });

        public void StopCoroutine(IEnumerator routine) => SceneManager.routines.RemoveAll(r => r.steps == routine);
    }

    class Routine
    {
        internal MonoBehaviour owner;
        internal IEnumerator steps;
        internal float wait;
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// parent is read-only here; Unity's can also be set.
        /// </summary>
        public Transform parent => parentTransform;

        /// <summary>Keeps the world position and rotation, as Unity's SetParent does.</summary>
        public void SetParent(Transform parent)
        {
            var (worldPosition, worldRotation) = (position, rotation);
            Attach(parent);
            position = worldPosition;
            rotation = worldRotation;
        }

        internal void Attach(Transform parent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        public Vector3 position
        {
            // World position ignores scale, since this stub has no localScale; Unity's applies the
            // parents' scale too.
            get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Transform GetChild(int index) => children[index];
        public int childCount => children.Count;
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
