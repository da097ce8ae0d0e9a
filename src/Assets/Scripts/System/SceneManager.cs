/*
 * Tracks scene navigation. Next checks the configured lock list, records the current scene on a
 * history stack and starts an asynchronous load. Prev uses that stack only to decide whether to go
 * back, and then always returns to the top scene. MoveScene updates the previous and current names
 * before the load coroutine starts, so CurrentSceneName reports the target scene while it is still
 * loading. Awake registers a fixed set of scenes with the loading indicator once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneManager : UnitySingleton<SceneManager>
{
	private const string TOP_SCENE_NAME = "MainLobby";

	/// <summary>
	/// Holds scene names pushed by Next; its count decides IsCanPrev and whether Prev moves at all.
	/// </summary>
	private Stack<string> _histories = new Stack<string>();
	private string _prevSceneName = string.Empty; // 이전씬
	private string _currentSceneName = string.Empty; // 현재씬

	public bool IsCanPrev
	{
		get { return _histories.Count > 0; }
	}

	public string PrevSceneName
	{
		get { return _prevSceneName; }
	}

	public string CurrentSceneName
	{
		// Before the first MoveScene the stored name is empty, so the name comes from the level
		// Unity has loaded.
		get { return _currentSceneName == string.Empty ? Application.loadedLevelName : _currentSceneName; }
	}

	public SceneObject CurrentScene { get; set; }

	private string PrevSceneNameOfHistory
	{
		get { return _histories.Count <= 0 ? string.Empty : _histories.Peek(); }
	}

	public bool Next(string nextScene, bool saveHistory = true) // 다을씬으로 이동..
	{
		AppConfig.LockedScene lockedScene = null;

		if (IsLockedScene(nextScene, out lockedScene))
		{
			// 준비중인 화면
			SystemPopup.Create(SystemPopup.Type.OK, "알림", lockedScene.message, OnLockedScene);
			return false;
		}

		if (CurrentSceneName.Equals(nextScene)) // 같은씬 선택시..
		{
			return false;
		}

		if (saveHistory) 
		{
			// Going back to the scene just left replaces the top entry instead of growing the
			// stack, e.g. at C reached from B with history [A, B], Next("B") pops B and pushes C,
			// giving [A, C].
			if (_histories.Count > 0 && string.Equals(_prevSceneName, nextScene)) 
			{
				_histories.Pop();
			}

			// Pushed before MoveScene overwrites the current name.
			_histories.Push(CurrentSceneName); // 현재씬을 저장..	
		}

		MoveScene(nextScene); // 다음으로 이동

		return true;
	}

	public string Prev() // 이전..
	{
		string prevScene = null;

		// With any history, the popped entry is replaced: back listeners and the whole stack are
		// cleared and the move always goes to TOP_SCENE_NAME, which is returned; with empty
		// history nothing moves and null is returned.
		if (_histories.Count > 0)
		{
			prevScene = _histories.Pop();
			Singleton<BackEventManager>.Instance.Clear(); // 이벤트 정리
			_histories.Clear();
			prevScene = TOP_SCENE_NAME;
			MoveScene(prevScene);
		}

		return prevScene;
	}

	public void ForceReboot(string sceneName = "Intro") // 강제 인트로씬 으로 가라
	{
		// Clears session data and history so no back navigation survives the reboot.
		Session.Instance.Clear();
		this._histories.Clear();
		MoveScene(sceneName);
	}

	public bool IsLockedScene(string sceneName, out AppConfig.LockedScene lockedScene) // 클로즈드 베타..
	{
		string currentSceneName = CurrentSceneName;
		// While on Launch, Intro or Patch the lock list is not consulted, so every target is open.
		if (currentSceneName == "Launch" || currentSceneName == "Intro" || currentSceneName == "Patch")
		{
			lockedScene = null;
			return false;
		}

		AppConfig.LockedScene[] scenes = Singleton<AppManager>.Instance.Config.lockedScenes;
		// The first entry whose name matches wins; lockedScene is null whenever false is returned.
		for (int i = 0; i < scenes.Length; i++)
		{
			if (sceneName != scenes[i].name)
			{
				continue;
			}

			lockedScene = scenes[i];
			return true;
		}

		lockedScene = null;
		return false;
	}

	public void ResetHistories()
	{
		_histories.Clear();
	}

	private void OnLockedScene(bool confirm)
	{
	}

	private void MoveScene(string sceneName) // 씬이동
	{
		// The names change before loading starts, so a Next call during the load already compares
		// against the new scene.
		_prevSceneName = _currentSceneName;
		_currentSceneName = sceneName;
		StartCoroutine(LoadScene(sceneName));
	}

	private IEnumerator LoadScene(string sceneName)
	{
		IndigatorManager.Instance.BeginSceneLoad(sceneName);
		// One frame passes between BeginSceneLoad and the start of the level load.
		yield return null;

		AsyncOperation ao = Application.LoadLevelAsync(sceneName);
		while (!ao.isDone)
		{
			yield return null;
		}

		// EndSceneLoad runs only after loading finishes and the following frame has finished
		// rendering.
		yield return new WaitForEndOfFrame();
		IndigatorManager.Instance.EndSceneLoad(sceneName);
	}
	public void Awake()
	{
		
		base.Awake();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// one time setting registerScene
		IndigatorManager.Instance.RegisterScene(TOP_SCENE_NAME);
		IndigatorManager.Instance.RegisterScene("TeamInfoRoster");
		IndigatorManager.Instance.RegisterScene("TeamInfoItem");
		IndigatorManager.Instance.RegisterScene("TeamInfoFusion");
		IndigatorManager.Instance.RegisterScene("Shop");
		IndigatorManager.Instance.RegisterScene("Trade");
		IndigatorManager.Instance.RegisterScene("GiftBox");

		IndigatorManager.Instance.RegisterScene("Records");
		IndigatorManager.Instance.RegisterScene("HomerunDerbyLobby");
		// HomerunDerby is registered only when UseSystemIndigator is set.
		if (IndigatorManager.UseSystemIndigator)
		{
			IndigatorManager.Instance.RegisterScene("HomerunDerby");
		}
	}

	public void OnApplicationQuit()
	{
		Singleton<AppManager>.Instance.OnAppQuit();
		base.OnApplicationQuit();
	}
}
