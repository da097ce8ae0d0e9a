using UnityEngine;
using MaGuPacketLib;

public abstract class SceneObject : UnityBehaviour, IBackEventListener, IResponseReceiver
{
	public virtual void OnResponse(ResponsePacket resPacket) { }
	public virtual void OnAwakeScene() { }
	public virtual void OnStartScene() { }
	public virtual void OnUpdateScene() { }
	public virtual void OnDestroyScene() { }
	public virtual void OnBackEvent() { }
	public abstract void AwakeScene();


	/// <summary>
	/// Order matters. AwakeScene runs before the scene is registered for responses and back events,
	/// and OnAwakeScene runs after.
	/// </summary>
	public void Awake()
	{
		NMCrash.LeaveBreadcrumb(this.gameObject.name);

		AwakeScene();
		SceneManager.Instance.CurrentScene = this; // 씬을 찾기위해.. 씬매니저에 등록..
		NetManager.Instance.AddResponseReceiver(this); // 이 씬이 로드되면, 리스폰스리씨버 리스트에 등록됨(응답받는곳에..)
		Singleton<BackEventManager>.Instance.Register(this); // 뒤로가기 입력감지 여기에 등록..		
		this.OnAwakeScene();
	}

	public void Start()
	{
		this.OnStartScene();
		SceneCameras.CreateLetterBox(); // 레터 박스 결과..
	}

	public void OnDestroy()
	{
		this.OnDestroyScene();

		// While the app is quitting, the scene stays registered and CurrentScene is not cleared.
		if (!AppManager.IsQuit)
		{
			Singleton<BackEventManager>.Instance.UnRegister(this);
			NetManager.Instance.RemoveResponseReceiver(this);
			SceneManager.Instance.CurrentScene = null;
		}
	}

	public void Update()
	{
		this.UpdateInput();
		this.OnUpdateScene();
	}

	private void UpdateInput()
	{
		// The back key is read only on Android and in the Windows editor. It is ignored while the
		// indicator is visible.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WindowsEditor) // 안드로이드, 윈도우 에디터 이면
		{
			if (Input.GetKeyDown(KeyCode.Escape) && !UnitySingleton<IndigatorManager>.Instance.IsVisible) // esc 라면.. 그리고, 인디게이터가 보이지 않으면..
			{
				Singleton<BackEventManager>.Instance.Notify(); // 뒤로가기 통보..
			}
		}
	}
}
