/*
 * Plays the game end to end as a player would. Start or a Scene build sets up the scene, Tap
 * presses objects by name in order, and Host.Wait and Host.Frames let timers and fades run.
 * Game.ChangePlace, Get and saved flags shorten the way to a room. Results are read from Game's
 * room number and modes, Flag, Bar, PlayerPrefs, the objects GameObject.Find still sees, and the
 * logged sound, animation, ad and link lines that Heard returns.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// What the game does, played as a player would through the example's scene.
public class PlayTests : GameTest
{
    [Fact]
    public void StartFadesIntoRoomZeroAndANewRunResumesTheSavedProgress()
    {
        Scene.BuildGame();
        Host.Wait(0.5f);
        // Half a second in, the opening fade still holds room taps off, while the ambient track
        // already loops at volume 1.00.
        Assert.False(Game.gimmicksTouchOn);
        Assert.Contains("[sound] play horrorair volume 1.00 loop", Heard());
        Host.Wait(1.5f);
        // Closes help, opens room zero with its three taps, goes right into room 3 and picks up
        // item 11 there.
        Tap("helpClose", "touch0", "touch1", "touch2", "arrowRight", "touch0", "touch2", "touch2", "itemDialogClose");

        // A second start resumes room 3 with item 11 and room 3's flag kept, and help, already
        // shown once, stays closed.
        Start(false);

        Assert.Equal(3, Game.nowPlaceNo);
        Assert.Equal(11, Bar()[0]);
        Assert.Equal(1, Flag(3));
        Assert.Null(GameObject.Find("helps"));
        Assert.True(Game.gimmicksTouchOn);
    }

    [Fact]
    public void TapsReachOnlyTheOpenLayerAndArrowsAndHotspotsChangeRooms()
    {
        Start();
        // Room zero's three taps reveal the right arrow, and past it the first hotspot leads to
        // room 3.
        Tap("touch0", "touch1", "touch2", "arrowRight", "touch0");
        Assert.Equal(3, Game.nowPlaceNo);
        Tap("arrowCenter");
        Assert.Equal(1, Game.nowPlaceNo);
        // Room 1's first hotspot leads back to room 3, where two taps on its third hotspot pick up
        // item 11 and open the item dialog.
        Tap("touch0", "touch2", "touch2");

        // The item dialog leaves only the item bar live.
        Tap("touch0", "titleReturn", "frame0");
        // The room tap and the menu button did nothing, while the frame tap still selected item
        // 11.
        Assert.Equal(3, Game.nowPlaceNo);
        Assert.Null(GameObject.Find("menu"));
        Assert.Equal(11, itemController.selectItemno);
        Tap("itemDialogClose", "arrowLeft");
        Assert.Equal(2, Game.nowPlaceNo);

        // A lock takes every tap.
        Tap("touch0", "touch0", "arrowLeft", "frame0", "key5");
        // Room 2's first hotspot led to room 33 and the second opened its lock, so the arrow and
        // frame taps were swallowed and only key5 counted, landing in the last of the four slots.
        Assert.Equal(33, Game.nowPlaceNo);
        Assert.Equal(-1, itemController.selectItemno);
        Assert.Equal("5", GameObject.Find("slot3").GetComponent<SpriteRenderer>().sprite.name);
        Tap("lockClose", "arrowLeft");
        Assert.Equal(32, Game.nowPlaceNo);
    }

    [Fact]
    public void RoomZeroOpensAfterThreeTapsAndHelpShowsOnceThenOnTheButton()
    {
        Start(false);
        Assert.NotNull(GameObject.Find("helps"));
        // With help open, a room tap does not count toward room zero's flag.
        Tap("touch0");
        Assert.Equal(0, Flag(0));
        // The right arrow is not there yet, so that tap does nothing, and two hotspots still leave
        // the player in room zero.
        Tap("helpClose", "arrowRight", "touch0", "touch1");
        Assert.Equal(0, Game.nowPlaceNo);
        Assert.Null(GameObject.Find("arrowRight"));
        // The third hotspot reveals the right arrow; room zero never shows a left arrow.
        Tap("touch2");
        Assert.Null(GameObject.Find("arrowLeft"));
        Assert.NotNull(GameObject.Find("arrowRight"));
        Tap("arrowRight", "arrowLeft");
        Assert.Equal(0, Game.nowPlaceNo);
        Assert.NotNull(GameObject.Find("arrowRight"));
        Assert.Null(GameObject.Find("helps"));
        Assert.True(Game.gimmicksTouchOn);

        // The help button reopens help on demand and holds room taps off until it is closed.
        Tap("helpButton");
        Assert.NotNull(GameObject.Find("helps"));
        Assert.False(Game.gimmicksTouchOn);
        Tap("helpClose");
        Assert.True(Game.gimmicksTouchOn);
    }

    [Fact]
    public void PickupsFillTheBarTapsSelectAndShowAndUsingPacksIt()
    {
        Start();
        Game.ChangePlace(34);
        // Two taps in room 34 pick up item 1 and show it in the item dialog.
        Tap("touch0", "touch0");
        Assert.True(Game.itemdialogmode);
        Assert.Equal("item1", GameObject.Find("itemDialogImage").GetComponent<SpriteRenderer>().sprite.name);
        // The dialog shows the item just picked up, so a second tap on its frame closes it.
        Tap("frame0", "frame0");
        Assert.False(Game.itemdialogmode);
        Get(35, 3);
        Assert.Equal(new[] { 1, 3, -1, -1, -1, -1 }, Bar());

        // A first tap on a frame only selects its item; a second opens the dialog on it and a
        // third closes it.
        Tap("frame1");
        Assert.False(Game.itemdialogmode);
        Tap("frame1");
        Assert.True(Game.itemdialogmode);
        Assert.Equal("item3", GameObject.Find("itemDialogImage").GetComponent<SpriteRenderer>().sprite.name);
        Tap("frame1");
        Assert.False(Game.itemdialogmode);

        Game.ChangePlace(40);
        // With item 1 selected, the second tap in room 40 uses it up: the bar packs left and the
        // selection returns to -1.
        Tap("touch0");
        Select(1);
        Tap("touch0");
        Assert.Equal(new[] { 3, -1, -1, -1, -1, -1 }, Bar());
        Assert.Equal(-1, itemController.selectItemno);
    }

    [Fact]
    public void RoomNineShowsAMemoRefusesTheWrongItemAndOpensWithTheRightOne()
    {
        Start();
        Game.ChangePlace(32);
        Tap("touch0", "touch0", "touch0", "itemDialogClose");
        Get(3, 11, "touch2");
        Game.ChangePlace(9);
        // Room 9's second hotspot records memo 2 in PlayerPrefs and shows the room's first
        // overlay.
        Tap("touch1");
        Assert.Equal("true", PlayerPrefs.GetString("memobool2", "false"));
        Assert.True(Host.Find("place9/bgDiff0").activeInHierarchy);
        Select(11);
        // The result is thrown away so the next Heard holds only what the following tap plays.
        Heard();
        // Item 11 is refused with donotopen1; item 0 plays key-in1 and sets the flag to 2, after
        // which the same hotspot leads to room 25.
        Tap("touch1");
        Assert.Contains("[sound] play donotopen1", Heard());
        Select(0);
        Tap("touch1");
        Assert.Contains("[sound] play key-in1", Heard());
        Assert.Equal(2, Flag(9));
        Tap("touch1");
        Assert.Equal(25, Game.nowPlaceNo);
    }

    [Fact]
    public void RoomThirtyOneFadesTheBoxOpenWithItemFive()
    {
        Start();
        Get(38, 5);
        Game.ChangePlace(31);
        Assert.Equal("true", PlayerPrefs.GetString("memobool1", "false"));
        Tap("touch1");
        Select(5);
        Tap("touch0");
        Assert.Equal(2, Flag(31));
        GameObject box = Host.Find("place31/bgDiff4");
        // The box fades in over about a second: partway at 0.5 s, fully opaque at 1.1 s, with the
        // first overlay then hidden.
        Host.Wait(0.5f);
        float half = box.GetComponent<SpriteRenderer>().color.a;
        Assert.InRange(half, 0.3f, 0.7f);
        Host.Wait(0.6f);
        Assert.Equal(1.0f, box.GetComponent<SpriteRenderer>().color.a);
        Assert.False(Host.Find("place31/bgDiff0").activeSelf);
    }

    [Fact]
    public void RoomThirtyThreesCodeOpensTheLockerToRoomThirtyFour()
    {
        Start();
        Game.ChangePlace(33);
        Tap("touch0");
        // Entering the answer solves the lock, which closes by itself within 1.1 s; the hotspot
        // then opens the locker into room 34.
        foreach (int digit in Scene.Room33Answer)
        {
            Tap("key" + digit);
        }
        Host.Wait(1.1f);
        Assert.False(Game.gimmicksDialogmode);
        Assert.Equal(1, Flag(33));
        Assert.Contains("[sound] play key-in1", Heard());
        Tap("touch0");
        Assert.Contains("[sound] play locker-open2", Heard());
        Assert.Equal(34, Game.nowPlaceNo);
    }

    [Fact]
    public void RoomTwentyNinesDoorOrderLeadsToRoomFortyEightWhoseLockRevealsItemTwelve()
    {
        Start();
        Game.ChangePlace(29);
        // This door order reaches room 47, which hands over to room 48 within 0.6 s; another 0.6 s
        // opens its lock.
        Tap("touch2", "arrowCenter", "touch0", "arrowCenter", "touch1");
        Assert.Equal(47, Game.nowPlaceNo);
        Host.Wait(0.6f);
        Assert.Equal(48, Game.nowPlaceNo);
        Assert.Contains("[sound] play fireworks2", Heard());
        Host.Wait(0.6f);
        Assert.True(Game.gimmicksDialogmode);
        // Nothing is solved yet, so the count is 0, the first digit.
        Tap("lockCheck");
        Host.Wait(1.1f);
        // A right count sets both room 48's and room 29's flags to 2; the next tap yields item 12
        // and raises room 48's flag to 3.
        Assert.Equal(2, Flag(48));
        Assert.Equal(2, Flag(29));
        Tap("touch0");
        Assert.Equal(12, Bar()[0]);
        Assert.Equal(3, Flag(48));
        // Coming back opens the lock in close-only mode; closing it is a refusal, not a solve.
        Tap("itemDialogClose", "arrowLeft", "arrowRight");
        Host.Wait(0.6f);
        Tap("lockClose");
        Assert.Equal(3, Flag(48));
        // No second item appears, and the player lands in one of the four rooms room 48 sends to.
        Assert.Equal(-1, Bar()[1]);
        Assert.Contains(Game.nowPlaceNo, new[] { 4, 6, 9, 21 });
    }

    [Fact]
    public void TheFinalLockClearsTheGameAndLoadsTheTitle()
    {
        Start();
        // These saves mark the other rooms solved without playing them.
        foreach (int[] solved in new[] { new[] { 31, 2 }, new[] { 36, 1 }, new[] { 46, 1 }, new[] { 22, 2 }, new[] { 40, 1 }, new[] { 48, 3 } })
        {
            placeFlag.Instance.save(solved[0], solved[1]);
        }
        Get(3, 11, "touch2");
        Get(45, 8);
        Game.ChangePlace(20);
        Tap("touch5");
        Select(11);
        Tap("touch0", "touch0", "itemDialogClose");
        Select(8);
        // touch5, item 11 on touch0, then item 8 on touch1 to touch4 set flag 120 to 1.
        Tap("touch1", "touch2", "touch3", "touch4");
        Assert.Equal(1, Flag(120));
        Select(10);
        // Item 10 on the final lock starts the clear animation, sets firstboot to 1 and leaves no
        // saved room, so GetInt gives its default -1; four seconds later the title is requested.
        Tap("finalLock");
        Assert.Contains("[animation] play ClearAnimStart", Heard());
        Assert.Equal(1, PlayerPrefs.GetInt("firstboot", 0));
        Assert.Equal(-1, PlayerPrefs.GetInt("nowPlaceNo", -1));
        Host.Wait(4.0f);
        Assert.Equal("title", Application.levelRequested);
    }

    [Fact]
    public void TheMenuListsTheMemosFoundShowsOneAndConfirmsTheWayBackToTheTitle()
    {
        Start();
        Game.ChangePlace(9);
        // Opening the menu logs an ad icon and holds room taps off.
        Tap("touch1", "titleReturn");
        Assert.NotNull(GameObject.Find("menu"));
        Assert.Contains("[ad] icon", Heard());
        Assert.False(Game.gimmicksTouchOn);
        // The memo list offers only memos found, here memo 2 from room 9, and a tapped memo opens
        // its page.
        Tap("menuMemos");
        Assert.NotNull(GameObject.Find("memo2"));
        Assert.Null(GameObject.Find("memo1"));
        Tap("memo2");
        Assert.Equal("memoPage2", GameObject.Find("memoView").GetComponent<SpriteRenderer>().sprite.name);
        Tap("memoViewClose", "memoListClose");
        Assert.True(Game.gimmicksTouchOn);
        // Leaving for the title asks first: no keeps play going with no scene requested, yes
        // requests the title.
        Tap("titleReturn", "menuTitle", "no");
        Assert.True(Game.gimmicksTouchOn);
        Assert.Null(Application.levelRequested);
        Tap("titleReturn", "menuTitle", "yes");
        Assert.Equal("title", Application.levelRequested);
    }

    [Fact]
    public void SoundsPlayAtTheSoundVolumeLevelsAndLoopsAndFadesStop()
    {
        Start();
        SoundController.Instance.volume.SE = 0.5f;
        Heard();
        Game.ChangePlace(6);
        // At sound-effect level 0.5, room 6's knock loops at 0.15 and room 3's loop and tap sound
        // play at 0.50.
        Assert.Contains("[sound] play door-dondon1 volume 0.15 loop", Heard());
        Tap("touch0");
        Assert.Contains("[sound] stop door-dondon1", Heard());
        Assert.Equal(15, Game.nowPlaceNo);
        Game.ChangePlace(3);
        Assert.Contains("[sound] play dash-school1 volume 0.50 loop", Heard());
        Tap("touch2", "touch2");
        Assert.Contains("[sound] play haken volume 0.50", Heard());
        // Room 3's loop fades rather than cuts, ending at volume 0.00 within 3.5 s.
        Host.Wait(3.5f);
        Assert.Contains("[sound] stop dash-school1 volume 0.00", Heard());
    }

    [Fact]
    public void TheTextPanelShowsTheLanguagesArtAndStopsRoomTouchesUntilClosed()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        // Japanese is set only around Start, yet the panel later uses the _ja art, so the language
        // is fixed when the game starts.
        CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
        try
        {
            Start();
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
        TextDialog.TextStart(0);
        GameObject text = GameObject.Find("textImage");
        Assert.Equal("text0_ja", text.GetComponent<Image>().sprite.name);
        Assert.Equal(480.0f, text.GetComponent<RectTransform>().sizeDelta.x);
        Assert.False(Game.gimmicksTouchOn);
        TextDialog.ME.GetComponent<TextDialog>().CloseDialog();
        // Closing shrinks the panel from 480 to 0 wide and gives room taps back.
        Assert.Equal(0.0f, text.GetComponent<RectTransform>().sizeDelta.x);
        Assert.True(Game.gimmicksTouchOn);
    }

    [Fact]
    public void TheInfoScreenShowsTheAppListAndItsLinksAndReturnsToTheTitle()
    {
        Scene.BuildInfo();
        Host.Frames(2);
        WebViewObject web = GameObject.Find("WebViewObject").GetComponent<WebViewObject>();
        Assert.Equal("http://apps.example/app/applist.html", web.url);
        Assert.Equal(new[] { 0, 100, 0, 100 }, web.margins);
        Assert.True(web.visible);
        // A link the page's script calls goes through Application.OpenURL, which logs it as [url]
        // open.
        web.CallFromJS("http://apps.example/app/one.html");
        Assert.Contains("[url] open http://apps.example/app/one.html", Heard());
        Tap("infoReturn");
        Assert.Equal("title", Application.levelRequested);
    }
}
