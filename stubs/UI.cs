// Engine stand-in: UnityEngine.UI is imported by Control.cs and FPTouchControllerValue.cs and nothing
// in it is used, so the namespace only has to exist; this one empty type makes it exist.
namespace UnityEngine.UI
{
    internal static class Namespace
    {
    }
}
