// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, Transform and RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>A destroyed object compares equal to null and is false, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.destroyed;
            bool bGone = b is null || b.destroyed;
            if (aGone || bGone) return aGone && bGone;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Deferred to the end of the frame, or t seconds of scaled time later.</summary>
        public static void Destroy(Object obj, float t = 0f) => EngineHost.ScheduleDestroy(obj, t);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keptOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T self) return self;
                foreach (Component c in go.components)
                {
                    if (c is T found && (!(c is Behaviour b) || b.enabled)) return found;
                }
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                if (go.activeInHierarchy) found.AddRange(go.components.OfType<T>());
            }
            return found.ToArray();
        }

        /// <summary>
        /// Gives the bare name, while Unity's ToString appends the object's type in parentheses.
        /// </summary>
        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        bool active = true;

        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when the tag is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name = "New Game Object", params Type[] componentTypes)
        {
            this.name = name;
            Transform t = componentTypes.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            t.Attach(this);
            EngineHost.objects.Add(this);
            foreach (Type type in componentTypes)
            {
                if (type != typeof(RectTransform) && type != typeof(Transform)) AddComponent(type);
            }
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            bool before = activeInHierarchy;
            active = value;
            if (before != activeInHierarchy) EngineHost.HierarchyActivationChanged(this, activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.Attach(this);
            if (component is MonoBehaviour mb) EngineHost.behaviours.Add(mb);
            if (activeInHierarchy && !EngineHost.building) EngineHost.Awaken(component);
            return component;
        }

        public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T);
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>This object first, then its children depth first; active ones only unless asked.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(transform, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            found.AddRange(t.gameObject.components.OfType<T>());
            foreach (Transform child in t.children.ToArray()) Collect(child, includeInactive, found);
        }

        /// <summary>Calls the named method on every MonoBehaviour here, private ones too, with or without one argument.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
            {
                received |= mb.CallMessage(methodName, value, value != null);
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>The first active object of that name, or of that path of names.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in EngineHost.objects)
            {
                if (go.name != path[path.Length - 1] || !go.activeInHierarchy) continue;
                Transform t = go.transform;
                bool matches = true;
                for (int i = path.Length - 2; i >= 0 && matches; i--)
                {
                    t = t.parent;
                    matches = t != null && t.name == path[i];
                }
                if (matches && (!name.StartsWith("/") || t.parent == null)) return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        GameObject owner;

        internal virtual void Attach(GameObject go)
        {
            owner = go;
            go.components.Add(this);
        }

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public string tag { get => owner.tag; set => owner.tag = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName, object value = null) => owner.SendMessage(methodName, value);

        /// <summary>Engine-side work each frame while the object is active (the nav agent's move).</summary>
        internal virtual void EngineUpdate() { }
        internal virtual void EnabledChanged(bool nowEnabled) { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (!destroyed && gameObject.activeInHierarchy && !EngineHost.building) EnabledChanged(value);
            }
        }

        public bool isActiveAndEnabled => isEnabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;
        /// <summary>
        /// A plain field here that Rotate and localEulerAngles never change, whereas in Unity
        /// forward is derived from the rotation.
        /// </summary>
        public Vector3 forward = Vector3.forward;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;

        /// <summary>World position: the parents' positions added up (rotation and scale are not modelled).</summary>
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>
        /// Keeps localPosition, so the world position moves with the new parent, while Unity's
        /// SetParent by default keeps the world position; a change of parent here also raises no
        /// activation change for the moved object, even when its activeInHierarchy changes.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>A direct child by name, inactive ones too; "a/b" walks down.</summary>
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t?.children.FirstOrDefault(c => c.name == part);
            }
            return t;
        }

        public Transform FindChild(string name) => Find(name);

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
