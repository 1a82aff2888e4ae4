/*
 * Arbor state for one room: on entry it clears the inventory selection, moves the camera to this
 * room's key, then shows and wires only the shared navigation and option buttons on GMgr.r whose
 * links are set. OnStateEnd strips those listeners, so OnStateBegin and OnStateEnd must stay
 * paired for the buttons to be reused by the next room.
 */
using UnityEngine;
using Arbor;

[AddComponentMenu("")]
public class RoomBase : StateBehaviour
{
	public string _keyRoom;

	/// <summary>
	/// Left and right links; a link left at stateID 0 keeps its button hidden.
	/// </summary>
	[SerializeField]
	StateLink	_lnkL;
	[SerializeField]
	StateLink	_lnkR;
	[SerializeField]
	StateLink	_lnkOPT1;
	[SerializeField]
	StateLink	_lnkOPT2;
	[SerializeField]
	StateLink	_lnkOPT3;
	/// <summary>
	/// Captions written into the option buttons' child Text; left and right buttons get none.
	/// </summary>
	[SerializeField]
	string		_lblOpt1;
	[SerializeField]
	string		_lblOpt2;
	[SerializeField]
	string		_lblOpt3;

	void Start()
	{
	}
	
	public override void OnStateAwake()
	{
	}
	
	public override void OnStateBegin()
	{
		ItemMgr.r.UnSelectInventoryItem();
		
		GMgr.r.ChangeCamPos(_keyRoom);

		// Hide all five shared buttons first so none stays visible from the previous room; the
		// checks below re-enable only linked ones.
		GMgr.r._btnOpt1.gameObject.SetActive(false);
		GMgr.r._btnOpt2.gameObject.SetActive(false);
		GMgr.r._btnOpt3.gameObject.SetActive(false);
		GMgr.r._btnL.gameObject.SetActive(false);
		GMgr.r._btnR.gameObject.SetActive(false);

		if (IsExist(_lnkL))
		{
			GMgr.r._btnL.gameObject.SetActive(true);
			// Listeners accumulate on every entry until OnStateEnd clears them; without that, one
			// click would trigger transitions from earlier visits too.
			GMgr.r._btnL.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { OnClick(_lnkL); });
		}
		if (IsExist(_lnkR))
		{
			GMgr.r._btnR.gameObject.SetActive(true);
			GMgr.r._btnR.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { OnClick(_lnkR); });
		}
		if (IsExist(_lnkOPT1))
		{
			GMgr.r._btnOpt1.gameObject.SetActive(true);
			GMgr.r._btnOpt1.GetComponentInChildren<UnityEngine.UI.Text>().text = _lblOpt1;
			GMgr.r._btnOpt1.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { OnClick(_lnkOPT1); });
		}
		if (IsExist(_lnkOPT2))
		{
			GMgr.r._btnOpt2.gameObject.SetActive(true);
			GMgr.r._btnOpt2.GetComponentInChildren<UnityEngine.UI.Text>().text = _lblOpt2;
			GMgr.r._btnOpt2.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { OnClick(_lnkOPT2); });
		}
		if (IsExist(_lnkOPT3))
		{
			GMgr.r._btnOpt3.gameObject.SetActive(true);
			GMgr.r._btnOpt3.GetComponentInChildren<UnityEngine.UI.Text>().text = _lblOpt3;
			GMgr.r._btnOpt3.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { OnClick(_lnkOPT3); });
		}
	}

	bool IsExist(StateLink lnk)
	{
		return lnk.stateID != 0;
	}

	void OnClick(StateLink lnk)
	{
		Transition(lnk);
	}

	public override void OnStateEnd()
	{
		GMgr.r._btnL.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
		GMgr.r._btnR.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
		GMgr.r._btnOpt1.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
		GMgr.r._btnOpt2.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
		GMgr.r._btnOpt3.gameObject.GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
	}
	
	public override void OnStateUpdate()
	{
	}
	
	public override void OnStateLateUpdate()
	{
	}
}
