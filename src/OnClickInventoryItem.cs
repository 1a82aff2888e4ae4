/*
 * Handles using an inventory item on the scene. ItemMgr's use button sends a trigger to the event
 * FSM, and this behaviour reacts when the trigger equals its item's _keyUseTrigger, or _KEY when
 * that is empty. It then checks the current room and an optional flag object, and reports failures
 * in the item window. On success it shows _txtCanUse, toggles objects, may consume the item and
 * transitions.
 */
using System.Collections.Generic;
using UnityEngine;
using Arbor;

// インベントリ画面の中でアイテムをクリックした時
// 選択したアイテムを使い、クリックしたオブジェクトが使ったアイテムにあってたら、アイテムは消える。
// クリックしたオブジェクトがなんらかしらの条件を満たしてたら、色々起きる。起きない場合もある。



// インベントリ画面に使用したいアイテム入れた状態でたとえば大岩（オブジェクト）を押すと
// 大岩の処理を飛ばす必要がある
// そこでこのクラスがないと大岩の処理が動いてしまう

// チェックしたいのは使用したいアイテムがインベントリ画面にあって、
// 選択されてることを確かめている処理

[AddComponentMenu("")]	//メニュー非表示
public class OnClickInventoryItem : StateBehaviour
{
    [SerializeField]
    InventoryItem _inventoryItem;

    [SerializeField]
    string _txtCanUse;
    [SerializeField]
    string _txtCannotUse;
    [SerializeField]
    string _txtUndesignedPoint;
    [SerializeField]
    StateLink _lnkSuccess;

    public bool _bComsumableItem;  // 使用後消滅か否か
    
    // 使用後有効化か無効化
    [SerializeField]
    List<GameObject> _lstActive;
    [SerializeField]
    List<GameObject> _lstDisActive;

    // 別のFSMのアイテム入手済かどうか
    //どれかひとつでも存在するとき、指定されてたらtrueでtrueのみ。
    //見つかってなかったら何もせずに終わる
    [SerializeField]
    GameObject _objFlgItem;
    [SerializeField]
    bool _bSuccessOnFlgIsActive;

    public List<string> _lstClickableRooms;


    // Use this for initialization
    void Start()
    {
    }


    public override void OnStateAwake()
    {
    }

    public override void OnStateBegin()
    {
    }

    public override void OnStateEnd()
    {
    }

    public override void OnStateUpdate()
    {
    }


    public override void OnStateLateUpdate()
    {
    }

    public override void OnStateTrigger(string message)
    {
        base.OnStateTrigger(message);
        // Disabled behaviours ignore triggers.
        if (enabled == false)
            return;

        if (_inventoryItem == null)
        {
            Debug.Log("FsmEventの_inventoryItemにNullのStateBehaviourがあるため、一部処理を飛ばしました。");
            return;
        }

        // 何らかのアイテムを選択して、クリックした。
        // 選択されたアイテムのトリガー名とFsmEventのトリガー名が同じだったら。


        // トリガー名が空文字列ならアイテムのキーを使用する
        string keyTrigger = _inventoryItem._keyUseTrigger;
        if (keyTrigger == string.Empty)
            keyTrigger = _inventoryItem._KEY;


       
        if (keyTrigger != message)
            return;

        //そもそもの条件を満たしてない場合はわざわざチェックして使用後デアクティブかどうかのチェックも飛ばす
        if (!CheckClickableRooms())
        {
            ItemMgr.r.AddItemWindowMessage(_txtUndesignedPoint);
            return;
        }

        // main条件 flgItemが指定されてたら、指定された条件を満たしてなかったら飛ばす。
        if (_objFlgItem != null)
        {
            // This fails when the flag's active state differs from _bSuccessOnFlgIsActive; with
            // true set, an inactive flag object shows _txtCannotUse.
            if (_objFlgItem.activeSelf == !_bSuccessOnFlgIsActive)
            {
                ItemMgr.r.AddItemWindowMessage(_txtCannotUse);
                return;
            }
        }


        // 共通処理

        if (_txtCanUse != string.Empty)
            ItemMgr.r.AddItemWindowMessage(_txtCanUse);

        // Objects in _lstActive are switched on before the item is hidden, and objects in
        // _lstDisActive are switched off after.
        foreach (GameObject comp in _lstActive)
        {
            comp.SetActive(true);
        }

        // Deactivating the item is what makes ItemMgr's use button skip it later.
        if (_bComsumableItem)
            _inventoryItem.gameObject.SetActive(false);

        foreach (GameObject comp in _lstDisActive)
        {
            comp.SetActive(false);
        }

        // A zero stateID means no success transition.
        if (_lnkSuccess.stateID != 0)
            Transition(_lnkSuccess);


    }
    
    bool CheckClickableRooms()
    {
        // An empty room list allows use in every room; otherwise GMgr's current room key, set by
        // ChangeCamPos, must be in the list.
        if (_lstClickableRooms.Count == 0)
            return true;

        string curRoom = GMgr.r._keyCurRoom;
        if (_lstClickableRooms.Contains(curRoom))
            return true;


        return false;
    }
}
