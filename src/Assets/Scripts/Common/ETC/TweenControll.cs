/*
 * Replays a TweenPosition between its authored endpoints, starting from wherever the object is
 * now, and scales the duration so the speed matches the authored tween. Init copies the tween's
 * from, to and duration into the original fields, and Start calls it only if it has not run yet.
 * OnTween then builds each run from those stored values through SetTweenPosition.
 */
using UnityEngine;

/// <summary>
/// Tween Position을 제어
/// </summary>
public class UITweenPositionControl : UnityBehaviour
{
    public Vector3 originalTweenFrom;
    public Vector3 originalTweenTo;
    public float originalDuration;

    private TweenPosition _tweenPosition;
    private bool _initThis;

    /// <summary>
    /// Gets the TweenPosition on this object on first use, and adds one if there is none.
    /// </summary>
    public TweenPosition TweenPos
    {
        get
        {
            if (_tweenPosition == null)
            {
                _tweenPosition = GetComponent<TweenPosition>();
            }

            if (_tweenPosition == null)
            {
                _tweenPosition = gameObject.AddComponent<TweenPosition>();
            }

            return _tweenPosition;
        }
    }

    public void Start()
    {
        if (_initThis == false)
            Init();
    }

    /// <summary>
    /// Calling this before Start lets OnTween work earlier; calling it again stores whatever the
    /// tween holds at that point, including endpoints set by an earlier OnTween.
    /// </summary>
    public void Init()
    {
        originalTweenFrom = TweenPos.from;
        originalTweenTo = TweenPos.to;
        originalDuration = TweenPos.duration;

        _initThis = true;
    }

    /// <summary>
    /// Tween Position이 발동한다.
    /// from과 to를 갔다가 되돌아와도 일정 시간이 소모된다.
    /// </summary>
    /// <param name="toggle"> true : tween_From -> tween_To / false : tween_To -> tween_From </param>
    /// <param name="positionCheck"> true : 현재 위치에서 출발 </param>
    public void OnTween(bool toggle, bool positionCheck = true)
    {
        if (toggle)
        {
            SetTweenPosition((positionCheck? transform.localPosition : originalTweenFrom), originalTweenTo);

        }
        else
        {
            SetTweenPosition((positionCheck ? transform.localPosition : originalTweenTo), originalTweenFrom);
        }
    }


    /// <summary>
    /// Each axis time is that axis' distance times originalDuration divided by the authored
    /// distance on that axis, and the longest time wins. Authored x 0 to 200 over 0.5 s, starting
    /// at x 50 toward 200, gives 150 * 0.5 / 200 = 0.375 s; axes with no authored movement
    /// contribute 0.
    /// </summary>
    private void SetTweenPosition(Vector3 startPos, Vector3 goalPos)
    {
        float xTime;
        float yTime;
        float zTime = 0;

        // x time
        float originFromToDiffPosX = Mathf.Max(originalTweenFrom.x - originalTweenTo.x, originalTweenTo.x - originalTweenFrom.x);
        if (originFromToDiffPosX == 0)
        {
            xTime = 0;
        }
        else
        {
            float fromToDiffPosX = Mathf.Max(goalPos.x - startPos.x, startPos.x - goalPos.x);
            xTime = fromToDiffPosX * originalDuration / originFromToDiffPosX;
        }

        // y time
        float originFromToDiffPosY = Mathf.Max(originalTweenFrom.y - originalTweenTo.y, originalTweenTo.y - originalTweenFrom.y);
        if (originFromToDiffPosY == 0)
        {
            yTime = 0;
        }
        else
        {
            float fromToDiffPosY = Mathf.Max(goalPos.y - startPos.y, startPos.y - goalPos.y);
            yTime = fromToDiffPosY * originalDuration / originFromToDiffPosY;
        }

        // z time
        float originFromToDiffPosZ = Mathf.Max(originalTweenFrom.z - originalTweenTo.z, originalTweenTo.z - originalTweenFrom.z);
        if (originFromToDiffPosZ == 0)
        {
            zTime = 0;
        }
        else
        {
            float fromToDiffPosZ = Mathf.Max(goalPos.z - startPos.z, startPos.z - goalPos.z);
            zTime = fromToDiffPosZ * originalDuration / originFromToDiffPosZ;
        }

        float duration = Mathf.Max(new float[] { xTime, yTime, zTime });

        TweenPos.from = startPos;
        TweenPos.to = goalPos;
        TweenPos.duration = duration;
        TweenPos.ResetToBeginning();  // 개체를 시작지점으로 리셋
        TweenPos.enabled = true;

    }
}
