using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the example's scene from empty PlayerPrefs in a file of its own, and reads
// what the stand-ins print.
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly string prefs = Path.GetTempFileName();
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Engine.Reset();
        PlayerPrefs.path = prefs;
        Screen.width = 640;
        Screen.height = 960;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Engine.Reset();
        File.Delete(prefs);
    }

    // A new run: what was saved is all that is left.
    protected void Start(bool closeHelp = true)
    {
        Engine.Reset();
        PlayerPrefs.path = prefs;
        Scene.BuildGame();
        Host.Wait(2.0f);
        if (closeHelp && GameObject.Find("helpClose") != null)
        {
            Tap("helpClose");
        }
    }

    protected static gamesceneController Game
    {
        get { return GameObject.Find("gamesceneController").GetComponent<gamesceneController>(); }
    }

    protected static itemController Items
    {
        get { return GameObject.Find("itemController").GetComponent<itemController>(); }
    }

    protected static int Flag(int n)
    {
        return placeFlag.Instance.placeFlagNo[n];
    }

    protected static void Tap(params string[] names)
    {
        foreach (string name in names)
        {
            Assert.True(Host.Tap(name), name);
        }
    }

    protected static int[] Bar()
    {
        int[] bar = new int[6];
        for (int i = 0; i < 6; i++)
        {
            bar[i] = PlayerPrefs.GetInt("itemnos" + i, -1);
        }
        return bar;
    }

    // Picks an item up where the room gives it (the room's hotspot shows it, then takes it).
    protected void Get(int room, int item, string hotspot = "touch0")
    {
        Game.ChangePlace(room);
        Tap(hotspot, hotspot, "itemDialogClose");
        Assert.Contains(item, Bar());
    }

    protected void Select(int item)
    {
        Tap("frame" + Array.IndexOf(Bar(), item));
        Assert.Equal(item, itemController.selectItemno);
    }

    protected string Heard()
    {
        string s = output.ToString();
        output.GetStringBuilder().Clear();
        return s;
    }
}
