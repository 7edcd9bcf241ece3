// Stand-in for HOTween (Holoville.HOTween): only its two namespaces, imported but never called.
namespace Holoville.HOTween
{
    // Placeholder: a namespace needs a type to exist.
    internal static class HOTweenPlaceholder { }
}

namespace Holoville.HOTween.Core
{
    // Placeholder: a namespace needs a type to exist.
    internal static class HOTweenCorePlaceholder { }
}
