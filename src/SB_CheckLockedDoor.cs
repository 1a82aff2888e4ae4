/*
 * Gate state: while the closed-door object is active it queues the blocked message, sets GMgr.r's
 * hold-message flag and returns to the back state; otherwise it passes straight to the next state.
 */
using UnityEngine;
using Arbor;

[AddComponentMenu("")]
public class SB_CheckLockedDoor : StateBehaviour
{
	public GameObject _objCloseDoor;

	public StateLink _lnkBack;
	public StateLink _lnkNext;

	public string _txtDoorBlocked;
	
	void Start()
	{
	}
	
	public override void OnStateAwake()
	{
	}
	
	public override void OnStateBegin()
	{
		if (_objCloseDoor.activeSelf)
		{
			GMgr.r._bHoldGameMessOnTransit = true;
			GMgr.r.AddGameMessage(_txtDoorBlocked);
			Transition(_lnkBack);
		}
		else
		{
			Transition(_lnkNext);
		}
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
}
