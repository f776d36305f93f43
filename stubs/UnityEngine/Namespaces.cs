// Stand-in for the UnityEngine sub-namespaces that src/ names in using directives but takes no type from
// (UnityEngine.SceneManagement, UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Internal): each needs a
// type to exist.
namespace UnityEngine.SceneManagement
{
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.UI
{
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.EventSystems
{
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.Internal
{
    internal static class NamespaceMarker
    {
    }
}
