/*
 * Checks inventory selection, the item window and its use button through button presses. It then
 * runs Program.Run on sample input from start to end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static GameScene;

public class ItemTests : SceneTest
{
    [Fact]
    public void FirstPressSelectsSecondOpensWindowAndCloseDropsIt()
    {
        InventoryItem item = AddInventoryItem("Key", "KEY");
        item.gameObject.SetActive(true);
        ItemMgr mgr = ItemMgr.r;
        Engine.Frame();

        // The first press only selects the item and parents the selecting mark to it; the second
        // press opens the window.
        Press("Key");
        Assert.Same(item, mgr._selectingItem);
        Assert.Same(item.transform, mgr._objSelectingRect.transform.parent);
        Assert.Equal((true, false), (mgr._objSelectingRect.activeSelf, mgr._pnlItemWindow.activeSelf));
        Press("Key");
        Assert.True(mgr._pnlItemWindow.activeSelf);
        Assert.Equal("Key", mgr._tbxItemName.text);
        Assert.Same(item._sprItemImage, mgr._imgItemImageL.sprite);
        Press("Close");
        Assert.Equal((false, false), (mgr._objSelectingRect.activeSelf, mgr._pnlItemWindow.activeSelf));
        Assert.Null(mgr._selectingItem);

        item._bSelectable = false;
        mgr.AddItemWindowMessage("Note");
        // An item with _bSelectable off is not selected, and ItemMessage is expected to be empty
        // afterwards.
        Press("Key");
        Assert.Null(mgr._selectingItem);
        Assert.Null(ItemMessage);
    }

    [Fact]
    public void UseButtonChecksRoomAndFlagThenUsesTheItemUp()
    {
        InventoryItem item = AddInventoryItem("Key", "KEY");
        item.gameObject.SetActive(true);
        GameObject objFlg = Hidden("Flag"), objOn = Hidden("On"), objOff = new GameObject("Off");
        OnClickInventoryItem sb = AddBehaviour<OnClickInventoryItem>(G._fsmEvent, ("_inventoryItem", item), ("_txtCanUse", "Used"),
            ("_txtCannotUse", "Not yet"), ("_txtUndesignedPoint", "Not here"), ("_lnkSuccess", Link(2)),
            ("_lstActive", new List<GameObject> { objOn }), ("_lstDisActive", new List<GameObject> { objOff }),
            ("_objFlgItem", objFlg), ("_bSuccessOnFlgIsActive", true));
        sb._bComsumableItem = true;
        sb._lstClickableRooms.Add(ROOM2);
        G._fsmEvent.AddState(sb);
        GameObject objNext = Marker(G._fsmEvent);
        Engine.Frame();
        // Two presses select the item and open the window that holds Use.
        Press("Key");
        Press("Key");

        G._keyCurRoom = ROOM1;
        Press("Use");                       // _KEY is sent while _keyUseTrigger is empty
        Assert.Equal("Not here", ItemMessage);
        item._keyUseTrigger = "OPEN";
        G._keyCurRoom = ROOM2;
        Press("Use");
        // The room is now clickable, but the flag is hidden while _bSuccessOnFlgIsActive is set,
        // so the item cannot be used yet.
        Assert.Equal("Not yet", ItemMessage);

        objFlg.SetActive(true);
        Press("Message");
        item.gameObject.SetActive(false);   // a used-up item sends nothing
        Press("Use");
        Assert.Null(ItemMessage);
        item.gameObject.SetActive(true);
        Press("Use");
        Assert.Equal("Used", ItemMessage);
        // Success applies both lists, hides the consumable item and moves on through _lnkSuccess.
        Assert.Equal((true, false, false, true), (objOn.activeSelf, objOff.activeSelf, item.gameObject.activeSelf, objNext.activeSelf));
    }
}

public class ExampleTests : IDisposable
{
    /// <summary>
    /// Program.Run builds its own scene, so each test unloads every object it leaves.
    /// </summary>
    public void Dispose() => Engine.Unload();

    [Fact]
    public void SampleInputFindsTheKeyMovesAndUsesItUp()
    {
        StringWriter output = new StringWriter();
        Program.Run(new StringReader("click 2 1\npress R\npress Key\npress Key\npress Use\npress Key\n"), output);
        // In this input the desk click finds the key, and R moves to ROOM2 without a game message.
        // Two Key presses open the window, and Use shows the item text and hides the used key. The
        // final press Key then finds no active button and is skipped.
        Assert.Equal(new[] { "room ROOM1", "room ROOM1 | game: You find a key in the desk.", "room ROOM2", "room ROOM2", "room ROOM2",
            "room ROOM2 | item: The key opens the box and stays in its lock.", "skipped: press Key" },
            output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
