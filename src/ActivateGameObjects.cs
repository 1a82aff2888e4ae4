/*
 * When the owning Arbor state begins, switches on each non-null object in ActiveList and then
 * switches off each non-null object in DisactiveList.
 */
using System.Collections.Generic;
using UnityEngine;
using Arbor;

[AddComponentMenu("")]
public class ActivateGameObjects : Arbor.StateBehaviour {

	public List<GameObject> ActiveList;
	public List<GameObject> DisactiveList;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	

	public override void OnStateAwake()
	{


	}
	
	public override void OnStateBegin()
	{
		
		foreach (GameObject val in ActiveList)
		{
			if (val == null)
				continue;

			val.SetActive(true);
		}
		// This loop runs after the activation loop, so an object listed in both lists ends up
		// inactive.
		foreach (GameObject val in DisactiveList)
		{

			if (val == null)
				continue;
			val.SetActive(false);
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
