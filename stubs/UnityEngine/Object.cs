// Part of the stand-in for Unity: Object, GameObject, Component, Transform, RectTransform, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string m_Name;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            return other == null ? IsNull(this) : other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return destroyed ? "null" : name + " (" + GetType().FullName + ")";
        }

        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Cloner.Clone(original);
            Transform t = Cloner.TransformOf(copy);
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
            {
                Engine.QueueDestroy(obj, t);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly RectTransform m_Transform;
        internal bool m_Active = true;
        internal bool asset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool root)
        {
            this.name = name;
            // Unlike Unity, where only UI objects carry a RectTransform and others a plain
            // Transform, every GameObject in this stub gets a RectTransform, so a cast of
            // transform to RectTransform never fails here.
            m_Transform = new RectTransform();
            Attach(m_Transform);
            if (root)
            {
                Engine.roots.Add(this);
            }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        // Like Unity, a destroyed object refuses to be read.
        public bool activeSelf
        {
            // Unity throws MissingReferenceException for a destroyed object, which is not a
            // NullReferenceException; a catch written for one type will not see the other.
            get { return destroyed ? throw new NullReferenceException(name + " has been destroyed") : m_Active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t is not null; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_Active)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        // In the running scene: not an asset, not destroyed, not waiting for its scene's build to finish.
        internal bool Live
        {
            get { return !asset && !destroyed && !Engine.building; }
        }

        public void SetActive(bool value)
        {
            if (m_Active != value)
            {
                m_Active = value;
                Engine.Refresh(this);
            }
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in Engine.roots.ToArray())
            {
                GameObject found = FindActive(go, path);
                if (found is not null)
                {
                    return found;
                }
            }
            return null;
        }

        static GameObject FindActive(GameObject go, string[] path)
        {
            if (!go.m_Active || go.destroyed)
            {
                return null;
            }
            if (go.name == path[path.Length - 1] && PathMatches(go.m_Transform, path))
            {
                return go;
            }
            foreach (Transform child in go.m_Transform.children)
            {
                GameObject found = FindActive(child.m_GameObject, path);
                if (found is not null)
                {
                    return found;
                }
            }
            return null;
        }

        static bool PathMatches(Transform t, string[] path)
        {
            for (int i = path.Length - 1; i >= 0; i--, t = t.m_Parent)
            {
                if (t is null || t.name != path[i])
                {
                    return false;
                }
            }
            return true;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found && !c.destroyed)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t && !c.destroyed)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type needed in require.types)
                {
                    if (GetComponent(needed) == null)
                    {
                        AddComponent(needed);
                    }
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is Behaviour b && Live)
            {
                Engine.Sync(b);
            }
            return c;
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            components.Add(c);
            Engine.Register(c);
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.m_Transform; }
        }

        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_GameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return m_GameObject.GetComponents<T>();
        }
    }

    // A plain translation hierarchy: world position = parent's world position + localPosition,
    // world euler angles = parent's + local ones; scale does not pass to children.
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Vector3 m_LocalEuler;
        internal Vector3 m_LocalScale = Vector3.one;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, m_Parent))
            {
                return;
            }
            Vector3 worldPosition = position;
            Vector3 worldEuler = WorldEuler();
            if (m_Parent is not null)
            {
                m_Parent.children.Remove(this);
            }
            else
            {
                Engine.roots.Remove(m_GameObject);
            }
            m_Parent = parent;
            if (parent is not null)
            {
                parent.children.Add(this);
                if (parent.m_GameObject.asset && !m_GameObject.asset)
                {
                    Engine.MarkAsset(m_GameObject);
                }
            }
            else if (!m_GameObject.asset)
            {
                Engine.roots.Add(m_GameObject);
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                m_LocalEuler = worldEuler - ParentEuler();
            }
            Engine.Refresh(m_GameObject);
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 position
        {
            get { return m_Parent is null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent is null ? value : value - m_Parent.position; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return Normalize(m_LocalEuler); }
            set { m_LocalEuler = value; }
        }

        public Vector3 eulerAngles
        {
            get { return Normalize(WorldEuler()); }
            set { m_LocalEuler = value - ParentEuler(); }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles); }
            set { eulerAngles = value.eulerAngles; }
        }

        Vector3 WorldEuler()
        {
            return ParentEuler() + m_LocalEuler;
        }

        Vector3 ParentEuler()
        {
            return m_Parent is null ? Vector3.zero : m_Parent.WorldEuler();
        }

        static Vector3 Normalize(Vector3 e)
        {
            return new Vector3(Angle(e.x), Angle(e.y), Angle(e.z));
        }

        static float Angle(float a)
        {
            a %= 360f;
            return a < 0f ? a + 360f : a;
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void Rotate(Vector3 eulers)
        {
            // Unity's Rotate turns by the given angles about the object's own axes by composing
            // rotations; this stub adds the angles to the stored local euler angles component by
            // component, which gives the same result only in special cases, such as a turn about z
            // alone.
            m_LocalEuler += eulers;
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next is null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        internal Vector2 m_SizeDelta = new Vector2(100f, 100f);

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        public Rect rect
        {
            // Unity computes rect from anchors, pivot and sizeDelta; this stub has no anchors or
            // pivot and always centres the rect on the origin. For example, sizeDelta (100, 40)
            // gives x -50, y -20, width 100, height 40, which matches Unity only for a centred
            // pivot with anchors that meet at one point.
            get { return new Rect(-m_SizeDelta.x / 2f, -m_SizeDelta.y / 2f, m_SizeDelta.x, m_SizeDelta.y); }
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        internal bool awoken;
        internal bool enabledState; // OnEnable has run and the behaviour has not been disabled since
        internal bool started;
        internal Messages messages;
        internal Action update, fixedUpdate;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    if (m_GameObject is not null && m_GameObject.Live)
                    {
                        Engine.Sync(this);
                    }
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && m_GameObject is not null && m_GameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvoke(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
