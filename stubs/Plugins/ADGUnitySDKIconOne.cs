// Stand-in for an ad SDK's icon ad: no network, no ads; it prints each call.
using System;

public static class ADGUnitySDKIconOne
{
    public static void initADG()
    {
        Console.WriteLine("[ad] icon init and show");
    }

    public static void showADG()
    {
        Console.WriteLine("[ad] icon show");
    }

    public static void hideADG()
    {
        Console.WriteLine("[ad] icon hide");
    }
}
