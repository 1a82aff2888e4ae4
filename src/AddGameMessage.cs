/*
 * Each time its Arbor state begins, passes _txtGameMessage to GMgr.AddGameMessage, which shows the
 * message panel and switches the game into message mode.
 */
using UnityEngine;
using Arbor;

[AddComponentMenu("")]
public class AddGameMessage : Arbor.StateBehaviour {

	public string _txtGameMessage;

	// Use this for initialization
	void Start () {
		
	}
	

	public override void OnStateAwake()
	{


	}
	
	public override void OnStateBegin()
	{
        GMgr.r.AddGameMessage(_txtGameMessage);    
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
