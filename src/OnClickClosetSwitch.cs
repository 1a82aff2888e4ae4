/*
 * Checks the closet code when the trigger matches _clickItem's key. If all three dials of
 * _sbNumButton equal _CORRECT_W, _CORRECT_G and _CORRECT_R, it shows _txtCorrect and follows
 * _lnkCorrect; otherwise it shows _txtWrong and follows _lnkWrong.
 */
using UnityEngine;
using Arbor;

[AddComponentMenu("")]
public class OnClickClosetSwitch : Arbor.StateBehaviour {

    public ClickItem _clickItem;

    // 回数版
    public OnClickClosetNumButton _sbNumButton;


    public int _CORRECT_W;
    public int _CORRECT_R;
    public int _CORRECT_G;

    public string _txtCorrect;
    public string _txtWrong;

    public StateLink _lnkCorrect;
    public StateLink _lnkWrong;

    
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

        if (message != _clickItem._KEY)
            return;

       
        // Reads the current dial values straight from the number-button behaviour: dial 0 is W,
        // dial 1 is G and dial 2 is R.
        if (_CORRECT_W == _sbNumButton._aryNum[0]
            && _CORRECT_G == _sbNumButton._aryNum[1]
            && _CORRECT_R == _sbNumButton._aryNum[2])
        {
            GMgr.r.AddGameMessage(_txtCorrect);
            // Every press of the switch ends in one of the two transitions, correct or wrong.
            Transition(_lnkCorrect);


        } //EOIF
        else
        {
            GMgr.r.AddGameMessage(_txtWrong);
            Transition(_lnkWrong);
        }

    }
}
