using UnityEngine;

/// <summary>
/// Item in the inventory. ItemMgr selects it and shows its name and sprite; the use button sends
/// _keyUseTrigger, or _KEY when that is empty, to the event state machine.
/// </summary>
public class InventoryItem : MonoBehaviour
{
    public string _KEY;
    public string _NAME;
    public string _keyUseTrigger;
    public Sprite _sprItemImage;
    public bool _bSelectable;
}
