// Stand-in for the Unity engine (UnityEngine.dll): yield instructions (WaitForSeconds, WaitForEndOfFrame, Coroutine, AsyncOperation).
using System.Collections;

namespace UnityEngine
{
    // 프레임 루프가 매 프레임 isDone 을 보는 것 (AsyncOperation, WWW)
    internal interface IAsyncWait
    {
        bool IsDone { get; }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { NextFrame, Seconds, EndOfFrame, Child, Poll }

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool done;
        internal Wait kind;
        internal int waitFrame;
        internal double until;
        internal IAsyncWait poll;
        internal Coroutine child;      // yield return IEnumerator 로 시작한 안쪽 코루틴
        internal Coroutine waiter;     // 이 코루틴이 끝나기를 기다리는 바깥 코루틴

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
        }
    }

    public class AsyncOperation : YieldInstruction, IAsyncWait
    {
        bool done;
        internal string scene;

        public bool isDone
        {
            get { return done; }
        }

        // 씬 로드는 allowSceneActivation 이 꺼져 있으면 0.9 에서 멈춘다 (Unity 처럼)
        public float progress
        {
            get { return done ? 1f : 0.9f; }
        }

        public bool allowSceneActivation { get; set; } = true;

        bool IAsyncWait.IsDone
        {
            get { return done; }
        }

        internal void Complete()
        {
            done = true;
        }
    }
}
