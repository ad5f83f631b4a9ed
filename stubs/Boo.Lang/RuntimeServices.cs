// Stand-in for Boo's runtime library (Boo.Lang is not served by NuGet): only what the scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Boo's string + object: the two joined as text.
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}
