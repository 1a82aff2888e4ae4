/*
 * Scene manager reached through the static r. It maps room keys to camera spots, turns left clicks
 * on ClickItem-layer objects into FSM triggers, and owns the game message panel. Start builds the
 * camera-spot table and clears the message. On each click that is not over the UI, Update
 * raycasts, records the hit object, and sends its key to _fsmRoom and _fsmEvent, whose state
 * behaviours compare that key with their own. ChangeCamPos moves the camera and sets _keyCurRoom,
 * which room-restricted behaviours read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Arbor;
using UnityEngine.UI;

public class GMgr : MonoBehaviour
{
    public enum EGAME_MODE
    {
        NORMAL,
        MESSAGE,
    }

    public Text _lblCamRotButton;
    public static GMgr r
    {
        get; private set;
    }

    public ArborFSM _fsmRoom;
    public ArborFSM _fsmEvent;

    public string _keyCurRoom;
    public Transform _trnCurCamTrans;
    public Transform _trnCamSpotsTop;
    public Dictionary<string, Transform> _dicCamTrans;

    public GameObject _objCurSelecting;
    public bool _bHoldGameMessOnTransit;

    public Button _btnL;
    public Button _btnR;
    public Button _btnOpt1;
    public Button _btnOpt2;
    public Button _btnOpt3;

    public GameObject _pnlGameMessage;
    public Text _tbxGameMessage;
    public List<string> _lstMessageLines;

    public EGAME_MODE _eGameMode;
    public const int GAME_MESSAGE_LINES = 1;               // ゲームの進行とかの表示エリアの行数


    private void Awake()
    {
        // A second GMgr destroys its own GameObject, so r keeps the first instance that woke.
        if (r != null)
            Destroy(gameObject);
        else
            r = this;

    }

    public ClickItem GetSelectingClickItem()
    {
        return _objCurSelecting.GetComponent<ClickItem>();
    }



    // Use this for initialization
    public void Start ()
    {
        r.ClearGameMessage();
        // カメラポジションテーブル作る
        r._dicCamTrans = r._dicCamTrans ?? new Dictionary<string, Transform>();
        // GetComponentsInChildren also returns the root itself, so the root is skipped; children
        // without RoomInfo are ignored, and a repeated key overwrites the earlier spot.
        foreach (Transform comp in _trnCamSpotsTop.GetComponentsInChildren<Transform>())
        {
            if (comp == _trnCamSpotsTop)
                continue;

            if (comp.GetComponent<RoomInfo>() == null)
                continue;

            //キーを登録
            string key = comp.GetComponent<RoomInfo>()._KEY;
            r._dicCamTrans[key] = comp;
        }

    }
	
	// Update is called once per frame
	public void Update ()
    {
        // とにかくクリック時にいつもgamemessageは消える
        if (Input.GetMouseButtonDown(0))
        {   r.ClearGameMessage();

            //シーン中のオブジェクトへのクリック確認処理
            // クリックが UIだったら飛ばす
            if (IsPointerOverUI())
                return;

            //クリック確認でゲーム表示モード中は飛ばす
            if (_eGameMode == EGAME_MODE.MESSAGE)
                return;

            CheckOnCursorItem();
        }
    }

    //マウスでUIをクリックしているかどうか
    bool IsPointerOverUI()
    {
        // While touching, the UI test uses the first touch's finger ID; otherwise it checks the
        // mouse pointer.
        if (Input.touchCount > 0)
        {
            if(EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
            {
                return true;
            }
        }
        else if (EventSystem.current.IsPointerOverGameObject())
        {
            return true;
        }
        return false;
    }

    public void ChangeCamPos(string key)
    {
        // The dictionary indexer throws if the key was never registered in Start.
        _trnCurCamTrans = _dicCamTrans[key];
        // Parenting the camera to the spot and zeroing its local position and rotation gives it
        // the spot's exact pose, and the camera then follows the spot.
        Camera.main.transform.SetParent(_trnCurCamTrans);
        _keyCurRoom = key;
        Camera.main.transform.localPosition = Vector3.zero;
        Camera.main.transform.localRotation = Quaternion.identity;
        // _bHoldGameMessOnTransit keeps the message across one transit only, because it is reset
        // to false right after.
        if (!_bHoldGameMessOnTransit)
            ClearGameMessage();

        _bHoldGameMessOnTransit = false;
    }

    void CheckOnCursorItem()
    {
        // ClickItemにあたった時だけ判定する様にするマスク作り
        int nMask = LayerMask.GetMask("ClickItem");

        //カーソルのところから、カメラのZ方向の長さのレイキャストベクトル作る
        Ray ray;
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        //ヒットしてるオブジェクトを取る
        RaycastHit hit;
        // Only colliders on the "ClickItem" layer are hit, at unlimited distance.
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, nMask))
        {
            ClickItem ci = hit.collider.GetComponent<ClickItem>();
            if (ci == null)
                return;

            // This is stored before the triggers are sent, so behaviours such as the number
            // buttons can read the clicked item's _ID from it.
            _objCurSelecting = hit.collider.gameObject;
            string key = ci._KEY;   //レイヤー名などは今後のためあえて使わない
                          
            r._fsmRoom.SendTrigger(key);     //ステートが持ってるすべてのステートビヘイビアに振る
            r._fsmEvent.SendTrigger(key);    //ステートが持ってるすべてのステートビヘイビアに振る

            // A click into the scene drops the inventory selection whether or not it hits
            // anything.
            ItemMgr.r.UnSelectInventoryItem();

        } // EOIf
        else
        {
            ItemMgr.r.UnSelectInventoryItem();

        } //EOElse
    }

   

    

   public  void AddGameMessage(string line)
    {
        _eGameMode = EGAME_MODE.MESSAGE;
        _pnlGameMessage.SetActive(true);

        // Adding a line and then removing the first entry keeps the list length fixed. With one
        // line, [""] becomes ["A"] after adding "A", so each new message replaces the old one.
        _lstMessageLines.Add(line);
        _lstMessageLines.RemoveAt(0);
        RefreshGameMessageWnd();
    }

    // lstをstringにしてセットするだけの関数
    void RefreshGameMessageWnd()
    {
        string all = string.Empty;
        for (int i = 0; i < _lstMessageLines.Count; i++)
        {
            all += _lstMessageLines[i];

            // 改行しないのは最後の行にした時のみ
            if (i != _lstMessageLines.Count - 1)
                all += System.Environment.NewLine;
        }
        _tbxGameMessage.text = all;
    }

    public void ClearGameMessage()
    {
        r._eGameMode = EGAME_MODE.NORMAL;
        _pnlGameMessage.SetActive(false);
        // The list is refilled with GAME_MESSAGE_LINES empty strings, so AddGameMessage has an
        // oldest entry to drop.
        _lstMessageLines = new List<string>();  //新規に空っぽのheapつくる
        for (int i = 0; i < GAME_MESSAGE_LINES; i++)
            _lstMessageLines.Add(string.Empty);
        RefreshGameMessageWnd();

    }
}//EOClass
