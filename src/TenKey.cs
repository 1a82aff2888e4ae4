/*
 * Keypad puzzle: digit buttons build a number, -1 clears it and -2 checks it against _nrCorrect;
 * once solved the flag object is activated and later presses are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class TenKey : MonoBehaviour
{
	int _curNumber = 0;

	public int		_nrCorrect;
	public int		_nrAnswerDidit;
	
	public Text		_txtNumberText;
	public GameObject	_objFlgItem;
	public string	_keyTriggerOnCorrect;
	public string	_keyTriggerOnWrong;

	public string	_txtCorrectMessage;
	public string	_txtWrongMessage;
	
	void Start()
	{
		_curNumber = 0;
		
		//	正解ナンバーの桁数が定まるので計算しておく
		_nrAnswerDidit = _nrCorrect.ToString().Length;
	}
	
	public void SetNumber( int num )
	{
		//	現在ナンバー設定
		_curNumber = num;
	}
	
	public void OnClick_TenKey( Object obj )
	{
		// An active flag object marks the puzzle as solved and locks the keypad.
		if( _objFlgItem.activeSelf == true )
		{
			return;
		}
		
		GameObject		objBtn		= obj as GameObject;
		BtnItem			btn			= objBtn.GetComponent<BtnItem>();

		//	クリアボタン
		if( btn._ID == -1 )
		{
			SetNumber( 0 );
			RefreshTenKeyText();
			return;
		}
		
		//	決定ボタン
		if( btn._ID == -2 )
		{
			RefreshTenKeyText();
			if( CheckNumber() == true )
			{
				_objFlgItem.SetActive( true );

				GMgr.r.AddGameMessage(_txtCorrectMessage);

				GMgr.r._fsmRoom.SendTrigger(_keyTriggerOnCorrect);
				GMgr.r._fsmEvent.SendTrigger(_keyTriggerOnCorrect);
			}
			else
			{
				GMgr.r.AddGameMessage(_txtWrongMessage);

				GMgr.r._fsmRoom.SendTrigger(_keyTriggerOnWrong);
				GMgr.r._fsmEvent.SendTrigger(_keyTriggerOnWrong);
			}
			
			return;
		}

		// Shifts the new digit in and keeps only the last _nrAnswerDidit digits: with answer 1234,
		// entry 1234 then 5 gives 12345 % 10000 = 2345.
		_curNumber = (_curNumber * 10 + btn._ID) % (int)System.Math.Pow( 10, _nrAnswerDidit );
		
		RefreshTenKeyText();
	}
	
	void RefreshTenKeyText()
	{
		// The format pads to at least four digits, so 7 shows as 0007.
		_txtNumberText.text = _curNumber.ToString("0000");
	}
	
	bool CheckNumber()
	{
		return _curNumber == _nrCorrect;
	}
}
