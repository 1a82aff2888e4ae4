/*
 * Handles a locked door. On a trigger equal to the closed door's ClickItem key, it shows the
 * failure text while _objKey is inactive. Otherwise it swaps the closed door for the open one,
 * shows the success text and may transition.
 */
using UnityEngine;
using Arbor;

// 鍵を持って持っている場合に、あたりのアイテムを選択して鍵と持ってる選択すると、開くよ！
[AddComponentMenu("")]
public class OnClickCheckDoor : Arbor.StateBehaviour {

	public GameObject _objKey;
	public GameObject _objCloseDoor;
	public GameObject _objOpenDoor;

	// message
	public string _txtSuccessComment;
	public string _txtFailuerComment;

	// next state
	public StateLink _lnkNext; 


	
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

        // クリックしたのがドアじゃないなら処理を飛ばす
        if (_objCloseDoor.GetComponent<ClickItem>()._KEY != message)
            return;

        //既に空いてるのでメッセージもない
        if (_objOpenDoor.activeInHierarchy)
            return;

        //鍵が選択されていない
        if (!_objKey.activeInHierarchy)
        {
            GMgr.r.AddGameMessage(_txtFailuerComment);
            return;
        }

        // 無事開いた
        _objCloseDoor.SetActive(false);
        _objOpenDoor.SetActive(true);
        GMgr.r.AddGameMessage(_txtSuccessComment);

        // A stateID of 0 is treated as no link, so the state stays put.
        if (_lnkNext.stateID != 0)
            Transition(_lnkNext);

    }
}
