using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Arbor;

/// <summary>
/// Plays the engine's part: builds a small scene from the game's classes, then runs one frame for
/// each line of input ("click X Y" or "press NAME") and prints what the player sees.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Run(Console.In, Console.Out);
    }

    public static void Run(TextReader input, TextWriter output)
    {
        GameScene.Build();
        GMgr gmgr = GMgr.r;

        // Two rooms, joined by R and L.
        GameScene.AddRoom(GameScene.ROOM1, ("_lnkR", new StateLink { stateID = 2 }));
        GameScene.AddRoom(GameScene.ROOM2, ("_lnkL", new StateLink { stateID = 1 }));

        // A desk in the first room holds a key, which opens a box in the second room.
        ClickItem desk = GameScene.AddClickItem("Desk", "DESK", 2, 1);
        InventoryItem key = GameScene.AddInventoryItem("Key", "KEY");
        GameObject objDeskEmpty = new GameObject("DeskEmpty");
        objDeskEmpty.SetActive(false);

        OnClickItem sbDesk = GameScene.AddBehaviour<OnClickItem>(gmgr._fsmEvent, ("_clickItem", desk),
            ("_txtOnClick", "You find a key in the desk."), ("_lstActive", new List<GameObject> { key.gameObject, objDeskEmpty }),
            ("_objFlgItem", objDeskEmpty), ("_txtFlgFailure", "The desk is empty."));
        OnClickInventoryItem sbBox = GameScene.AddBehaviour<OnClickInventoryItem>(gmgr._fsmEvent, ("_inventoryItem", key),
            ("_txtCanUse", "The key opens the box and stays in its lock."), ("_txtUndesignedPoint", "There is nothing to open here."));
        sbBox._bComsumableItem = true;
        sbBox._lstClickableRooms.Add(GameScene.ROOM2);
        gmgr._fsmEvent.AddState(sbDesk, sbBox);

        Engine.Frame();
        output.WriteLine(Status());
        string line;
        while ((line = input.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Button btn = words.Length == 2 && words[0] == "press" ? GameObject.Find(words[1])?.GetComponent<Button>() : null;
            if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
            {
                Engine.Click(x, y);
            }
            else if (btn != null)
            {
                Engine.Press(btn);
            }
            else
            {
                output.WriteLine("skipped: " + line);
                continue;
            }
            output.WriteLine(Status());
        }
    }

    // The current room, then the game message and the item window's message where shown.
    static string Status()
    {
        string status = "room " + GMgr.r._keyCurRoom;
        if (GMgr.r._pnlGameMessage.activeInHierarchy)
            status += " | game: " + GMgr.r._tbxGameMessage.text;
        if (ItemMgr.r._btnMessage.gameObject.activeInHierarchy)
            status += " | item: " + ItemMgr.r._btnMessage.GetComponentInChildren<Text>().text;
        return status;
    }
}
