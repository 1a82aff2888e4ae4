/*
 * Checks room navigation: startup registration of camera spots, the buttons each room shows and
 * where they lead, the game message across moves, and two door checks. Rooms and checks are added
 * as states in order, so Link(n) names the nth state added.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameScene;

public class RoomTests : SceneTest
{
    /// <summary>
    /// Visibility of the left, right and three option buttons, in that order.
    /// </summary>
    bool[] Shown() => new[] { G._btnL, G._btnR, G._btnOpt1, G._btnOpt2, G._btnOpt3 }.Select(b => b.gameObject.activeSelf).ToArray();

    [Fact]
    public void StartRegistersSpotsAndGameInitPutsCameraOnStart()
    {
        new GameObject("Light").transform.SetParent(G._trnCamSpotsTop);
        Transform start = new GameObject("Start").transform;
        // A stale room key and a shown message set up front let the asserts prove that init clears
        // both.
        G._keyCurRoom = ROOM2;
        G._pnlGameMessage.SetActive(true);
        G._fsmRoom.AddState(AddBehaviour<SB_GameInit>(G._fsmRoom, ("_trnCamStartPosition", start)));
        Engine.Frame();

        // Only the two room spots are keyed, and the bare Light child added above is not among
        // them.
        Assert.Equal(new[] { ROOM1, ROOM2 }, G._dicCamTrans.Keys);
        Assert.Equal(ROOM2, G._dicCamTrans[ROOM2].GetComponent<RoomInfo>()._KEY);
        Assert.Null(Message);
        Assert.Same(start, Camera.main.transform.parent);
        Assert.Equal("", G._keyCurRoom);
    }

    [Fact]
    public void RoomShowsItsLinkedButtonsAndPressMovesToTheLinkedRoom()
    {
        AddRoom(ROOM1, ("_lnkR", Link(2)), ("_lnkOPT2", Link(2)), ("_lblOpt2", "Stairs"));
        AddRoom(ROOM2, ("_lnkL", Link(1)));
        Engine.Frame();
        Assert.Same(G._dicCamTrans[ROOM1], Camera.main.transform.parent);
        // Room 1 links only right and option 2, so only those two buttons show.
        Assert.Equal(new[] { false, true, false, true, false }, Shown());
        Assert.Equal("Stairs", G._btnOpt2.GetComponentInChildren<Text>().text);

        G._btnR.onClick.Invoke();
        Assert.Equal(ROOM2, G._keyCurRoom);
        Assert.Same(G._dicCamTrans[ROOM2], Camera.main.transform.parent);
        Assert.Equal(new[] { true, false, false, false, false }, Shown());

        // The first room's option listener is gone, so it moves nowhere (a move clears the message).
        G.AddGameMessage("Note");
        G._btnOpt2.onClick.Invoke();
        Assert.Equal("Note", Message);
    }

    [Fact]
    public void GameMessageShowsClearsAndIsHeldAcrossOneMove()
    {
        AddRoom(ROOM1, ("_lnkR", Link(2)));
        AddRoom(ROOM2, ("_lnkL", Link(1)));
        G._fsmEvent.AddState(AddBehaviour<AddGameMessage>(G._fsmEvent, ("_txtGameMessage", "Welcome")));
        Engine.Frame();
        Assert.Equal("Welcome", Message);
        G.ClearGameMessage();
        Assert.Null(Message);

        G.AddGameMessage("Held");
        // The hold flag keeps the message through one move only, and the move back clears it.
        G._bHoldGameMessOnTransit = true;
        G._btnR.onClick.Invoke();
        Assert.Equal("Held", Message);
        G._btnL.onClick.Invoke();
        Assert.Null(Message);
    }

    [Fact]
    public void LockedDoorSendsBackWithItsMessage()
    {
        GameObject objClosed = new GameObject("Closed");
        AddRoom(ROOM1, ("_lnkR", Link(2)));
        // The lock check sits between the rooms as state 2, so a right press from room 1 passes
        // through it.
        G._fsmRoom.AddState(AddBehaviour<SB_CheckLockedDoor>(G._fsmRoom, ("_objCloseDoor", objClosed),
            ("_lnkBack", Link(1)), ("_lnkNext", Link(3)), ("_txtDoorBlocked", "Locked")));
        AddRoom(ROOM2);
        Engine.Frame();

        G._btnR.onClick.Invoke();
        // A shown closed-door object sends the move back to room 1 with its message and leaves the
        // hold flag off.
        Assert.Equal((ROOM1, "Locked"), (G._keyCurRoom, Message));
        Assert.False(G._bHoldGameMessOnTransit);
        objClosed.SetActive(false);
        G._btnR.onClick.Invoke();
        // Once the door object is hidden, the move reaches room 2 and the message is cleared.
        Assert.Equal((ROOM2, null), (G._keyCurRoom, Message));
    }

    /// <summary>
    /// An open door passes to room 2 with no message. A closed one sends back to room 1, with the
    /// success text if the key object is shown and the no-key text otherwise.
    /// </summary>
    [Theory]
    [InlineData(true, false, ROOM2, null)]
    [InlineData(false, false, ROOM1, "No key")]
    [InlineData(false, true, ROOM1, "Unlocked")]
    public void DoorCheckPassesAnOpenDoorElseSendsBack(bool open, bool key, string room, string message)
    {
        GameObject objOpen = new GameObject("Open"), objKey = new GameObject("Key");
        objOpen.SetActive(open);
        objKey.SetActive(key);
        AddRoom(ROOM1, ("_lnkR", Link(2)));
        G._fsmRoom.AddState(AddBehaviour<RoomDoorCheck>(G._fsmRoom, ("_objOpenDoor", objOpen), ("_objCheckKey", objKey),
            ("_lnkBack", Link(1)), ("_lnkNext", Link(3)), ("_txtNoKey", "No key"), ("_txtSuccess", "Unlocked")));
        AddRoom(ROOM2);
        Engine.Frame();

        G._btnR.onClick.Invoke();
        Assert.Equal((room, message), (G._keyCurRoom, Message));
    }
}
