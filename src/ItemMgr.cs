/*
 * Singleton in r that runs inventory selection and the item window. A first click on a selectable
 * item moves the highlight rect onto it; a second click on the same item opens the window with its
 * sprite and name. The use button sends the item's trigger key to GMgr's _fsmEvent, where
 * OnClickInventoryItem behaviours reply through AddItemWindowMessage. GMgr clears the selection
 * after every scene click.
 */
using UnityEngine;
using Arbor;
using UnityEngine.UI;

public class ItemMgr : MonoBehaviour
{
    public static ItemMgr r
    {
        get; private set;
    }


    public GameObject _pnlItemWindow;
    public Image _imgItemImageL;
    public Text _tbxItemName;

    public Button _btnUseItem;
    public Button _btnMessage;

    public InventoryItem _selectingItem;
    public GameObject _objSelectingRect;

    private void Awake()
    {
        if (r != null)
            Destroy(gameObject);
        else
            r = this;
    }

    // Use this for initialization
    void Start()
    {

    }
	
	// Update is called once per frame
    void Update()
    {
		
	}






    // インベントリ画面にボタンでアイテムを表示させるやつ
    //もっとスマートに書きたかったが、あんまりいいやり方が思いつかなかった
    // 今はbtnクリックにこの関数を設定してある
    public void Onclick_InventoryItem(InventoryItem item)
    {
        CloseItemWindowMessage();

        if (item == null)
        {
            Debug.Log("InventoryItemのクリックイベントのobjがnullです!");
            return;
        }
        // Items with _bSelectable false ignore clicks.
        if (!item._bSelectable)
            return;

        if (_selectingItem == item)
            OnClick_InvSelectingItem(item);
        else
            SelectInventryItemFirst(item);
    }

    void SelectInventryItemFirst(InventoryItem item)
    {
        // Reparenting the highlight under the item and zeroing its local position centers it on
        // that item.
        _objSelectingRect.transform.SetParent(item.transform);
        _objSelectingRect.transform.localPosition = Vector3.zero;
        _objSelectingRect.SetActive(true);
        _selectingItem = item;
    }

    void OnClick_InvSelectingItem(InventoryItem item)
    {
        // 前回のwindow開いたときのメッセージを閉じる
        CloseItemWindowMessage();

        // アイテムの画像を設定してあげる
        if (item._sprItemImage != null)
            _imgItemImageL.sprite = item._sprItemImage;

        // 名前を設定するよ
        _tbxItemName.text = item._NAME;

        _pnlItemWindow.SetActive(true);

    }

    public void OnClick_CloseItemWindow()
    {
        CloseItemWindow();
    }

    void CloseItemWindow()
    {
        _selectingItem = null;
        _pnlItemWindow.SetActive(false);
        UnSelectInventoryItem();
    }


    public void UnSelectInventoryItem()
    {
        _selectingItem = null;
        _objSelectingRect.SetActive(false);


    }


    public void OnClik_UseItemButton()
    {
        // OnClickInventoryItem deactivates a consumed item, so this check stops that item from
        // sending its trigger again.
        if (!_selectingItem.gameObject.activeSelf)
        {
            // バグかなんかで使用済みの消えてる奴をトリガーしてもメッセージこないように
            Debug.Log("すでに使用済みなので処理を飛ばしました");
            return;
        }


        // An empty _keyUseTrigger falls back to _KEY, which is the same key OnClickInventoryItem
        // compares against.
        string key = 
            (_selectingItem._keyUseTrigger != string.Empty ? _selectingItem._keyUseTrigger : _selectingItem._KEY);


        GMgr.r._fsmEvent.SendTrigger(key);

    }





    public void AddItemWindowMessage(string msg)
    {
        _btnMessage.GetComponentInChildren<Text>().text = msg;
        _btnMessage.gameObject.SetActive(true);


    }

    public void CloseItemWindowMessage()
    {
        _btnMessage.gameObject.SetActive(false);

    }






}
