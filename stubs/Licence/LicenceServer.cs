/*
 * Stand-in for the licence server that checks registration keys. The real server can't be had
 * here, so this one refuses every key: the copy stays a trial.
 */
namespace EmailExtractor
{
    public class LicenceServer
    {
        public static bool CheckKey(string key)
        {
            return false;
        }
    }
}
