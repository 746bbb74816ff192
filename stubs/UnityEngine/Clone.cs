// Part of the stand-in for Unity: Instantiate's copy of a GameObject with its children, components and serialized fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldsByType = new Dictionary<Type, FieldInfo[]>();

        internal static Transform TransformOf(Object o)
        {
            return o is GameObject go ? go.m_Transform : ((Component)o).transform;
        }

        // Copies original's GameObject into the scene as a root and returns the copy of original.
        internal static Object Clone(Object original)
        {
            GameObject source = original is GameObject g ? g : original is Component c ? c.m_GameObject : null;
            if (source is null || source.destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate is null or not a GameObject or Component.");
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, pair.Value, map);
                }
            }
            Transform t = copy.m_Transform;
            Engine.roots.Add(copy);
            t.position = source.m_Transform.position;
            t.eulerAngles = source.m_Transform.eulerAngles;
            Engine.Refresh(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, false);
            go.m_Active = source.m_Active;
            RectTransform from = source.m_Transform, to = go.m_Transform;
            to.m_LocalPosition = from.m_LocalPosition;
            to.m_LocalEuler = from.m_LocalEuler;
            to.m_LocalScale = from.m_LocalScale;
            to.m_SizeDelta = from.m_SizeDelta;
            map[source] = go;
            map[from] = to;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b)
                {
                    ((Behaviour)copy).m_Enabled = b.m_Enabled;
                }
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in from.children)
            {
                GameObject childCopy = CopyTree(child.m_GameObject, map);
                childCopy.m_Transform.m_Parent = to;
                to.children.Add(childCopy.m_Transform);
            }
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
            {
                f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map));
            }
        }

        static object CopyValue(object value, Type type, Dictionary<Object, Object> map)
        {
            // In this stub a null field stays null in the copy. Unity's serializer does not keep
            // null for a serializable class, array or list field, so a copy made by Unity gets an
            // empty instance there.
            if (value is null)
            {
                return null;
            }
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                Type element = type.GetElementType();
                Array copy = Array.CreateInstance(element, array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), element, map), i);
                }
                return copy;
            }
            if (IsList(type))
            {
                Type element = type.GetGenericArguments()[0];
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    copy.Add(CopyValue(item, element, map));
                }
                return copy;
            }
            if (type.IsValueType || value is string)
            {
                return value;
            }
            object instance = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, instance, map);
            return instance;
        }

        // The fields Unity would serialize: public or [SerializeField], not static, readonly or [NonSerialized],
        // of a serializable type; the engine's own base classes are left out.
        static FieldInfo[] SerializedFields(Type type)
        {
            if (!fieldsByType.TryGetValue(type, out FieldInfo[] fields))
            {
                List<FieldInfo> found = new List<FieldInfo>();
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(flags))
                    {
                        if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializable(f.FieldType))
                        {
                            found.Add(f);
                        }
                    }
                }
                fields = found.ToArray();
                fieldsByType[type] = fields;
            }
            return fields;
        }

        static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
            }
            if (IsList(t))
            {
                // This test also accepts nested collections such as List<List<int>> or int[][],
                // and the copy carries them over. Unity does not serialize nested arrays or lists,
                // so Instantiate leaves those fields at their defaults.
                return IsSerializable(t.GetGenericArguments()[0]);
            }
            if (typeof(Delegate).IsAssignableFrom(t) || t.Namespace != null && t.Namespace.StartsWith("System"))
            {
                return false;
            }
            return t.IsValueType || t.IsClass && t.IsDefined(typeof(SerializableAttribute), false);
        }

        static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }
    }
}
