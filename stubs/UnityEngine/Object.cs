// Stand-in for Unity's object model: Object, GameObject, Component, Transform and MonoBehaviour.
// A destroyed object compares equal to null, as in Unity.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;
        internal virtual bool Dead => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && Dead;
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original);
        /// <summary>
        /// Only GameObjects can be passed here: a component fails the cast and throws, whereas
        /// Unity's Destroy removes just that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.pendingDestroy.Add((GameObject)obj);
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow((GameObject)obj);
        /// <summary>
        /// Any object is kept here, while Unity keeps only root objects and warns for the rest.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) => ((obj as Component)?.gameObject ?? (GameObject)obj).keep = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keep;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                Engine.ActiveChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { go = this };
            components.Add(c);
            Engine.Register(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        /// <summary>
        /// Inactive children are searched too, unlike Unity's default, which skips inactive
        /// objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        /// <summary>
        /// A message that no component handles is silently dropped here, while Unity's default logs
        /// an error.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
                Engine.Call(c, methodName);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal override bool Dead => destroyed || go.destroyed;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag => go.tag;
        public T GetComponent<T>() => go.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Vector3 eulerAngles;

        public Transform parent { get; private set; }
        internal Vector3 lossyScale => parent == null ? localScale : parent.lossyScale.Scaled(localScale);
        public Vector3 position => parent == null ? localPosition : parent.position + parent.lossyScale.Scaled(localPosition);

        public void Rotate(float x, float y, float z) => eulerAngles = eulerAngles + new Vector3(x, y, z);

        // Re-parents under p (null: a scene root), keeping local values, as SetParent(p, false).
        internal void SetParent(Transform p)
        {
            if (parent != null) parent.children.Remove(this); else Engine.roots.Remove(go);
            parent = p;
            if (p != null) p.children.Add(this); else Engine.roots.Add(go);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public bool IsInvoking(string methodName) => Engine.invokes.Exists(i => (object)i.owner == this && i.method == methodName);

        public void StartCoroutine(IEnumerator routine)
        {
            if (Engine.Step(this, routine)) Engine.coroutines.Add((this, routine));
        }
    }
}
