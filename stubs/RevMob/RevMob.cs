// Stand-in for the RevMob ad SDK (not the SDK): nothing is fetched or shown; it counts the ads it was asked to show.
using System.Collections.Generic;

public class RevMob
{
    /// <summary>How many full-screen ads were shown.</summary>
    public static int fullscreensShown;

    public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
    {
        return new RevMob();
    }

    public void ShowFullscreen()
    {
        fullscreensShown++;
    }
}
