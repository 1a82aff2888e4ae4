using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Xunit;
using static GameScene;

public class KeypadTests : SceneTest
{
    [Fact]
    public void NumPadKeepsTheLastDigitsAndChecksTheAnswer()
    {
        ClickItem pad = null;
        // Ids -2 to 9 cover every key: -1 clears the entry and -2 submits it, as the taps below
        // show. Only the last pad created is handed to the behaviour.
        for (int id = -2; id <= 9; id++)
        {
            pad = AddClickItem("Pad" + id, "PAD", id, 3);
            pad._ID = id;
        }
        void Tap(params int[] ids) => Array.ForEach(ids, id => Engine.Click(id, 3));
        GameObject pnl = Hidden("TenKeyPanel"), objFlg = Hidden("Solved");
        TextMeshPro tmp = new GameObject("Number").AddComponent<TextMeshPro>();
        // The keypad state is added first, so Link(1) leads back to it, and the marker added next
        // is the state that Link(2) enters on a right answer.
        G._fsmEvent.AddState(AddBehaviour<SB_TenKeyMode>(G._fsmEvent, ("_pnlTenKey", pnl)),
            AddBehaviour<OnClickNumPadKey>(G._fsmEvent, ("_clickItem", pad), ("_nrCorrect", 123), ("_txtNumberTextMesh", tmp),
                ("_objFlgItem", objFlg), ("_lnkCorrect", Link(2)), ("_lnklOnWrong", Link(1)),
                ("_txtCorrectMessage", "Right"), ("_txtWrongMessage", "Wrong")));
        GameObject objNext = Marker(G._fsmEvent);
        Engine.Frame();
        Assert.True(pnl.activeSelf);

        // While the solved flag is shown, key presses are ignored and the display stays empty.
        objFlg.SetActive(true);
        Tap(1);
        Assert.Equal("", tmp.text);
        objFlg.SetActive(false);
        Tap(1, 2, 3, 4);
        // Four digits leave only the last three, padded with a zero to four places.
        Assert.Equal("0234", tmp.text);
        Tap(-1);
        Assert.Equal("0000", tmp.text);

        // Hiding the panel first lets the assert below show that a wrong answer re-enters the
        // keypad state, which shows it again.
        pnl.SetActive(false);
        Tap(9, -2);
        Assert.Equal("Wrong", Message);
        Assert.True(pnl.activeSelf);        // _lnklOnWrong entered the keypad state again
        Tap(-1, 1, 2, 3, -2);
        Assert.Equal("Right", Message);
        Assert.Equal((true, true), (objFlg.activeSelf, objNext.activeSelf));
    }

    [Fact]
    public void TenKeyChecksTheAnswerAndTellsBothMachines()
    {
        GameObject objFlg = Hidden("Solved");
        TenKey tenKey = new GameObject("TenKey").AddComponent<TenKey>();
        tenKey._nrCorrect = 42;
        tenKey._txtNumberText = new GameObject("Number").AddComponent<Text>();
        tenKey._objFlgItem = objFlg;
        tenKey._keyTriggerOnCorrect = "OK";
        tenKey._keyTriggerOnWrong = "NG";
        tenKey._txtCorrectMessage = "Right";
        tenKey._txtWrongMessage = "Wrong";
        for (int id = -2; id <= 9; id++)
        {
            GameObject obj = new GameObject("Btn" + id);
            obj.AddComponent<BtnItem>()._ID = id;
            obj.AddComponent<Button>().onClick.AddListener(() => tenKey.OnClick_TenKey(obj));
        }
        void Push(params int[] ids) => Array.ForEach(ids, id => Press("Btn" + id));
        GameObject[] room = Listen(G._fsmRoom, "OK", "NG"), evt = Listen(G._fsmEvent, "OK", "NG");
        Engine.Frame();

        objFlg.SetActive(true);
        Push(4);
        Assert.Equal("", tenKey._txtNumberText.text);
        objFlg.SetActive(false);
        Push(1, 4, 2);
        // Here only the last two digits are kept, so 1, 4, 2 reads as 42.
        Assert.Equal("0042", tenKey._txtNumberText.text);
        Push(-1);
        Assert.Equal("0000", tenKey._txtNumberText.text);

        Push(5, -2);
        Assert.Equal("Wrong", Message);
        // A wrong answer fires NG on both the room and event machines, and never OK.
        Assert.Equal(new[] { false, true, false, true }, room.Concat(evt).Select(o => o.activeSelf));
        // The 4 and 2 push out the leftover 5, so no clear is needed. The NG markers stay shown,
        // which is why all four read true.
        Push(4, 2, -2);
        Assert.Equal("Right", Message);
        Assert.Equal(new[] { true, true, true, true }, room.Concat(evt).Select(o => o.activeSelf));
        Assert.True(objFlg.activeSelf);
    }

    [Theory]
    [InlineData(11, 3, 2, "Open")]      // the white dial passes 9 and wraps to 1
    [InlineData(1, 2, 3, "Wrong")]      // green and red swapped
    public void ClosetSwitchComparesEachColourWithItsDial(int w, int g, int r, string message)
    {
        ClickItem dial = null;
        for (int id = 0; id < 3; id++)
        {
            dial = AddClickItem("Dial" + id, "DIAL", id, 5);
            dial._ID = id;
        }
        ClickItem sw = AddClickItem("Switch", "SWITCH", 5, 5);
        // Each colour has ten boards with board 0 shown at the start, and the index of the shown
        // board is that dial's value.
        GameObject[][] boards = Enumerable.Range(0, 3).Select(c => Enumerable.Range(0, 10).Select(n =>
        {
            GameObject obj = new GameObject("Board" + n);
            obj.SetActive(n == 0);
            return obj;
        }).ToArray()).ToArray();
        OnClickClosetNumButton dials = AddBehaviour<OnClickClosetNumButton>(G._fsmEvent, ("_clickItem", dial),
            ("_aryBoradsW", boards[0]), ("_aryBoradsG", boards[1]), ("_aryBoradsR", boards[2]));
        // The switch reads the dial behaviour directly and wants white 1, green 3, red 2. Link(2)
        // and Link(3) lead to the two markers made below.
        G._fsmEvent.AddState(dials, AddBehaviour<OnClickClosetSwitch>(G._fsmEvent, ("_clickItem", sw), ("_sbNumButton", dials),
            ("_CORRECT_W", 1), ("_CORRECT_G", 3), ("_CORRECT_R", 2), ("_txtCorrect", "Open"), ("_txtWrong", "Wrong"),
            ("_lnkCorrect", Link(2)), ("_lnkWrong", Link(3))));
        GameObject objOpen = Marker(G._fsmEvent), objWrong = Marker(G._fsmEvent);
        Engine.Frame();

        int[] presses = { w, g, r };
        for (int id = 0; id < 3; id++)
            for (int i = 0; i < presses[id]; i++)
                Engine.Click(id, 5);
        // Eleven presses take white from 0 round to 1, hence w % 10. The other counts stay below
        // ten.
        Assert.Equal(new[] { w % 10, g, r }, boards.Select(b => Array.FindIndex(b, o => o.activeSelf)));
        Assert.All(boards, b => Assert.Single(b, o => o.activeSelf));
        Engine.Click(5, 5);
        Assert.Equal(message, Message);
        Assert.Equal((message == "Open", message == "Wrong"), (objOpen.activeSelf, objWrong.activeSelf));
    }
}
