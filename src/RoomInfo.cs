using UnityEngine;
using Arbor;

// 部屋の情報持ってるスクリプト
// 現在置いてあるオブジェクトが 
// 部屋コンポーネントのオブジェクトであることがわかる
public class RoomInfo : MonoBehaviour
{
    /// <summary>
    /// Key under which GMgr registers this camera spot and which ChangeCamPos looks up.
    /// </summary>
    public string _KEY;

    
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
