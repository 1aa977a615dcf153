// A plain stand-in for StartApp's ad SDK: no ad service is reached and no ad is shown; it counts
// and prints each splash asked for.
namespace StartApp
{
    public static class StartAppWrapper
    {
        public static int splashesAsked;
        public static void showSplash()
        {
            splashesAsked++;
            System.Console.WriteLine("ad service: splash asked for (no ad here)");
        }
    }
}
