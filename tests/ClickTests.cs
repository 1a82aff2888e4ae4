/*
 * Checks scene clicks and the event machine's click behaviours. Each test adds its items and
 * behaviours before the first Engine.Frame, whose ArborFSM.Start enters state 1. Clicks then
 * arrive through Engine.Click, which casts from the screen point along +z, or through SendTrigger
 * called directly on a machine.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static GameScene;

public class ClickTests : SceneTest
{
    [Fact]
    public void SceneClickSendsKeyToBothMachinesAndDropsSelection()
    {
        AddClickItem("Desk", "DESK", 2, 1);
        GameObject objWall = new GameObject("Wall");       // in front of the desk, on the Default layer
        // Both colliders lie on the ray of Click(2, 1), and the wall at z 5 is nearer than the
        // desk at z 10. The desk can be the one picked only if the click's layer mask leaves out
        // Default.
        objWall.transform.localPosition = new Vector3(2, 1, 5);
        objWall.AddComponent<Collider>();
        GameObject objRoomHeard = Listen(G._fsmRoom, "DESK")[0], objEventHeard = Listen(G._fsmEvent, "DESK")[0];
        InventoryItem item = AddInventoryItem("Key", "KEY");
        Engine.Frame();

        ItemMgr.r.Onclick_InventoryItem(item);
        G.AddGameMessage("Note");
        // Click(50, 50) lands at least 48 units off both colliders, far past their 0.5 half-width,
        // so nothing is hit. The selection and the message must still be dropped, and DESK is not
        // sent.
        Engine.Click(50, 50);
        Assert.Null(Message);
        Assert.Null(ItemMgr.r._selectingItem);
        Assert.False(objEventHeard.activeSelf);

        ItemMgr.r.Onclick_InventoryItem(item);
        Engine.Click(2, 1);
        Assert.True(objRoomHeard.activeSelf && objEventHeard.activeSelf);
        Assert.Equal("Desk", G._objCurSelecting.name);
        Assert.Null(ItemMgr.r._selectingItem);
    }

    [Fact]
    public void ClickItemChecksRoomAndFlagBeforeApplyingLists()
    {
        ClickItem desk = AddClickItem("Desk", "DESK", 2, 1);
        GameObject objFlg = new GameObject("Flag"), objOn = Hidden("On"), objOff = new GameObject("Off");
        OnClickItem sb = AddBehaviour<OnClickItem>(G._fsmEvent, ("_clickItem", desk), ("_txtOnClick", "Opened"), ("_lnkNext", Link(2)),
            ("_lstActive", new List<GameObject> { objOn }), ("_lstDisActive", new List<GameObject> { objOff }),
            ("_objFlgItem", objFlg), ("_txtFlgFailure", "Stuck"));
        sb._lstClickableRooms.Add(ROOM1);
        G._fsmEvent.AddState(sb);
        GameObject objNext = Marker(G._fsmEvent);
        Engine.Frame();

        // ROOM2 is not among the clickable rooms, so the trigger must do nothing.
        G._keyCurRoom = ROOM2;
        G._fsmEvent.SendTrigger("DESK");
        Assert.Null(Message);
        G._keyCurRoom = ROOM1;
        // In ROOM1 with the flag object active, the failure text shows and the lists stay
        // unapplied.
        G._fsmEvent.SendTrigger("DESK");
        Assert.Equal("Stuck", Message);
        G.ClearGameMessage();
        // With an empty failure text nothing shows, and the lists still wait on the flag.
        Engine.Set(sb, "_txtFlgFailure", "");
        G._fsmEvent.SendTrigger("DESK");
        Assert.Null(Message);
        Assert.Equal((false, true), (objOn.activeSelf, objOff.activeSelf));

        // With the flag hidden, the lists are applied and _lnkNext leads on to the marked state.
        objFlg.SetActive(false);
        G._fsmEvent.SendTrigger("DESK");
        Assert.Equal("Opened", Message);
        Assert.Equal((true, false, true), (objOn.activeSelf, objOff.activeSelf, objNext.activeSelf));
    }

    [Fact]
    public void KeyDoorOpensOnlyWithTheKey()
    {
        ClickItem closed = AddClickItem("Closed", "DOOR", 2, 1);
        GameObject objOpen = new GameObject("Open"), objKey = Hidden("Key");
        G._fsmEvent.AddState(AddBehaviour<OnClickCheckDoor>(G._fsmEvent, ("_objKey", objKey), ("_objCloseDoor", closed.gameObject),
            ("_objOpenDoor", objOpen), ("_txtSuccessComment", "Opened"), ("_txtFailuerComment", "Locked"), ("_lnkNext", Link(2))));
        GameObject objNext = Marker(G._fsmEvent);
        Engine.Frame();

        // The open door is still active, so the click must do nothing.
        Engine.Click(2, 1);
        Assert.Null(Message);
        objOpen.SetActive(false);
        Engine.Click(2, 1);
        Assert.Equal("Locked", Message);
        objKey.SetActive(true);
        Engine.Click(2, 1);
        Assert.Equal("Opened", Message);
        Assert.Equal((false, true, true), (closed.gameObject.activeSelf, objOpen.activeSelf, objNext.activeSelf));
    }

    [Fact]
    public void ActivateGameObjectsSkipsNullsAndDeactivatesLast()
    {
        GameObject objOn = Hidden("On"), objOff = new GameObject("Off"), objBoth = Hidden("Both");
        G._fsmEvent.AddState(AddBehaviour<ActivateGameObjects>(G._fsmEvent, ("ActiveList", new List<GameObject> { null, objOn, objBoth }),
            ("DisactiveList", new List<GameObject> { objOff, null, objBoth })));
        // objBoth is in both lists and ends inactive, so deactivation runs after activation. The
        // null entries must pass without throwing.
        Engine.Frame();
        Assert.Equal((true, false, false), (objOn.activeSelf, objOff.activeSelf, objBoth.activeSelf));
    }

    [Fact]
    public void SendTriggerToClickItemWaitsWhileAMessageShows()
    {
        SendTriggerToClickItem sender = AddClickItem("Bell", "BELL", 2, 1).gameObject.AddComponent<SendTriggerToClickItem>();
        GameObject objHeard = Listen(G._fsmEvent, "BELL")[0];
        Engine.Frame();

        // The trigger is held back while a game message shows.
        G.AddGameMessage("Busy");
        sender.SendTrigger();
        Assert.False(objHeard.activeSelf);
        G.ClearGameMessage();
        sender.SendTrigger();
        Assert.True(objHeard.activeSelf);
    }
}
