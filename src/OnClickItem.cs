/*
 * Reacts to clicks on a scene object. GMgr sends the clicked ClickItem's key as a trigger, and
 * when it equals _clickItem's key, this behaviour checks the allowed rooms and an optional flag
 * object. It then shows _txtOnClick, switches the listed objects on and off, and transitions to
 * _lnkNext.
 */
using System.Collections.Generic;
using UnityEngine;
using Arbor;

// クリックイベントとかを処理するクラス
// Itemは存在しないが、概念的にはItemとして扱う事とする
[AddComponentMenu("")]	//メニュー非表示
public class OnClickItem : StateBehaviour
{
    [SerializeField]
    ClickItem _clickItem;
    [SerializeField]
    string _txtOnClick;
    [SerializeField]
    StateLink _lnkNext;
     
    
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
    bool _bActiveIsSuccess;
    [SerializeField]
    string _txtFlgFailure;

    // 可能な部屋一覧
    public List<string> _lstClickableRooms;


    // Use this for initialization
    void Start ()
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
        if (enabled == false)
            return;

        // ItemClickにNullがあったらバグるのでやめて差し上げて ←FsmEventがクリックした回数だけ増えてく問題が発生し、解決済
        if (_clickItem == null)
        {
            Debug.Log("FsmEventのClickItemにNullのStateBehaviourがあるため、一部処理を飛ばしました。");
            return;
        }


        // クリックしたオブジェクトのキーとTriggereのキーが一致する
        if (_clickItem._KEY != message)
            return;


        // A click in a room not on the list only logs and changes nothing.
        if (!CheckClickableRooms())
        {
            Debug.Log(_clickItem._KEY + "のクリックはこの部屋では禁止されてます");
            return;

        }


        // main条件 _objFlgItem も指定されてないなら飛ばしてOK
        //flgItemが指定されてたら、指定された条件を満たしてたらtrue
        if (_objFlgItem != null)
        {
            // This fails when the flag's active state differs from _bActiveIsSuccess. With
            // _bActiveIsSuccess true and the flag inactive, false == false holds, and
            // _txtFlgFailure is shown if it is non-empty.
            if (_objFlgItem.activeSelf == !_bActiveIsSuccess)
            { //指定した条件を満たしてないのに、クリックして何もおきない時の定型文
                if(_txtFlgFailure != string.Empty)
                    GMgr.r.AddGameMessage(_txtFlgFailure);
                return;
            }
        }



        // それでは処理開始オブジェクトをクリックした時クリックしたアイテムと一致する時の処理
        if (_txtOnClick != string.Empty)
            GMgr.r.AddGameMessage(_txtOnClick);


        // 使用後有効化と使用後無効化
        foreach (GameObject comp in _lstActive)
        {
            comp.SetActive(true);
        }
        foreach (GameObject comp in _lstDisActive)
        {
            comp.SetActive(false);
        }

        if(_lnkNext != null)
            Transition(_lnkNext);
    }

    bool CheckClickableRooms()
    {
        // No listed rooms means clicks count in every room; otherwise GMgr._keyCurRoom must be in
        // the list.
        if (_lstClickableRooms.Count == 0)
            return true;

        string curRoom = GMgr.r._keyCurRoom;
        if (_lstClickableRooms.Contains(curRoom))
            return true;
        

        return false;

    }
}
