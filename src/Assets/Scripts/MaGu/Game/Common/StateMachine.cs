/*
 * The same queued state machine as the singleton variant, for an ordinary component. State
 * assignments are queued and applied one per frame in UpdateProc, which exits the old state,
 * resets the timer, enters the new one and then runs OnUpdateState. Unlike the singleton variant,
 * Update and LateUpdate return early while paused, so no transitions or per-state updates happen
 * until Replay.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class StateMachine<T> : UnityBehaviour
{
	protected T currentState;
	protected float stateStartTime;
	protected bool isInitialized = false;

	protected bool lateUpdateFlag = false;
	protected bool isPaused = false;
	protected float pausingTime;

	private Queue<T> stateQueue = new Queue<T>();
	
	protected StateMachine()
	{
	}
	
	protected T state
	{
		get { return currentState; }
		set { stateQueue.Enqueue(value); }
	}
	
	protected float stateElapsedTime
	{
		get { return (Time.time - stateStartTime);  }
	}
	
	protected abstract void OnEnterState();
	protected abstract void OnUpdateState();
	protected abstract void OnExitState();
	
	
	public void Update()
	{
        if (isPaused)
            return;

		if(lateUpdateFlag)
			return;
		
		UpdateProc();
	}
	
	public void LateUpdate()
	{
		if (isPaused)
			return;

		if(!lateUpdateFlag)
			return;
		
		UpdateProc();
	}
	
	public virtual void Pause()
	{
		if(!isPaused)
		{
			pausingTime = Time.time;
			isPaused = true;
		}
	}
	
	public virtual void Replay()
	{
		if(isPaused == true)
		{
			isPaused = false;
			
			// Adds the paused duration to the start time so stateElapsedTime resumes where it
			// stopped.
			stateStartTime += (Time.time - pausingTime);
		}
	}
	
	protected void UpdateProc() 
	{
		if(!isInitialized)
			return;
		
		if(stateQueue.Count > 0)
		{
			OnExitState();
			currentState = stateQueue.Dequeue();
			stateStartTime = Time.time;
			OnEnterState();
		}
		
		OnUpdateState();
	}
	
	protected void InitState(T initState, bool late_update_flag = false)
	{
		currentState = initState;
		stateStartTime = Time.time;
		isInitialized = true;
		lateUpdateFlag = late_update_flag;
	}

	/// <summary>
	/// Public entry for outside callers; the change takes effect on the next UpdateProc, not at
	/// once.
	/// </summary>
	public void SetState(T nextState) 
	{
		state = nextState;
	}

}
