/*
 * A generic state machine for a singleton component. Subclasses queue state changes through the
 * state setter. Each frame, UpdateProc applies at most one queued change (exit, swap, restart the
 * timer, enter) and then calls OnUpdateState. It runs from Update or from LateUpdate, depending on
 * the flag passed to InitState. Nothing runs until InitState has been called.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class SingletonStateMachine<T1, T2> : UnitySingleton<T1> where T1:SingletonStateMachine<T1, T2> 
{
	private Queue<T2> stateQueue = new Queue<T2>();
	
	protected T2 currentState;
	protected float stateStartTime;
	protected bool isInitialized = false;
	
	protected bool lateUpdateFlag = false;
	protected bool isPaused = false;
	protected float pausingTime;
	
	protected SingletonStateMachine()
	{
	}
	

	protected T2 state
	{
		get { return currentState; }
		// Setting only queues the value; the getter keeps returning the old state until the next
		// UpdateProc dequeues it.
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
		if(lateUpdateFlag)
			return;
		
		UpdateProc();
	}
	
	public void LateUpdate()
	{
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
			
			// Adds the paused span to the start time so stateElapsedTime leaves it out: paused at
			// 10 s and resumed at 13 s, a start of 8 becomes 11.
			stateStartTime += (Time.time - pausingTime);
		}
	}

	private void UpdateProc() {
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

	protected void InitState(T2 initState, bool late_update_flag = false)
	{
		currentState = initState;
		stateStartTime = Time.time;
		isInitialized = true;
		lateUpdateFlag = late_update_flag;
	}

}
