/*
 * Drives a three-dial number lock. Each trigger matching _clickItem's key advances the dial given
 * by the clicked ClickItem's _ID and swaps which board object shows the digit. OnClickClosetSwitch
 * reads _aryNum to check the code.
 */
using UnityEngine;
using Arbor;

[AddComponentMenu("")]
public class OnClickClosetNumButton : Arbor.StateBehaviour {

    public ClickItem _clickItem;
    
    public int[] _aryNum; //書いてある数字

    public GameObject[] _aryBoradsW;
    public GameObject[] _aryBoradsG;
    public GameObject[] _aryBoradsR;

    void Start ()
    {
        // Start replaces any inspector values, so every dial begins at 0.
        _aryNum = new int[3];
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

        if (message != _clickItem._KEY)
            return;


        // ClickItemのIDをハードコードしてます。インスペクタの設定
        ClickItem ci = GMgr.r._objCurSelecting.GetComponent<ClickItem>();

        int ID = ci._ID;
        int preNum = _aryNum[ID];
        // The dial wraps at 10: a dial at 9 gives preNum 9 and nowNum 0, so board 9 is hidden and
        // board 0 shown. Each board array therefore needs ten entries.
        int nowNum = ++_aryNum[ID] % 10;

        _aryNum[ID] = nowNum;


        if (ID == 0)
        {
            _aryBoradsW[preNum].SetActive(false);
            _aryBoradsW[nowNum].SetActive(true);
        }
        else if(ID == 1)
        {
            _aryBoradsG[preNum].SetActive(false);
            _aryBoradsG[nowNum].SetActive(true);
        }
        else
        {
            _aryBoradsR[preNum].SetActive(false);
            _aryBoradsR[nowNum].SetActive(true);
        }


    }
}
