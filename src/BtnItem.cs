/*
 * Holds inspector-set data for a button: a string key, an integer ID and a label.
 */
using UnityEngine;

public class BtnItem : MonoBehaviour
{
    public string _KEY;
    public int _ID;
    public string _LBL;
    
}
