/*
 * Runs a numeric keypad lock. Each trigger matching _clickItem's key reads the clicked key's _ID
 * through GMgr: -1 clears the entry, -2 submits it, and any other value is typed as a digit. A
 * correct submission activates _objFlgItem, which then blocks further input, shows the correct
 * message and transitions; a wrong one shows the wrong message and follows _lnklOnWrong.
 */
using UnityEngine;
using Arbor;
using System;
using TMPro;

[AddComponentMenu("")]
public class OnClickNumPadKey : Arbor.StateBehaviour {

    // クリック系アイテム
    public ClickItem _clickItem;
    int _curNumber; // 入力中の数字

    public int _nrCorrect;
    public int _nrAnswerDidit;

    public TextMeshPro _txtNumberTextMesh;

    // アンロック成功での使用後無効化  クリックできなくする
    public GameObject _objFlgItem;

    // 分岐
    public StateLink _lnkCorrect;
    public StateLink _lnklOnWrong;
    public string _txtCorrectMessage;
    public string _txtWrongMessage;

    // Use this for initialization
    void Start ()
    {
        // The answer's digit count is taken from _nrCorrect at start, replacing any inspector
        // value; 4213 gives 4.
        _curNumber = 0;

        // 正答桁数計算
        _nrAnswerDidit = _nrCorrect.ToString().Length;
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

        // 今クリックしたitemの_ID :0~9とか -1 ,-2 とか
        int curItemNum = GMgr.r.GetSelectingClickItem()._ID;

        //クリック不可能になったフラグがある場合はやり直しできないように
        if (_objFlgItem.activeSelf)
            return;

        // clear processing
        if (curItemNum == -1)
        {
            // メッセージウィンドウと数字をリセットしてあげる
            SetNumber(0);
            RefreshTenKeyText();
        }

        // END processing
        else if (curItemNum == -2)
        {
            RefreshTenKeyText();
            if (CheckNumber())
            {
                // アンロック成功の使用後無効化
                _objFlgItem.SetActive(true);

                GMgr.r.AddGameMessage(_txtCorrectMessage);

                // アンロック成功の使用後無効化
                _objFlgItem.SetActive(true);

                // 成功時の次のステート実行
                Transition(_lnkCorrect);

            }
            else
            {
                // 失敗時の次のステート実行
                GMgr.r.AddGameMessage(_txtWrongMessage);
                Transition(_lnklOnWrong);
            }
        }


        //normal processing
        else
        {
            // Shifts in the new digit and keeps only the last _nrAnswerDidit digits: with 4
            // digits, 1234 followed by 5 gives 12345 % 10000 = 2345.
            _curNumber = (_curNumber * 10 + curItemNum) % (int)Math.Pow(10, _nrAnswerDidit);
            RefreshTenKeyText();
        }   





    } //EOONStateTrigger




    public void SetNumber(int num)
    {
        _curNumber = num;
    }

    void RefreshTenKeyText()
    {
        // The "0000" format pads with leading zeros, so 23 shows as 0023.
        _txtNumberTextMesh.text = _curNumber.ToString("0000"); // もったいないからここにもフォーマットかけとく
    }

    bool CheckNumber()
    {
        // 正答か
        if (_curNumber == _nrCorrect)
            return true;

        return false;
    }



}
