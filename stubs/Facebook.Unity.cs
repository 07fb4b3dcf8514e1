// Stand-in for the Facebook SDK (sign-in service, not rebuilt): nobody is signed in unless a
// test's own call sets IsLoggedIn.
namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsLoggedIn { get; set; }
    }
}
