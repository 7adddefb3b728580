// Stand-in for the licence server, which cannot be reached: it refuses every key.
namespace Licensing
{
    public static class LicenceServer
    {
        public static bool Register(string key)
        {
            return false;
        }
    }
}
