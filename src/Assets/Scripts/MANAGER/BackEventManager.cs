/*
 * Keeps back-button listeners as a stack. Register moves an already registered listener to the
 * top, and Notify calls only the top one without removing it, so each listener must UnRegister
 * itself when it closes.
 */
using System.Collections.Generic;

// 뒤로가기: 마지막에 등록된 리스너가 받는다
public class BackEventManager : Singleton<BackEventManager>
{
	private List<IBackEventListener> _listeners = new List<IBackEventListener>();

	public void Register(IBackEventListener listener)
	{
		_listeners.Remove(listener);
		_listeners.Add(listener);
	}

	public void UnRegister(IBackEventListener listener)
	{
		_listeners.Remove(listener);
	}

	public void Clear()
	{
		_listeners.Clear();
	}

	public void Notify()
	{
		if (_listeners.Count > 0)
			_listeners[_listeners.Count - 1].OnBackEvent();
	}
}
