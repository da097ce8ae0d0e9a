using UnityEngine;

// MonoBehaviour 싱글톤: 없으면 제 GameObject 를 만들고, 씬이 바뀌어도 남는다
public class UnitySingleton<T> : UnityBehaviour where T : UnitySingleton<T>
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (T)FindObjectOfType(typeof(T));
				if (_instance == null)
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _instance;
		}
	}

	// 처음 커밋의 상태 기계 (DerbyManager, CameraManager) 가 부르는 이름: Instance 와 같다
	public static T self
	{
		get { return Instance; }
	}

	public virtual void Awake()
	{
		if (_instance == null)
			_instance = (T)this;
		DontDestroyOnLoad(gameObject);
	}

	public void OnApplicationQuit()
	{
		_instance = null;
	}
}
