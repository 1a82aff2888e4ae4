/*
 * Tags a clickable scene object; when GMgr's raycast hits it, GMgr sends its _KEY as a trigger to
 * both FSMs.
 */
using UnityEngine;
using Arbor;

public class ClickItem : MonoBehaviour
{
    public string _KEY;          // 種別を左右するキー
    public int    _ID;           // 種別が同じでも区別したい時のID
    public string _NAME;        //デバッグ用のオブジェクト名

    public StateLink _lnkOnClick;
}//EOC
