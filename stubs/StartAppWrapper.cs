// Stand-in for the StartApp ad SDK: it shows no ad, reaches no service, and prints a line for each call.
public static class StartAppWrapper
{
    public static void loadAd() => System.Console.WriteLine("StartApp: loadAd (no ad is loaded)");

    public static void showAd() => System.Console.WriteLine("StartApp: showAd (no ad is shown)");
}
