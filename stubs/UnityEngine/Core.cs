// Stand-in for the Unity engine's object model (UnityEngine): objects, components, transforms and
// messages. Not Unity: a plain model that lets the scripts run; see Engine.cs for the player loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Instantiating a component gives a shallow member copy that shares the source's gameObject.
    /// Unity instead copies the whole GameObject and returns the copy's matching component.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        protected virtual Object Clone() { return (Object)MemberwiseClone(); }

        public static T Instantiate<T>(T original) where T : Object { return (T)original.Clone(); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // A component passed here fails the cast to GameObject. Unity accepts any object and
            // clones the component's GameObject.
            GameObject copy = (GameObject)original.Clone();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        public static void Destroy(Object obj, float t)
        {
            GameObject go = obj as GameObject;
            // Anything but a GameObject is left alone, unlike Unity, which also removes a
            // component passed here.
            if (go != null) Engine.Destroy(go, t);
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.objects.ToArray())
                foreach (Component c in go.components)
                    if (c is T t) found.Add(t);
            return found.ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool live;

        // A RectTransform among the types makes this a UI object, as in Unity.
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.Register(this);
            foreach (Type type in types)
                if (type != typeof(RectTransform)) AddComponent(type);
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (live && !Engine.building) Engine.Call(c, "Awake");
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
                if (go.name == name) return go;
            return null;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Receive(methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            bool found = false;
            for (Transform t = transform; t != null; t = t.parent)
                found |= t.gameObject.Receive(methodName, null);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        bool Receive(string methodName, object value)
        {
            bool found = false;
            foreach (Component c in components.ToArray())
                found |= Engine.Call(c, methodName, value);
            return found;
        }

        // A copy of the hierarchy: fresh components whose public fields are copied, references into
        // the hierarchy pointing at the copies.
        protected override Object Clone()
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CopyTree(this, null, map);
            copy.name = name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                foreach (var field in pair.Key.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                    field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
            }
            foreach (object o in map.Values)
                if (o is GameObject go) Engine.Register(go);
            foreach (object o in map.Values)
                if (o is MonoBehaviour b) Engine.Call(b, "Awake");
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            Engine.Unregister(copy);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children.ToArray())
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            // Only generic lists are rebuilt. Arrays and other reference values stay shared with
            // the source, unlike Unity, which copies serialized arrays into the clone.
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

        public void StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (method == null)
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            else
                StartCoroutine((IEnumerator)method.Invoke(this, null));
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        // Setting the parent keeps the world position, as Unity does.
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (_parent != null) _parent.children.Add(this);
                position = world;
            }
        }

        // World position: the sum of the local positions along the parents.
        public Vector3 position
        {
            // Parent rotation and scale play no part, unlike Unity, where each parent also rotates
            // and scales the local position.
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
    }

    public class RectTransform : Transform
    {
    }
}
