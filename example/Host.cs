// The host's part of the engine: runs frames, turns taps into pointer input, and tells what the
// player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Every frame advances the scripts by this fixed step, 30 frames per simulated second, however
    /// long the real run takes.
    /// </summary>
    public const float FrameTime = 1.0f / 30.0f;
    /// <summary>
    /// Flags as they were at the previous Status call. It starts empty, so the first call compares
    /// every flag with 0 and lists each non-zero one.
    /// </summary>
    static int[] lastFlags = new int[0];

    public static void Frames(int count)
    {
        // Stops early once a script sets Application.levelRequested, so no frame runs after a
        // level request and fewer than count frames may pass.
        for (int i = 0; i < count && Application.levelRequested == null; i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    public static void Wait(float seconds)
    {
        // Rounds up to whole frames: 0.05 s is 1.5 frames, so 2 frames run.
        Frames((int)Math.Ceiling(seconds / FrameTime));
    }

    // An object by name (the active one first) or by a path of names, e.g. place3/touch2.
    public static GameObject Find(string path)
    {
        GameObject found = null;
        // The first segment is searched in the whole scene, and each later one only below the
        // object found before. Below means at any depth, so place3/touch2 also finds
        // place3/Objects/touch2.
        foreach (string part in path.Split('/'))
        {
            found = found == null ? Named(part, null) : Named(part, found.transform);
            if (found == null)
            {
                return null;
            }
        }
        return found;
    }

    static GameObject Named(string name, Transform under)
    {
        // An active match is returned at once. Otherwise the first inactive match in creation
        // order is kept, and null means there was no match at all.
        GameObject inactive = null;
        foreach (GameObject obj in Engine.Objects)
        {
            if (obj.name == name && (under == null || Below(obj.transform, under)))
            {
                if (obj.activeInHierarchy)
                {
                    return obj;
                }
                inactive = inactive ?? obj;
            }
        }
        return inactive;
    }

    static bool Below(Transform t, Transform under)
    {
        // Walks every ancestor, not just the parent.
        for (Transform p = t.parent; p != null; p = p.parent)
        {
            if (p == under)
            {
                return true;
            }
        }
        return false;
    }

    public static bool Tap(string name)
    {
        GameObject obj = Find(name);
        if (obj == null)
        {
            return false;
        }
        Tap(obj.transform.position.x, obj.transform.position.y);
        return true;
    }

    // Press, hold and release at a world point over a few frames.
    public static void Tap(float x, float y)
    {
        // The point is converted to screen coordinates through Camera.main. It is then pressed for
        // two frames and released for two, so scripts see the press and the release on separate
        // frames; one tap costs four frames.
        Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0.0f));
        Input.SetMouse(screen, true);
        Frames(2);
        Input.SetMouse(screen, false);
        Frames(2);
    }

    // Room, item bar, selected item, flags changed since the last call, open dialogs.
    public static string Status()
    {
        // Needs the game scene: GameObject.Find only sees active objects, and both
        // gamesceneController and textImage must be found.
        gamesceneController game = GameObject.Find("gamesceneController").GetComponent<gamesceneController>();
        List<string> items = new List<string>();
        for (int i = 0; i < 6; i++)
        {
            // The item bar is read from PlayerPrefs keys itemnos0 to itemnos5; a missing key gives
            // -1, printed as -.
            int no = PlayerPrefs.GetInt("itemnos" + i, -1);
            items.Add(no == -1 ? "-" : no.ToString());
        }
        List<string> flags = new List<string>();
        // Cloned so the next call compares with this snapshot rather than with the array the
        // scripts keep writing. For example, flag 5 going from 0 to 2 prints 5=2 once, and not
        // again until it changes.
        int[] now = (int[])placeFlag.Instance.placeFlagNo.Clone();
        for (int i = 0; i < now.Length; i++)
        {
            if (now[i] != (i < lastFlags.Length ? lastFlags[i] : 0))
            {
                flags.Add(i + "=" + now[i]);
            }
        }
        lastFlags = now;
        List<string> open = new List<string>();
        if (game.itemdialogmode)
        {
            open.Add("item");
        }
        if (game.gimmicksDialogmode)
        {
            open.Add("lock");
        }
        // Each of these counts as open while its object is active, since inactive objects are
        // invisible to GameObject.Find.
        foreach (string name in new string[] { "helps", "menu", "memoList", "memoView", "titleConfirm" })
        {
            if (GameObject.Find(name) != null)
            {
                open.Add(name);
            }
        }
        // The text dialog counts as shown while textImage has a positive width.
        if (GameObject.Find("textImage").GetComponent<RectTransform>().sizeDelta.x > 0.0f)
        {
            open.Add("text");
        }
        // Invariant culture keeps the numbers the same on every machine; empty lists print as -.
        return string.Format(CultureInfo.InvariantCulture, "room {0} | items [{1}] selected {2} | flags {3} | dialogs {4} | touch {5}",
            game.nowPlaceNo, string.Join(" ", items), itemController.selectItemno, flags.Count == 0 ? "-" : string.Join(" ", flags),
            open.Count == 0 ? "-" : string.Join(" ", open), game.gimmicksTouchOn ? "on" : "off");
    }
}
