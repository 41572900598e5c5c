// Stand-in for the Unity engine: the attributes scripts put on fields, the namespaces the
// game imports without using their types (UnityEngine.UI, .Events, .Serialization), and
// UnityEngine.Networking.UnityWebRequest.EscapeURL.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}

// Another assembly can import a namespace only when it holds a type: hence the markers.
namespace UnityEngine.UI
{
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.Events
{
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.Serialization
{
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        /// <summary>Escapes a string for a URL (a space becomes '+').</summary>
        public static string EscapeURL(string s) => Uri.EscapeDataString(s ?? "").Replace("%20", "+");
    }
}
