// Stand-in for the Unity engine (not Unity's code): objects, components and scripts, as the game's
// scripts call them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool IsGone => destroyed;

        public static GameObject Instantiate(GameObject original)
        {
            return Engine.Clone(original);
        }

        public static void Destroy(Object obj)
        {
            // Only a GameObject can be destroyed here; a component passed in throws
            // InvalidCastException, whereas Unity's Destroy removes just that component.
            Engine.Destroy((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.IsGone;
            bool bNull = b is null || b.IsGone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly List<GameObject> children = new List<GameObject>();
        internal GameObject parent;
        internal bool kept;

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && !destroyed && (parent == null || parent.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            Engine.Objects.Add(this);
        }

        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent, which Unity sends when activity changes.
            activeSelf = value;
        }

        // Unity's Transform.SetParent, for the start.
        public void SetParent(GameObject newParent)
        {
            // The object is not removed from an earlier parent's children, unlike Unity's
            // SetParent, which moves it.
            parent = newParent;
            newParent.children.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Engine.Attach(this, component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < children.Count; i++)
            {
                found = children[i].GetComponentInChildren<T>();
            }
            return found;
        }

        public static GameObject Find(string name)
        {
            return Engine.Objects.Find(go => go.name == name && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool IsGone => destroyed || gameObject.IsGone;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual void OnAwake()
        {
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }
}
