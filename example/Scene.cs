// The host's part of a Unity scene: builds the game scene or the info scene from the objects the
// scripts look up, wires their fields as the scene file would, and gives each tappable object a
// blank sprite of its size.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    // Per room: touchObjects, bgDiffs, the bgDiffs that start hidden ("a-b" a range).
    static readonly string[] Rooms =
    {
        "4 5 4", "3", "2", "3 1 0", "3", "1", "2", "1", "1", "3 2 0,1",
        "2", "3 2 0,1", "3 2 0,1", "2 2 0,1", "3 2 0,1", "2 3 0,1", "1", "2", "2", "1 5",
        "6 9 5-8", "4 5 0-4", "2 3 0-2", "5 1 0", "2", "1 1 0", "4 3 0,2", "1 1 0", "2 1 0", "4",
        "2", "2 5 0-4", "1 2 0,1", "1 1", "1 1 0", "1 1 0", "1 1 0", "1 2 0,1", "1 1 0", "0",
        "1 1 0", "1 1 0", "0", "0", "1 1 0", "1 1 0", "1 2 0,1", "1 2 0,1", "2 2 0",
    };

    // The room whose hotspot first leads to each room, reached by its centre arrow.
    static readonly Dictionary<int, int> CenterArrow = new Dictionary<int, int>
    {
        {0, 4}, {1, 4}, {3, 1}, {4, 8}, {5, 3}, {6, 5}, {7, 17}, {8, 7}, {9, 3}, {10, 12}, {11, 9},
        {12, 14}, {13, 11}, {14, 4}, {15, 6}, {17, 24}, {18, 6}, {19, 18}, {20, 19}, {22, 18},
        {23, 2}, {25, 9}, {27, 11}, {29, 13}, {31, 1}, {32, 1}, {33, 2}, {34, 33}, {35, 25},
        {36, 26}, {37, 26}, {38, 30}, {39, 23}, {40, 23}, {41, 23}, {42, 23}, {43, 23}, {44, 22},
        {45, 24}, {46, 27}, {47, 29}, {48, 47},
    };

    // The answer of room 33's code lock; the scene file that held it is not part of this code.
    public static readonly int[] Room33Answer = { 3, 1, 4, 8 };

    /// <summary>
    /// Sizes the item sprite array and both item number arrays in BuildItemBar.
    /// </summary>
    public const int ItemCount = 13;

    /// <summary>
    /// A width of zero makes a bare holder with no renderer; any other width adds a SpriteRenderer
    /// with a blank sprite of that size, named after the object. The position is local to the
    /// parent, and a null parent makes a root object.
    /// </summary>
    public static GameObject Make(string name, Transform parent, float x, float y, float width, float height)
    {
        GameObject obj = new GameObject(name);
        obj.transform.parent = parent;
        obj.transform.localPosition = new Vector3(x, y, 0.0f);
        if (width > 0.0f)
        {
            obj.AddComponent<SpriteRenderer>().sprite = Sprite.Create(name, width, height);
        }
        return obj;
    }

    static GameObject Hidden(GameObject obj)
    {
        // Deactivating a parent also hides its children, since activeInHierarchy checks every
        // ancestor.
        obj.SetActive(false);
        return obj;
    }

    static void Set(object target, string field, object value)
    {
        // The room scripts are only known by name at run time, so their fields are set by
        // reflection. GetField without flags finds public fields only, so each named field must be
        // public on that type.
        target.GetType().GetField(field).SetValue(target, value);
    }

    static GameObject Camera()
    {
        GameObject camera = Make("Main Camera", null, 0, 0, 0, 0);
        // Ten units back from the z 0 plane where Make puts every object.
        camera.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
        camera.AddComponent<Camera>();
        return camera;
    }

    public static void BuildGame()
    {
        Camera();
        // Awake runs at the first frame in creation order, so these two wake before the game
        // controller's scripts.
        Make("SoundController", null, 0, 0, 0, 0).AddComponent<SoundController>();
        Make("placeFlag", null, 0, 0, 0, 0).AddComponent<placeFlag>();
        GameObject controllerObj = Make("gamesceneController", null, 0, 0, 0, 0);
        gamesceneController controller = controllerObj.AddComponent<gamesceneController>();
        controllerObj.AddComponent<gamesceneDisplayController>();

        controller.fadesprite = Make("fadeSprite", null, 0, 0, 640, 1140);
        controller.fadespriteEnd = Make("fadeSpriteEnd", null, 0, 0, 640, 1140);
        // The end fade starts as fully transparent black, and the clear text below as transparent
        // white.
        controller.fadespriteEnd.GetComponent<SpriteRenderer>().color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        Make("clearText", null, 0, 100, 400, 100).GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        GameObject clear = Make("ClearAnim", null, 0, 0, 0, 0);
        clear.AddComponent<ClearAnim>();
        clear.AddComponent<Animator>().AddClip("ClearAnimStart", 3.0f, 3.0f, "ClearAnimEnd");

        controller.arrowLeftObj = Make("arrowLeft", null, 0, 0, 100, 100);
        controller.arrowCenterObj = Make("arrowCenter", null, 0, 0, 100, 100);
        controller.arrowRightObj = Make("arrowRight", null, 0, 0, 100, 100);
        controller.titleReturnObj = BuildMenu();
        controller.itemControllerObj = BuildItemBar();
        BuildHelp();
        BuildTextDialog();

        controller.placeAll = Make("placeAll", null, 0, 0, 0, 0);
        // All places are made before any room is built, since each room's arrows point at
        // neighbouring and centre rooms that must already exist.
        controller.places = new GameObject[Rooms.Length];
        for (int n = 0; n < Rooms.Length; n++)
        {
            controller.places[n] = Make("place" + n, controller.placeAll.transform, 0, 0, 0, 0);
        }
        for (int n = 0; n < Rooms.Length; n++)
        {
            BuildRoom(n, controller.places);
        }
    }

    static void BuildRoom(int n, GameObject[] places)
    {
        string[] spec = Rooms[n].Split(' ');
        GameObject room = places[n];
        // Each room needs a class named place plus its number, e.g. place20, in the
        // Assembly-CSharp assembly.
        Component script = room.AddComponent(Type.GetType("place" + n + ", Assembly-CSharp"));
        GameObject objects = Make("Objects", room.transform, 0, 0, 640, 560);
        Set(script, "placeno", n);
        Set(script, "Objects", objects);
        // Left and right lead to the rooms numbered one lower and one higher, so room 0 has no
        // left arrow and room 48 no right one.
        Set(script, "ArrowLeft", n > 0 ? places[n - 1] : null);
        Set(script, "ArrowRight", n < places.Length - 1 ? places[n + 1] : null);
        Set(script, "ArrowCenter", CenterArrow.ContainsKey(n) ? places[CenterArrow[n]] : null);

        GameObject[] touches = new GameObject[int.Parse(spec[0])];
        for (int i = 0; i < touches.Length; i++)
        {
            // Three per row, 200 apart, with rows 150 apart going down: touch4 sits at (0, 50).
            touches[i] = Make("touch" + i, objects.transform, -200 + 200 * (i % 3), 200 - 150 * (i / 3), 100, 100);
        }
        Set(script, "touchObjects", touches);

        // Only scripts with a public bgDiffs field get them; for the others the second and third
        // fields of the entry are ignored.
        if (script.GetType().GetField("bgDiffs") != null)
        {
            GameObject[] diffs = new GameObject[spec.Length > 1 ? int.Parse(spec[1]) : 0];
            for (int i = 0; i < diffs.Length; i++)
            {
                // Room 20's last one is the popup that catches taps.
                diffs[i] = n == 20 && i == 8 ? Make("bgDiff8", objects.transform, 0, 0, 300, 200) : Make("bgDiff" + i, objects.transform, 0, 0, 640, 560);
            }
            if (spec.Length > 2)
            {
                // Each comma part is one index or an inclusive a-b range. A single index reads as
                // a range from itself to itself, so 0,2 hides 0 and 2, and 0-4 hides 0 to 4.
                foreach (string part in spec[2].Split(','))
                {
                    string[] range = part.Split('-');
                    for (int i = int.Parse(range[0]); i <= int.Parse(range[range.Length - 1]); i++)
                    {
                        diffs[i].SetActive(false);
                    }
                }
            }
            Set(script, "bgDiffs", diffs);
        }
        if (n == 20)
        {
            // After the four obstacles the first hotspot stays, beside the final lock.
            Set(script, "touch2OBjs", new GameObject[] { touches[0], Make("finalLock", objects.transform, 0, -100, 100, 100) });
        }
        if (n == 21)
        {
            // Rooms 21 and 26 get one extra full-size blank sprite in the fields named here.
            Set(script, "bathroomopensprite", Sprite.Create("bathroomopen", 640, 560));
        }
        if (n == 26)
        {
            Set(script, "betroomopensprite", Sprite.Create("betroomopen", 640, 560));
        }
        if (n == 33)
        {
            // Room 33's lock sits on its only bgDiff in scrolling mode. Room 48's sits on its
            // second bgDiff, with one digit in cycling mode. The last two arguments become the
            // dialog's placeno and close_flagno.
            BuildLock(((place33)script).bgDiffs[0], Room33Answer, true, 33, 1);
        }
        if (n == 48)
        {
            BuildLock(((place48)script).bgDiffs[1], new int[1], false, 48, 3);
        }
    }

    // A code lock: scrolling mode has a 0-9 keypad and one display slot a digit, cycling mode one
    // key a digit that cycles through 0-9, and a check button.
    static void BuildLock(GameObject holder, int[] answer, bool scrolling, int placeno, int closeFlagno)
    {
        GimmicksDialog dialog = holder.AddComponent<GimmicksDialog>();
        // Every part of the lock is a child of this one object, which starts hidden, so the lock
        // shows only once a script activates it.
        GameObject all = Hidden(Make("lock", holder.transform, 0, 0, 500, 500));
        dialog.ObjectAll = all;
        dialog.closeButton = Make("lockClose", all.transform, 220, 220, 60, 60);
        // Digit sprites are indexed by the digit they show.
        dialog.nos = new Sprite[10];
        for (int d = 0; d < 10; d++)
        {
            dialog.nos[d] = Sprite.Create(d.ToString(), 80, 80);
        }
        dialog.noChangeObjs = new GameObject[answer.Length];
        dialog.noAreas = new GameObject[scrolling ? 10 : answer.Length];
        for (int i = 0; i < answer.Length; i++)
        {
            // Slots sit in one row at y 170, 100 apart from x -150, so a four-digit answer puts
            // slots at -150, -50, 50 and 150.
            dialog.noChangeObjs[i] = Make("slot" + i, all.transform, -150 + 100 * i, 170, 80, 80);
        }
        for (int i = 0; i < dialog.noAreas.Length; i++)
        {
            // In scrolling mode key0 sits alone at the bottom centre (0, -140), and keys 1 to 9
            // form a 3 by 3 grid from (-100, 80), so key5 lands at (0, 10) and key9 at (100, -60).
            // In cycling mode each key sits below its slot at y 40.
            float x = scrolling ? (i == 0 ? 0 : -100 + 100 * ((i - 1) % 3)) : -150 + 100 * i;
            float y = scrolling ? (i == 0 ? -140 : 80 - 70 * ((i - 1) / 3)) : 40;
            dialog.noAreas[i] = Make("key" + i, all.transform, x, y, 80, 60);
        }
        if (!scrolling)
        {
            dialog.checkButton = Make("lockCheck", all.transform, 0, -100, 160, 80);
        }
        dialog.succesnos = answer;
        dialog.noDisplayMode = scrolling;
        dialog.placeno = placeno;
        dialog.close_flagno = closeFlagno;
    }

    static GameObject BuildItemBar()
    {
        GameObject bar = Make("itemController", null, 0, 0, 0, 0);
        itemController items = bar.AddComponent<itemController>();
        items.defFrameSprite = Sprite.Create("frame", 100, 100);
        items.selectFrameSprite = Sprite.Create("frameSelected", 100, 100);
        // Item sprites differ in width, 100 plus 10 per index, so item3 is 130 by 100; every use
        // and change number starts at -1.
        items.itemSprites = new Sprite[ItemCount];
        items.useItemno = new int[ItemCount];
        items.changeItemno = new int[ItemCount];
        for (int i = 0; i < ItemCount; i++)
        {
            items.itemSprites[i] = Sprite.Create("item" + i, 100 + 10 * i, 100);
            items.useItemno[i] = -1;
            items.changeItemno[i] = -1;
        }
        items.itemFrameGameObject = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // Six frames from x -250 to 250, each with the shared frame sprite and a child named
            // item whose renderer starts transparent.
            GameObject frame = Make("frame" + i, bar.transform, -250 + 100 * i, 0, 0, 0);
            frame.AddComponent<SpriteRenderer>().sprite = items.defFrameSprite;
            Make("item", frame.transform, 0, 0, 0, 0).AddComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            items.itemFrameGameObject[i] = frame;
        }
        GameObject dialogObj = Make("itemDialog", null, 0, 0, 0, 0);
        itemDialog dialog = dialogObj.AddComponent<itemDialog>();
        dialog.dialogbg = Make("itemDialogBg", dialogObj.transform, 0, 0, 500, 400);
        dialog.dialogclose = Make("itemDialogClose", dialogObj.transform, 220, 170, 60, 60);
        dialog.dialogimg = Make("itemDialogImage", dialogObj.transform, 0, 0, 0, 0);
        dialog.dialogimg.AddComponent<SpriteRenderer>();
        dialog.blackcurtain = Make("itemDialogCurtain", dialogObj.transform, 0, 0, 640, 1140);
        // The dialog's background and close button are handed to the item controller as well, so
        // both scripts hold the same objects.
        items.itemDialog = dialogObj;
        items.dialogbg = dialog.dialogbg;
        items.dialogclose = dialog.dialogclose;
        return bar;
    }

    static GameObject BuildMenu()
    {
        GameObject button = Make("titleReturn", null, 0, 0, 100, 100);
        titleReturn menu = button.AddComponent<titleReturn>();
        // menu, titleConfirm, memoList and memoView start hidden. Host.Status finds them by these
        // names, so it lists them only once a script activates them.
        menu.dialogOneObj = Hidden(Make("menu", null, 0, 0, 400, 400));
        menu.dialogOnetitle = Make("menuTitle", menu.dialogOneObj.transform, 0, 100, 300, 80);
        menu.dialogOnehusighi = Make("menuMemos", menu.dialogOneObj.transform, 0, 0, 300, 80);
        menu.dialogOneClose = Make("menuClose", menu.dialogOneObj.transform, 0, -100, 300, 80);
        menu.titleReturndialogBg = Hidden(Make("titleConfirm", null, 0, 0, 400, 300));
        menu.titleReturndialogYes = Make("yes", menu.titleReturndialogBg.transform, -100, -50, 150, 80);
        menu.titleReturndialogNo = Make("no", menu.titleReturndialogBg.transform, 100, -50, 150, 80);
        menu.dialogfushigiObj = Hidden(Make("memoList", null, 0, 0, 640, 800));
        menu.dialogfushigiClose = Make("memoListClose", menu.dialogfushigiObj.transform, 0, -300, 150, 80);
        menu.fusighimemo = new GameObject[7];
        menu.memoSprits = new Sprite[7];
        for (int i = 0; i < 7; i++)
        {
            // Seven memo buttons, three per row like the touches, named from memo1; memoSprits[i]
            // is the page for memo i+1.
            menu.fusighimemo[i] = Make("memo" + (i + 1), menu.dialogfushigiObj.transform, -200 + 200 * (i % 3), 200 - 150 * (i / 3), 150, 100);
            menu.memoSprits[i] = Sprite.Create("memoPage" + (i + 1), 600, 700);
        }
        menu.fusighimemoObj = Hidden(Make("memoView", null, 0, 0, 600, 700));
        menu.hushigimemoClose = Make("memoViewClose", menu.fusighimemoObj.transform, 0, -300, 150, 80);
        return button;
    }

    static void BuildHelp()
    {
        GameObject obj = Make("helpController", null, 0, 0, 0, 0);
        helpController help = obj.AddComponent<helpController>();
        help.helpButton = Make("helpButton", obj.transform, -270, 330, 100, 100);
        // helps is left active; only the curtain starts hidden.
        help.helps = Make("helps", obj.transform, 0, 0, 600, 500);
        help.helpClose = Make("helpClose", obj.transform, 250, 230, 80, 80);
        help.blackcurtain = Hidden(Make("helpCurtain", obj.transform, 0, -100, 640, 1140));
    }

    static void BuildTextDialog()
    {
        GameObject obj = Make("TextDialog", null, 0, 0, 0, 0);
        TextDialog text = obj.AddComponent<TextDialog>();
        text.textimage = UiImage("textImage", obj);
        text.backgroundimage = UiImage("textBackground", obj);
        text.blackCurtain = UiImage("textBlackCurtain", obj);
        text.alphaCurtaion = UiImage("textAlphaCurtain", obj);
    }

    static GameObject UiImage(string name, GameObject parent)
    {
        GameObject obj = Make(name, parent.transform, 0, 0, 0, 0);
        // Host.Status reads the width of textImage's RectTransform to tell whether text is shown.
        obj.AddComponent<Image>();
        obj.AddComponent<RectTransform>();
        return obj;
    }

    public static void BuildInfo()
    {
        Camera();
        // The info scene holds only a camera, the info controllers, a header with a return button
        // and the web view object.
        GameObject obj = Make("infoController", null, 0, 0, 0, 0);
        infoController info = obj.AddComponent<infoController>();
        obj.AddComponent<infoDisplayController>();
        info.uiObj = Make("header", null, 0, 0, 640, 100);
        info.titleReturnObj = Make("infoReturn", info.uiObj.transform, -250, -50, 100, 80);
        Make("infoWebView", null, 0, 0, 0, 0).AddComponent<infoWebView>();
    }
}
