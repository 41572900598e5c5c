// Stand-in for DOTween (the tweening library is not available here): the game's files import this
// namespace and use none of its types. An empty namespace is not kept in an assembly, so an
// internal marker keeps it there for the game to import.
namespace DG.Tweening
{
    internal static class NamespaceMarker
    {
    }
}
