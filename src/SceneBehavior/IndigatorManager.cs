/*
 * Keeps a reference-counted loading overlay on screen. Show and Hide raise and lower two counters,
 * one for blocking displays and one for background ("async") ones, and each call recomputes which
 * children of the instantiated prefab are active. BeginSceneLoad/EndSceneLoad and
 * OnRequest/OnResponse drive those calls, choosing blocking mode only for registered scenes or
 * request types. Start must run before Show, Hide or Clear, because it creates the panel and finds
 * its Black, TypeA and TypeB children.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 処理当たり判定マネージャ
/// </summary>
public class IndigatorManager : UnitySingleton<IndigatorManager>
{
    /// <summary>
    /// 可見カウンタ
    /// </summary>
    private int _visibledCount = 0;

    /// <summary>
    /// 非同期カウンタ
    /// </summary>
    private int _asyncCount = 0;

    /// <summary>
    /// パネルのゲームオブジェクト
    /// </summary>
    private GameObject _pannel;

    /// <summary>
    /// 背景のゲームオブジェクト
    /// </summary>
    private GameObject _black;

    /// <summary>
    /// A型のゲームオブジェクト
    /// </summary>
    private GameObject _typeA;

    /// <summary>
    /// B型のゲームオブジェクト
    /// </summary>
    private GameObject _typeB;

    /// <summary>
    /// このシーンで管理するリクエストタイプのリスト
    /// </summary>
    private List<RequestType> _requestTypes = new List<RequestType>();

    /// <summary>
    /// このシーンで管理するシーンのリスト
    /// </summary>
    private List<string> _scenes = new List<string>();

    /// <summary>
    /// 有効
    /// </summary>
    private bool _enabled = true;

    /// <summary>
    /// システム標準のインジケータを使用する
    /// </summary>    
    public static bool UseSystemIndigator = true;

    /// <summary>
    /// シーンに対するインジケータを登録
    /// </summary>    
    public void RegisterScene(string sceneName)
    {
        // Duplicates are ignored, so a scene registered twice still gives one Show per
        // BeginSceneLoad.
        if(!_scenes.Exists(key => key == sceneName)) _scenes.Add(sceneName);
    }
    
    /// <summary>
    /// リクエストタイプに対するインジケータを登録
    /// </summary>    
    public void Register(RequestType reqType)
    {
        // Membership here decides whether OnRequest and OnResponse use the blocking or the async
        // counter.
        if(!_requestTypes.Exists(key => key == reqType)) _requestTypes.Add(reqType);
    }

    /// <summary>
    /// リクエストタイプに対するインジケータを登録解除
    /// </summary>    
    public void UnRegister(RequestType reqType)
    {
        // OnResponse checks membership again at response time, so unregistering between a request
        // and its response makes the response call Hide(true) instead of Hide().
        if (_requestTypes.Exists(key => key == reqType)) _requestTypes.Remove(reqType);
    }
      
    /// <summary>
    /// 全クリア
    /// </summary>    
    public void Clear()
    {
        // Counters are reset outright, so pending Show calls no longer need matching Hide calls.
        _asyncCount = 0;
        _visibledCount = 0;
        _typeA.SetActive(false);
        _typeB.SetActive(false);
        // Black is not switched off here, but deactivating the parent panel hides it along with
        // the other children.
        _pannel.SetActive(false);
        // The native indicator is hidden whatever UseSystemIndigator is set to.
        UnitySingleton<PluginManager>.Instance.HideIndigator();
    }

    /// <summary>
    /// 表示中か
    /// </summary>    
    public bool IsVisible { get { return _visibledCount > 0; } }

    /// <summary>
    /// 有効か
    /// </summary>    
    public bool IsEnabled { get { return _enabled; } }

    /// <summary>
    /// 表示
    /// </summary>    
    public void Show(bool async = false)
    {
        // Counting lets callers overlap: two Show() calls and one Hide() leave _visibledCount at
        // 1, so the overlay stays up.
        if(async)
            _asyncCount++;
        else
            _visibledCount++;
        
        // Re-parents under whatever UIRoot exists now, because the panel outlives scene loads.
        Attach();

        //システムインジケータ
        if (UseSystemIndigator)
        {
            if(_visibledCount > 0)
            {
                // With the system indicator, only blocking shows reach the plugin; async shows
                // rely on TypeB alone.
                UnitySingleton<PluginManager>.Instance.ShowIndigator();
            }
        }
        else {
            _typeA.SetActive(_visibledCount > 0);
        }

        // TypeB appears only while CommonMainUI reports it is attached, even if async work is
        // pending.
        _typeB.SetActive(_asyncCount > 0 && UnitySingleton<CommonMainUI>.Instance.IsAttached);

        _black.SetActive(_visibledCount > 0);
        // Must come after TypeB is updated, because UpdatePanel reads _typeB.activeSelf.
        UpdatePanel();
    }
    
    /// <summary>
    /// 非表示
    /// </summary>    
    public void Hide(bool async = false)
    {
        // Clamping at zero stops an unmatched Hide, such as one after Clear, from going negative;
        // from 0, Hide() keeps 0 and the next Show() makes it 1.
        if(async)
            _asyncCount = Mathf.Max(0, _asyncCount - 1);
        else
            _visibledCount = Mathf.Max(0, _visibledCount - 1);

        //システムインジケータ
        if (UseSystemIndigator)
        {
            if (_visibledCount <= 0)
            {
                // The plugin indicator is released only when the last blocking caller has hidden.
                UnitySingleton<PluginManager>.Instance.HideIndigator();
            }
        }
        else {
            if(_typeA != null) _typeA.SetActive(_visibledCount > 0);
        }

        if(_typeB != null) _typeB.SetActive(_asyncCount > 0 && UnitySingleton<CommonMainUI>.Instance.IsAttached);
        if(_black != null) _black.SetActive(_visibledCount > 0);
        UpdatePanel();
    }
    
    /// <summary>
    /// 有効化
    /// </summary>    
    public void Enable()
    {
        // Only sets the flag; the panel changes on the next Show or Hide, and the counters keep
        // counting while disabled.
        _enabled = true;
    }
    
    /// <summary>
    /// 無効化
    /// </summary>    
    public void Disable()
    {
        _enabled = false;
    }

    /// <summary>
    /// 表示を更新
    /// </summary>    
    private void UpdatePanel()
    {
        // The panel is active for any pending blocking show or an active TypeB.
        if(_enabled)
            _pannel.SetActive(_visibledCount > 0 || _typeB.activeSelf);
        else
            _pannel.SetActive(false);
    }

    /// <summary>
    /// シーンのロードを開始したタイミングで呼んでもらう
    /// </summary>
    public void BeginSceneLoad(string sceneName)
    {
        //シーン登録してここ通過
        if(_scenes.Exists(key => key == sceneName))
        {
            // The matching EndSceneLoad must pass the same scene name to balance this Show.
            Show();
        }
    }
    
    /// <summary>
    /// シーンのロードが終わったタイミングで呼んでもらう
    /// </summary>
    public void EndSceneLoad(string sceneName)
    {
        //シーン登録してここ通過
        if(_scenes.Exists(key => key == sceneName))
        {
            Hide();
        }
    }

    /// <summary>
    /// リクエスト開始したタイミングで呼んでもらう
    /// </summary>
    public void OnRequest(RequestType reqType)
    {
        //リクエストが登録してある
        if (_requestTypes.Exists(key => key == reqType))
        {
            // Registered types block; any other type except HEARTBEAT uses the async counter, and
            // HEARTBEAT is ignored entirely.
            Show();
        }
        else if (reqType != RequestType.HEARTBEAT) Show(true);
    }
    
    /// <summary>
    /// リクエストが終わったタイミングで呼んでもらう
    /// </summary>
    public void OnResponse(RequestType reqType)
    {
        //リクエストが登録してある
        if (_requestTypes.Exists(key => key == reqType))
        {
            // Mirrors OnRequest, so each request/response pair lands on the same counter.
            Hide();
        }
        else if (reqType != RequestType.HEARTBEAT) Hide(true);
    }

    /// <summary>
    /// 初期化
    /// </summary>    
    public void Start()
    {
        // The panel is created once and kept across scene loads by DontDestroyOnLoad below.
        _pannel = Instantiate(ResourceLoader.Load<GameObject>("BaseResourcesForRelease/Prefabs/Indigator")) as GameObject;
        // FindChild searches direct children by name only, so the prefab must have these three
        // children at the top level.
        _black    = _pannel.transform.FindChild("Black").gameObject;
        _typeA    = _pannel.transform.FindChild("TypeA").gameObject;
        _typeB    = _pannel.transform.FindChild("TypeB").gameObject;

        DontDestroyOnLoad(_pannel.gameObject);
        Attach();
    }

    /// <summary>
    /// UIルートのスケールを取得
    /// </summary>    
    private void Attach ()
    {
        // Without a UIRoot, both the panel and the manager's scale are left unchanged.
        UIRoot uiRoot = FindObjectOfType(typeof(UIRoot)) as UIRoot;
        
        //それがあったら
        if (uiRoot != null)
        {
            // The panel is parented to this manager, not to the UIRoot, so copying the root's
            // scale here and resetting the panel to unit scale makes the panel match the UI.
            this.transform.localScale = uiRoot.transform.localScale;
            
            _pannel.transform.parent	= this.transform;
            _pannel.transform.localScale	 = Vector3.one;
            _pannel.transform.localPosition	= Vector3.zero;
            _pannel.transform.localRotation	= Quaternion.identity;
        }
        
    }
}
