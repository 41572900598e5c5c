// Stand-in for the Unity engine: the prefab file, a text form of a view. One line a node:
//   <path from the root, '.' for the root>: <Component>... [tag=<Tag>] [inactive] [<Component>.<field>=<value>]...
// The first ':' ends the path; blank lines and '#' lines are ignored; intermediate nodes are created;
// line order is sibling order. The loaded tree is a template: not in the scene, no messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    internal static class Prefab
    {
        private static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();
        private static int indexedAssemblies;

        internal static GameObject Load(string file)
        {
            var root = new GameObject(Path.GetFileNameWithoutExtension(file), false);
            var nodes = new Dictionary<string, GameObject> { { ".", root } };
            var values = new List<string[]>();   // node path, component, field, value
            foreach (var raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#')
                    continue;
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    Debug.LogError(file + ": no ':' in \"" + line + "\"");
                    continue;
                }
                string path = Normalize(line.Substring(0, colon));
                GameObject go = Node(nodes, path);
                foreach (var token in line.Substring(colon + 1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = token.IndexOf('=');
                    int dot = token.IndexOf('.');
                    if (token == "inactive")
                        go.SetActive(false);
                    else if (token.StartsWith("tag="))
                        go.tag = token.Substring(4);
                    else if (eq > 0 && dot > 0 && dot < eq)
                        values.Add(new[] { path, token.Substring(0, dot), token.Substring(dot + 1, eq - dot - 1), token.Substring(eq + 1) });
                    else if (FindType(token) is Type type)
                    {
                        if (type != typeof(Transform))
                            go.AttachNew((Component)Activator.CreateInstance(type, true));
                    }
                    else
                        Debug.LogError(file + ": unknown component " + token);
                }
            }
            foreach (var v in values)
            {
                try
                {
                    SetValue(nodes, nodes[v[0]], v[1], v[2], v[3]);
                }
                catch (Exception e)
                {
                    Debug.LogError(file + ": " + v[0] + ": " + v[1] + "." + v[2] + "=" + v[3] + ": " + e.Message);
                }
            }
            return root;
        }

        private static string Normalize(string path)
        {
            path = path.Trim().Trim('/');
            if (path.StartsWith("./"))
                path = path.Substring(2);
            return path.Length == 0 ? "." : path;
        }

        private static GameObject Node(Dictionary<string, GameObject> nodes, string path)
        {
            if (nodes.TryGetValue(path, out var go))
                return go;
            int slash = path.LastIndexOf('/');
            var parent = Node(nodes, slash < 0 ? "." : path.Substring(0, slash));
            go = new GameObject(path.Substring(slash + 1), false);
            go.transform.SetParent(parent.transform, false);
            nodes[path] = go;
            return go;
        }

        /// <summary>A component type by short name: global namespace or UnityEngine first, then any.</summary>
        internal static Type FindType(string name)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (!componentTypes.ContainsKey(name) && assemblies.Length != indexedAssemblies)
            {
                indexedAssemblies = assemblies.Length;
                foreach (var asm in assemblies)
                    foreach (var t in LoadableTypes(asm))
                        if (t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition
                            && (!componentTypes.TryGetValue(t.Name, out var known) || !Preferred(known) && Preferred(t)))
                            componentTypes[t.Name] = t;
            }
            return componentTypes.TryGetValue(name, out var found) ? found : null;
        }

        private static bool Preferred(Type t) => t.Namespace == null || t.Namespace == "UnityEngine";

        private static Type[] LoadableTypes(Assembly asm)
        {
            try
            {
                return asm.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types;
            }
        }

        private static void SetValue(Dictionary<string, GameObject> nodes, GameObject go, string componentName, string member, string text)
        {
            object target = componentName == "GameObject" ? (object)go
                : go.components.Find(c => HasTypeName(c.GetType(), componentName));
            if (target == null)
                throw new Exception("no component " + componentName);
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var field = t.GetField(member, flags | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, Parse(nodes, text, field.FieldType));
                    return;
                }
                var prop = t.GetProperty(member, flags | BindingFlags.DeclaredOnly);
                if (prop != null && prop.CanWrite)
                {
                    prop.SetValue(target, Parse(nodes, text, prop.PropertyType));
                    return;
                }
            }
            throw new Exception("no field " + member);
        }

        private static bool HasTypeName(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
                if (t.Name == name)
                    return true;
            return false;
        }

        /// <summary>
        /// int, float, bool, string ("\s" = space, "\n" = new line), enum names, Vector2 "x,y",
        /// Vector3 "x,y,z", Color "r,g,b[,a]", "@path" = a node of this prefab (its GameObject,
        /// Transform or component of the field's type), another asset type = a Resources path,
        /// arrays and lists = elements separated by ';'.
        /// </summary>
        private static object Parse(Dictionary<string, GameObject> nodes, string text, Type type)
        {
            text = text.Replace("\\s", " ").Replace("\\n", "\n");
            var inv = CultureInfo.InvariantCulture;
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                var elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var parts = text.Length == 0 ? new string[0] : text.Split(';');
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
                foreach (var part in parts)
                    list.Add(Parse(nodes, part, elementType));
                if (!type.IsArray)
                    return list;
                var array = Array.CreateInstance(elementType, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Color))
            {
                var f = Array.ConvertAll(text.Split(','), s => float.Parse(s, inv));
                if (type == typeof(Vector2))
                    return new Vector2(f[0], f[1]);
                if (type == typeof(Vector3))
                    return new Vector3(f[0], f[1], f.Length > 2 ? f[2] : 0);
                return new Color(f[0], f[1], f[2], f.Length > 3 ? f[3] : 1);
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (text == "null")
                    return null;
                if (!text.StartsWith("@"))
                    return Resources.Load(text, type);
                string path = Normalize(text.Substring(1));
                if (!nodes.TryGetValue(path, out var node))
                    throw new Exception("no node " + path);
                if (type == typeof(GameObject))
                    return node;
                return node.GetComponent(type) ?? throw new Exception(path + " has no " + type.Name);
            }
            return Convert.ChangeType(text, type, inv);
        }
    }
}
