/*
 * Arbor state that shows the keypad panel on entry; nothing here hides it again when the state
 * ends.
 */
using UnityEngine;
using Arbor;

[AddComponentMenu("")]
public class SB_TenKeyMode : StateBehaviour
{
	public GameObject _pnlTenKey;
	bool	_bEnabe = true;
	void Start()
	{
	}
	
	public override void OnStateAwake()
	{
	}
	
	public override void OnStateBegin()
	{
		_pnlTenKey.SetActive(true);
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
