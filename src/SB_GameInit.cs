/*
 * Start-of-game state that clears GMgr.r's current room key and parks the main camera on a start
 * anchor.
 */
using UnityEngine;
using Arbor;

[AddComponentMenu("")]
public class SB_GameInit : StateBehaviour
{
	public Transform _trnCamStartPosition;
	void Start()
	{
		GMgr.r._keyCurRoom = string.Empty;
	}
	
	public override void OnStateAwake()
	{
	}
	
	public override void OnStateBegin()
	{
		// Parenting plus zeroed local position and rotation makes the camera take the anchor's
		// pose exactly.
		Camera.main.transform.SetParent(_trnCamStartPosition);
		Camera.main.transform.localPosition = Vector3.zero;
		Camera.main.transform.localRotation = Quaternion.identity;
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
