// Namespaces that the code imports but that hold none of the types it uses. A namespace exists for
// a referencing assembly only when it holds a type, so each one gets an internal marker.

namespace SelsaRen.Common.DB
{
    /// <summary>Marks the namespace.</summary>
    internal static class NamespaceMarker
    {
    }
}
