// Starts the game scene (or, with "info", the info screen) and plays the commands read from
// standard input: tap NAME, tap X Y, wait SECONDS, link URL.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // Only an exact first argument info picks the info scene; any other arguments are ignored.
        bool info = args.Length > 0 && args[0] == "info";
        Console.WriteLine("[prefs] " + PlayerPrefs.path);
        if (info)
        {
            Scene.BuildInfo();
        }
        else
        {
            Scene.BuildGame();
        }
        // The opening fade.
        Host.Wait(2.0f);
        Print(info);
        string line;
        // Reading stops at the end of input, or as soon as a script requests another level.
        while (Application.levelRequested == null && (line = Console.ReadLine()) != null)
        {
            // Splits once at the first space into the command word and the rest, which is trimmed
            // below.
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            string arg = words.Length > 1 ? words[1].Trim() : "";
            string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float x, y;
            // tap followed by exactly two invariant-culture numbers is a world point. Anything
            // else after tap is an object name or path for Host.Find, e.g. tap place3/touch2.
            if (words[0] == "tap" && xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                Host.Tap(x, y);
            }
            else if (words[0] == "tap")
            {
                if (!Host.Tap(arg))
                {
                    Console.WriteLine("no object named " + arg);
                }
            }
            else if (words[0] == "wait")
            {
                // The argument must be an invariant-culture number; float.Parse throws on anything
                // else.
                Host.Wait(float.Parse(arg, CultureInfo.InvariantCulture));
            }
            else if (words[0] == "link" && info)
            {
                // link is accepted only in the info scene, and one frame runs so scripts can react
                // to the call.
                GameObject.Find("WebViewObject").GetComponent<WebViewObject>().CallFromJS(arg);
                Host.Frames(1);
            }
            else
            {
                // Unknown or misplaced commands print the usage and skip the status line.
                Console.WriteLine("commands: tap NAME | tap X Y | wait SECONDS" + (info ? " | link URL" : ""));
                continue;
            }
            Print(info);
        }
    }

    static void Print(bool info)
    {
        // The status line only fits the game scene, and is not printed after a level request.
        if (!info && Application.levelRequested == null)
        {
            Console.WriteLine(Host.Status());
        }
    }
}
