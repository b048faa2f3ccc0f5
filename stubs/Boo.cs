// Boo runtime replacement, not the Boo runtime (no registry serves it): the one member that Inicio.cs
// calls, which joins two strings.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string left, string right) => left + right;
    }
}
