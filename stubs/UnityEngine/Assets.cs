// Stand-in for the Unity engine: assets (TextAsset, Texture, AudioClip, Material): named
// objects with no content but what code reads.
using System.Collections.Generic;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text ?? "";

        public string text { get; }
    }

    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>A material: colors kept by shader property name.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public void SetColor(string propertyName, Color value) => colors[propertyName] = value;
        public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out var c) ? c : Color.white;
    }
}
