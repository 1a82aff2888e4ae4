/*
 * Arbor state for trying a door: if the open-door object is active it goes straight to the next
 * state; otherwise it queues the no-key or success message, chosen by whether the key-check object
 * is active, and returns to the back state.
 */
using UnityEngine;
using Arbor;

[AddComponentMenu("")]
public class RoomDoorCheck : StateBehaviour
{
	public StateLink _lnkBack;
	public StateLink _lnkNext;
	
	public GameObject _objCheckKey;
	public GameObject _objCloseDoor;
	public GameObject _objOpenDoor;

	public string _txtSuccess;
	public string _txtNoKey;

	void Start()
	{
	}
	
	public override void OnStateAwake()
	{
	}
	
	public override void OnStateBegin()
	{
		if (_objOpenDoor.activeSelf)
		{
			Transition(_lnkNext);
		}
		else if(!_objCheckKey.activeSelf)
		{
			GMgr.r.AddGameMessage(_txtNoKey);
			GMgr.r._bHoldGameMessOnTransit = true;
			Transition(_lnkBack);
		}
		else
		{
			GMgr.r.AddGameMessage(_txtSuccess);
			GMgr.r._bHoldGameMessOnTransit = true;
			Transition(_lnkBack);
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
