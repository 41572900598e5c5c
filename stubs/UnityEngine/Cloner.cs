// Stand-in for the Unity engine: what Instantiate does. Copies the GameObject tree ("(Clone)" on the
// root's name), makes new component instances, copies their serialized fields (public or
// [SerializeField], not [NonSerialized], of serializable types), points references into the copied
// tree at the copy, then puts the copy in the scene and sends Awake/OnEnable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const BindingFlags Fields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static Object Clone(Object original)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;

            var map = new Dictionary<object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyNode(source, map, pairs);
            copy.name = source.name + "(Clone)";
            foreach (var pair in pairs)
                CopyFields(pair.Key, pair.Value, typeof(Component), map, 0);

            copy.transform.localPosition = source.transform.position;
            SetInScene(copy);
            Engine.roots.Add(copy);
            copy.RefreshActive();
            return map[original];
        }

        private static GameObject CopyNode(GameObject src, Dictionary<object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.name, false) { tag = src.tag };
            go.SetActive(src.activeSelf);
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
            {
                if (c is Transform)
                    continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                go.AttachNew(nc);
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (var child in src.transform.children)
                CopyNode(child.gameObject, map, pairs).transform.SetParent(go.transform, false);
            return go;
        }

        private static void SetInScene(GameObject go)
        {
            go.inScene = true;
            foreach (var child in go.transform.children)
                SetInScene(child.gameObject);
        }

        // Copies the serialized fields of from's type chain (below stopAt) into to.
        private static void CopyFields(object from, object to, Type stopAt, Dictionary<object, Object> map, int depth)
        {
            for (var t = from.GetType(); t != null && t != stopAt; t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral)
                        continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                        continue;
                    if (!Serializable(f.FieldType))
                        continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
                }
        }

        private static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string))
                return true;
            if (typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsArray)
                return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
            // A list of lists, a list of arrays or an array of lists passes here and is copied,
            // unlike Unity, whose serializer skips nested collections, so its Instantiate does not
            // carry such fields over to the copy.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericType)
                return false;
            if (t.Assembly == typeof(object).Assembly)
                return false;
            return (t.Attributes & TypeAttributes.Serializable) != 0;
        }

        private static object CopyValue(object value, Dictionary<object, Object> map, int depth)
        {
            // A null field stays null in the copy here, unlike Unity, whose serializer keeps no
            // null for arrays, lists or fields of [Serializable] classes, so its Instantiate gives
            // them an empty array or list or a new instance.
            if (value == null)
                return null;
            if (value is Object o)
                return map.TryGetValue(o, out var mapped) ? mapped : o;
            var t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string
                || value is Vector2 || value is Vector3 || value is Color)
                return value;
            if (depth > 10)
                return null;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (value is IList list && t.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (var item in list)
                    copy.Add(CopyValue(item, map, depth + 1));
                return copy;
            }
            if (!Serializable(t))
                return null;
            object obj = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(value, obj, typeof(object), map, depth + 1);
            return obj;
        }
    }
}
