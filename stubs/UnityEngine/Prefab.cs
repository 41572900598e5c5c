// Stand-in for the Unity engine: the prefab file, a text form of a view. One line a node:
//   <path from the root, '.' for the root>: <Component>... [tag=<Tag>] [inactive] [<Component>.<field>=<value>]...
// The first ':' ends the path; blank lines are ignored; intermediate nodes are created; line order
// is sibling order. The loaded tree is a template: not in the scene, no messages.
using System;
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
                if (line.Length == 0)
                    continue;
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    Debug.LogError(file + ": no ':' in \"" + line + "\"");
                    continue;
                }
                string path = line.Substring(0, colon).Trim();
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
            object target = go.components.Find(c => c.GetType().Name == componentName);
            if (target == null)
                throw new Exception("no component " + componentName);
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                // Any instance field is set here, private ones included. Unity's serialization
                // fills only public fields and fields marked [SerializeField].
                var field = t.GetField(member, flags | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, Parse(nodes, text, field.FieldType));
                    return;
                }
            }
            throw new Exception("no field " + member);
        }

        /// <summary>
        /// int, float, string ("\s" = space), Vector2 "x,y", "@path" = a node of this prefab (its
        /// GameObject, Transform or component of the field's type).
        /// </summary>
        private static object Parse(Dictionary<string, GameObject> nodes, string text, Type type)
        {
            text = text.Replace("\\s", " ");
            var inv = CultureInfo.InvariantCulture;
            if (type == typeof(string))
                return text;
            if (type == typeof(Vector2))
            {
                var f = Array.ConvertAll(text.Split(','), s => float.Parse(s, inv));
                return new Vector2(f[0], f[1]);
            }
            if (typeof(Object).IsAssignableFrom(type) && text.StartsWith("@"))
            {
                string path = text.Substring(1);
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
