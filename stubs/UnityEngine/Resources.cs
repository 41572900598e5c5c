// Stand-in for the Unity engine: Resources.Load, reading Engine.ResourcesRoot. A GameObject or a
// component comes from "<path>.prefab" (see Prefab.cs); other assets from the file "<path>" or
// "<path>.<any ext>": a TextAsset holds its text, the others are named blank objects.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type type)
        {
            string basePath = Path.Combine(Engine.ResourcesRoot, path);
            bool sceneType = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            string prefabFile = basePath + ".prefab";
            if (sceneType && File.Exists(prefabFile))
            {
                GameObject root = Template(prefabFile);
                if (!typeof(Component).IsAssignableFrom(type))
                    return root;
                return root.GetComponent(type);
            }
            string file = FindFile(basePath);
            if (file == null || sceneType)
                return null;
            string key = file + "|" + type.FullName;
            if (cache.TryGetValue(key, out var asset))
                return asset;
            if (type == typeof(TextAsset))
                asset = new TextAsset(File.ReadAllText(file));
            else
                asset = (Object)Activator.CreateInstance(type, true);
            asset.name = Path.GetFileName(path);
            cache[key] = asset;
            return asset;
        }

        internal static void ClearCache()
        {
            cache.Clear();
        }

        private static GameObject Template(string prefabFile)
        {
            if (!cache.TryGetValue(prefabFile, out var root))
                cache[prefabFile] = root = Prefab.Load(prefabFile);
            return (GameObject)root;
        }

        private static string FindFile(string basePath)
        {
            if (File.Exists(basePath))
                return basePath;
            string dir = Path.GetDirectoryName(basePath);
            if (!Directory.Exists(dir))
                return null;
            // Of several files named "<path>.<ext>" the first in ordinal order is taken whatever
            // type was asked for, and the asset is then built as that type; Unity instead returns
            // only an asset of the requested type.
            var found = Directory.GetFiles(dir, Path.GetFileName(basePath) + ".*");
            Array.Sort(found, StringComparer.Ordinal);
            return found.Length > 0 ? found[0] : null;
        }
    }
}
