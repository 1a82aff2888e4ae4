/*
 * Sends the attached ClickItem's key as an event-machine trigger, unless the game is in MESSAGE
 * mode.
 */
using UnityEngine;
using Arbor;

[RequireComponent(typeof(ClickItem))]
public class SendTriggerToClickItem : MonoBehaviour
{
	public void SendTrigger()
	{
		if (GMgr.r._eGameMode == GMgr.EGAME_MODE.MESSAGE)
		{
			return;
		}

		GMgr.r._fsmEvent.SendTrigger(GetComponent<ClickItem>()._KEY);
	}
}
