using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Arbor;
using Xunit;
using static GameScene;

// The stand-in engine is one static world, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets the example's scene, with state machines still empty, and unloads it after.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly GMgr G;

    protected SceneTest()
    {
        GameScene.Build();
        G = GMgr.r;
    }

    public void Dispose() => Engine.Unload();

    protected string Message => G._pnlGameMessage.activeSelf ? G._tbxGameMessage.text : null;
    protected static string ItemMessage => ItemMgr.r._btnMessage.gameObject.activeSelf ? ItemMgr.r._btnMessage.GetComponentInChildren<Text>().text : null;

    protected static StateLink Link(int stateID) => new StateLink { stateID = stateID };

    protected static GameObject Hidden(string name)
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        return obj;
    }

    protected static void Press(string name) => Engine.Press(GameObject.Find(name).GetComponent<Button>());

    // A state that shows the returned object once it is entered.
    protected static GameObject Marker(ArborFSM fsm)
    {
        GameObject obj = Hidden("Marker");
        fsm.AddState(AddBehaviour<ActivateGameObjects>(fsm, ("ActiveList", new List<GameObject> { obj })));
        return obj;
    }

    // A state that shows the object of each key once the machine gets that key as a trigger.
    protected static GameObject[] Listen(ArborFSM fsm, params string[] keys)
    {
        GameObject[] objs = new GameObject[keys.Length];
        OnClickItem[] sbs = new OnClickItem[keys.Length];
        for (int i = 0; i < keys.Length; i++)
        {
            ClickItem ci = new GameObject(keys[i]).AddComponent<ClickItem>();
            ci._KEY = keys[i];
            objs[i] = Hidden("Heard " + keys[i]);
            sbs[i] = AddBehaviour<OnClickItem>(fsm, ("_clickItem", ci), ("_lstActive", new List<GameObject> { objs[i] }));
        }
        fsm.AddState(sbs);
        return objs;
    }
}
