/*
 * Checks single rules the play tests lean on, mostly by setting state directly through
 * placeFlag.Instance.save, Items and Game.ChangePlace, then tapping named objects and reading
 * Flag, Bar, PlayerPrefs and keypad slots. Screen.width and Screen.height are static, so the
 * layout tests set them before measuring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that play rests on.
public class RuleTests : GameTest
{
    /// <summary>
    /// Gives a keypad slot's digit sprite name, or "-" while the slot is hidden, so rows compare as
    /// plain strings.
    /// </summary>
    static string Slot(int i)
    {
        GameObject slot = Host.Find("slot" + i);
        return slot.activeInHierarchy ? slot.GetComponent<SpriteRenderer>().sprite.name : "-";
    }

    [Fact]
    public void FlagsLoadFromTheSavedStringOrStartAtZeroAndEachSaveKeepsAllTwoHundred()
    {
        Start();
        Assert.All(placeFlag.Instance.placeFlagNo, f => Assert.Equal(0, f));
        placeFlag.Instance.save(5, 7);
        // RemoveEmptyEntries keeps a trailing comma, as in the string written below, from counting
        // as a flag.
        string[] saved = PlayerPrefs.GetString("placeFlagtxt", "").Split(',', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(200, saved.Length);
        Assert.Equal("7", saved[5]);

        // Saving 0 to 199 makes each flag equal its own index after the next start.
        PlayerPrefs.SetString("placeFlagtxt", string.Join(",", Enumerable.Range(0, 200)) + ",");
        PlayerPrefs.Save();
        Start();
        Assert.Equal(199, Flag(199));
        Assert.Equal(5, Flag(5));
    }

    [Fact]
    public void AFullBarRefusesUsingPacksTowardFrameZeroAndTheTablesCombineTwoItems()
    {
        Start();
        for (int i = 0; i < 6; i++)
        {
            Assert.True(Items.ItemGet(i));
        }
        // The bar holds six items, so the seventh pickup is refused.
        Assert.False(Items.ItemGet(6));
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, Bar());
        Tap("itemDialogClose");

        // Using item 2 removes it and shifts later items left; a second use fails because it is
        // gone.
        Assert.True(Items.ItemUse(2));
        Assert.Equal(new[] { 0, 1, 3, 4, 5, -1 }, Bar());
        Assert.False(Items.ItemUse(2));

        // Item 3 with item 4 selected becomes item 9.
        Items.useItemno[3] = 4;
        Items.changeItemno[3] = 9;
        // Two taps on frame2 select item 3 and open its dialog, and frame3 offers item 4: both
        // leave, the bar packs to 0, 1, 5, and item 9 takes the first free frame.
        Tap("frame2", "frame2", "frame3", "itemDialogBg");
        Assert.Equal(new[] { 0, 1, 5, 9, -1, -1 }, Bar());
        Assert.Equal("item9", GameObject.Find("itemDialogImage").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void TheKeypadShiftsDigitsLeftAndAWrongFullRowClearsWhileTheLockStaysOpen()
    {
        Start();
        Game.ChangePlace(33);
        // Digits enter at the right and shift left: 4 then 7 read -, -, 4, 7.
        Tap("touch0", "key4", "key7");
        Assert.Equal(new[] { "-", "-", "4", "7" }, Enumerable.Range(0, 4).Select(Slot));
        Tap("key2");
        Assert.Equal(new[] { "-", "4", "7", "2" }, Enumerable.Range(0, 4).Select(Slot));
        Tap("key9");
        // The fourth, wrong digit clears the row within 1.1 s while the lock stays open and flag
        // 33 stays 0.
        Host.Wait(1.1f);
        Assert.Equal(new[] { "-", "-", "-", "-" }, Enumerable.Range(0, 4).Select(Slot));
        Assert.True(Game.gimmicksDialogmode);
        Assert.Equal(0, Flag(33));
        Tap("lockClose");
        Assert.False(Game.gimmicksDialogmode);
        Assert.Equal(33, Game.nowPlaceNo);

        // With a check button a full row does not check itself: a fifth digit pushes out the oldest.
        Host.Find("place33/bgDiff0").GetComponent<GimmicksDialog>().checkButton = new GameObject("check");
        Tap("touch0", "key4", "key7", "key2", "key9", "key1");
        Assert.Equal(new[] { "7", "2", "9", "1" }, Enumerable.Range(0, 4).Select(Slot));
    }

    // Room 48 asks for the count of solved rooms, and closing sends the player to one of four.
    void EnterRoom48(params int[] flags)
    {
        Start();
        for (int i = 0; i < flags.Length; i += 2)
        {
            placeFlag.Instance.save(flags[i], flags[i + 1]);
        }
        Game.ChangePlace(48);
        Host.Wait(0.6f);
        Assert.True(Game.gimmicksDialogmode);
    }

    [Fact]
    public void TheCyclingDigitWrapsAndTheCountOfSolvedRoomsOpensRoom48()
    {
        // Six rooms are flagged. Ten taps take the digit from 0 round to 0, and six more make 6,
        // the count the lock accepts.
        EnterRoom48(31, 2, 36, 1, 46, 1, 22, 2, 40, 1, 20, 1);
        for (int i = 0; i < 10; i++)
        {
            Tap("key0");
        }
        Assert.Equal("0", Slot(0));
        for (int i = 0; i < 6; i++)
        {
            Tap("key0");
        }
        Tap("lockCheck");
        Host.Wait(1.1f);
        Assert.Equal(2, Flag(48));
        Assert.True(Host.Find("place48/bgDiff0").activeInHierarchy);
    }

    [Fact]
    public void AWrongCountClosesTheLockAndSendsThePlayerAway()
    {
        EnterRoom48();
        // Nothing is flagged, so the count is 0 and one tap making the digit 1 is wrong.
        Tap("key0", "lockCheck");
        Host.Wait(1.1f);
        Assert.False(Game.gimmicksDialogmode);
        Assert.Contains(Game.nowPlaceNo, new[] { 4, 6, 9, 21 });
        Assert.Equal(0, Flag(48));
    }

    [Fact]
    public void ASolvedLockOnlyClosesAndClosingPicksOneOfFourRooms()
    {
        HashSet<int> rooms = new HashSet<int>();
        for (int i = 0; i < 20; i++)
        {
            EnterRoom48(48, 3);
            // With flag 48 at 3, neither the key nor the check changes anything until lockClose.
            Tap("key0", "lockCheck");
            Assert.Equal("0", Slot(0));
            Assert.True(Game.gimmicksDialogmode);
            Tap("lockClose");
            rooms.Add(Game.nowPlaceNo);
        }
        // If each room is equally likely, all twenty landing alike has chance 4 × (1/4)^20, about
        // 3.6 × 10^-12.
        Assert.Subset(new HashSet<int> { 4, 6, 9, 21 }, rooms);
        Assert.True(rooms.Count > 1);
    }

    [Fact]
    public void TheFinalLockWithOneRoomUnsolvedKnocksAndShowsAPopup()
    {
        Start();
        foreach (int[] f in new[] { new[] { 31, 2 }, new[] { 36, 1 }, new[] { 46, 1 }, new[] { 22, 2 }, new[] { 40, 0 }, new[] { 48, 3 }, new[] { 20, 3 }, new[] { 120, 1 } })
        {
            placeFlag.Instance.save(f[0], f[1]);
        }
        Items.ItemGet(10);
        Tap("itemDialogClose");
        Game.ChangePlace(20);
        Select(10);
        Heard();
        // Room 40 is unsolved, so the final lock knocks, shows bgDiff8, sets flag 20 to 4 and
        // still takes item 10.
        Tap("finalLock");
        Assert.Contains("[sound] play door-dondon1", Heard());
        Assert.True(Host.Find("bgDiff8").activeInHierarchy);
        Assert.Equal(4, Flag(20));
        Assert.Equal(-1, Bar()[0]);
        Tap("bgDiff8");
        Assert.False(Host.Find("bgDiff8").activeInHierarchy);

        placeFlag.Instance.save(40, 1);
        // Once room 40 is solved, the final lock clears with no item selected.
        Tap("finalLock");
        Assert.Contains("[animation] play ClearAnimStart", Heard());
    }

    [Fact]
    public void AnObjectThatIsNoRoomLeadsToRoomZero()
    {
        Start();
        Game.ChangePlace(5);
        Game.ChangePlace(new GameObject("elsewhere"));
        Assert.Equal(0, Game.nowPlaceNo);
    }

    [Fact]
    public void TheLayoutFitsATallScreenAndKeepsHeight960OnAWideOne()
    {
        Start();
        Assert.Equal(new Rect(220, 380, 100, 100), gamesceneDisplayController.returnArea);
        Assert.Equal(new Rect(-320, -180, 640, 560), gamesceneDisplayController.placeAllArea);
        Assert.Equal(new Vector2(270, 430), (Vector2)Game.titleReturnObj.transform.position);

        Screen.width = 1080;
        // At 1080 by 1920 the camera half-height becomes 1920 × 640 / 1080 / 2 = 568.89, and the
        // room area grows by the 177.78 extra units: 560 + 177.78 = 737.78.
        Screen.height = 1920;
        Game.GetComponent<gamesceneDisplayController>().CreateDisplayStart();
        Assert.Equal(568.89f, Camera.main.orthographicSize, 0.01f);
        Assert.Equal(-540.0f, gamesceneDisplayController.adArea.x);
        Assert.Equal(-368.89f, gamesceneDisplayController.itemFrameArea.y, 0.01f);
        Assert.Equal(737.78f, gamesceneDisplayController.placeAllArea.height, 0.01f);
    }

    [Fact]
    public void TheGuiScalerLettersATallScreenAndPillarsAWideOne()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        // Scale is the smaller of 1080/640 = 1.6875 and 1920/960 = 2, so x = 16.875 and y = 20 ×
        // 1.6875 + (1920 − 1620)/2 = 183.75.
        Rect tall = new GuiScaler(640, 960).GetRect(10, 20, 30, 40);
        Assert.Equal(16.875f, tall.x, 0.001f);
        Assert.Equal(183.75f, tall.y, 0.001f);
        Assert.Equal(50.625f, tall.width, 0.001f);

        Screen.width = 1536;
        Screen.height = 2048;
        // Height limits the scale to 2048/960 = 2.1333, so y = 42.667 and x = 21.333 + (1536 −
        // 1365.33)/2 = 106.667.
        Rect wide = new GuiScaler(640, 960).GetRect(10, 20, 30, 40);
        Assert.Equal(106.667f, wide.x, 0.001f);
        Assert.Equal(42.667f, wide.y, 0.001f);
        Assert.Equal(85.333f, wide.height, 0.001f);
    }
}
