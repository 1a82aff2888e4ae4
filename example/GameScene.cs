using UnityEngine;
using UnityEngine.UI;
using Arbor;

/// <summary>
/// Builds the scene that the engine would load: the main camera, the camera spots of two rooms,
/// GMgr with its buttons and message panel, ItemMgr with its item window, and the two state
/// machines, still without states.
/// </summary>
public static class GameScene
{
    public const string ROOM1 = "ROOM1";
    public const string ROOM2 = "ROOM2";
    const float ROOM2_X = 100;      // the second room's spot lies this far along x

    public static void Build()
    {
        new GameObject("Main Camera").AddComponent<Camera>();
        GameObject objSpots = new GameObject("CamSpots");
        AddSpot(objSpots, ROOM1, 0);
        AddSpot(objSpots, ROOM2, ROOM2_X);

        // GMgr comes before the state machines, so its Start has registered the spots when they
        // enter their first states.
        GMgr gmgr = new GameObject("GMgr").AddComponent<GMgr>();
        gmgr._trnCamSpotsTop = objSpots.transform;
        gmgr._btnL = NewButton("L", null);
        gmgr._btnR = NewButton("R", null);
        gmgr._btnOpt1 = NewButton("Opt1", null);
        gmgr._btnOpt2 = NewButton("Opt2", null);
        gmgr._btnOpt3 = NewButton("Opt3", null);
        gmgr._pnlGameMessage = new GameObject("GameMessage");
        gmgr._tbxGameMessage = NewChild("Text", gmgr._pnlGameMessage).AddComponent<Text>();

        ItemMgr itemMgr = new GameObject("ItemMgr").AddComponent<ItemMgr>();
        GameObject pnlWindow = new GameObject("ItemWindow");
        pnlWindow.SetActive(false);
        itemMgr._pnlItemWindow = pnlWindow;
        itemMgr._imgItemImageL = NewChild("Image", pnlWindow).AddComponent<Image>();
        itemMgr._tbxItemName = NewChild("Name", pnlWindow).AddComponent<Text>();
        itemMgr._objSelectingRect = new GameObject("Selecting");
        itemMgr._objSelectingRect.SetActive(false);
        itemMgr._btnUseItem = NewButton("Use", pnlWindow);
        itemMgr._btnUseItem.onClick.AddListener(itemMgr.OnClik_UseItemButton);
        NewButton("Close", pnlWindow).onClick.AddListener(itemMgr.OnClick_CloseItemWindow);
        itemMgr._btnMessage = NewButton("Message", pnlWindow);
        itemMgr._btnMessage.onClick.AddListener(itemMgr.CloseItemWindowMessage);
        itemMgr._btnMessage.gameObject.SetActive(false);

        gmgr._fsmRoom = new GameObject("FsmRoom").AddComponent<ArborFSM>();
        gmgr._fsmEvent = new GameObject("FsmEvent").AddComponent<ArborFSM>();
    }

    /// <summary>
    /// A state behaviour on the machine's object, its serialized fields written as a scene would.
    /// </summary>
    public static T AddBehaviour<T>(ArborFSM fsm, params (string field, object value)[] fields) where T : StateBehaviour, new()
    {
        T sb = fsm.gameObject.AddComponent<T>();
        foreach ((string field, object value) in fields)
            Engine.Set(sb, field, value);
        return sb;
    }

    /// <summary>
    /// A room state of its own in the room state machine, with its links.
    /// </summary>
    public static void AddRoom(string key, params (string field, object value)[] links)
    {
        RoomBase room = AddBehaviour<RoomBase>(GMgr.r._fsmRoom, links);
        room._keyRoom = key;
        GMgr.r._fsmRoom.AddState(room);
    }

    /// <summary>
    /// A scene object on the "ClickItem" layer, clicked at the screen point (x, y) from the first
    /// room's spot.
    /// </summary>
    public static ClickItem AddClickItem(string name, string key, float x, float y)
    {
        GameObject obj = new GameObject(name);
        obj.layer = LayerMask.NameToLayer("ClickItem");
        obj.transform.localPosition = new Vector3(x, y, 10);
        obj.AddComponent<Collider>();
        ClickItem ci = obj.AddComponent<ClickItem>();
        ci._KEY = key;
        return ci;
    }

    /// <summary>
    /// A selectable inventory item, hidden until found, whose button hands it to ItemMgr.
    /// </summary>
    public static InventoryItem AddInventoryItem(string name, string key)
    {
        Button btn = NewButton(name, null);
        InventoryItem item = btn.gameObject.AddComponent<InventoryItem>();
        item._KEY = key;
        item._NAME = name;
        item._sprItemImage = new Sprite();
        item._bSelectable = true;
        btn.onClick.AddListener(() => ItemMgr.r.Onclick_InventoryItem(item));
        btn.gameObject.SetActive(false);
        return item;
    }

    static void AddSpot(GameObject objSpots, string key, float x)
    {
        GameObject objSpot = NewChild(key, objSpots);
        objSpot.transform.localPosition = new Vector3(x, 0, 0);
        objSpot.AddComponent<RoomInfo>()._KEY = key;
    }

    // A button with its label on a child, as a UI button is made.
    static Button NewButton(string name, GameObject parent)
    {
        Button btn = NewChild(name, parent).AddComponent<Button>();
        NewChild("Text", btn.gameObject).AddComponent<Text>();
        return btn;
    }

    static GameObject NewChild(string name, GameObject parent)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent?.transform);
        return obj;
    }
}
