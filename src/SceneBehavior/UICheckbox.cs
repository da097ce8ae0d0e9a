/*
 * Makes a set of NGUI toggles act as a radio group. Start gives them a shared group number, wires
 * change and click callbacks, and records the starting and base indices. After each click,
 * CheckToggle turns off the colliders of selected toggles so they cannot be clicked off. When
 * OnReverceBase_ is set, CheckToggle leaves colliders alone and re-selects the base toggle if none
 * is on.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICheckbox : UnityBehaviour
{
    //グループとして登録するチェックボックスを取得
    public UIToggle[] tglObjects_;
    //初期状態でクリック有効、無効にするTogle
    public UIToggle baseToggle_;
	public bool OnReverceBase_ = false;
    //基準トグルのインデックス
    private byte _baseObjectIdx = 0;

    //選択状態が変化したとき
    public List<EventDelegate> onChange = new List<EventDelegate>();
    //クリックに反応して変化したとき
    public List<EventDelegate> onClick = new List<EventDelegate>();
    
    public int Group = 0;

    private int _nowCheckIdx = -1;

    public int value
    {
        get 
        {
            // Returns the first toggle that is on, or 0 if none is, the same result as when the
            // first one is selected.
            int retIndex = 0;

            for(int i=0; i<tglObjects_.Length; ++i)
            {
                if( tglObjects_[i].value )
                {
                    retIndex = i;
                    break;
                }
            }

            return retIndex;
        }

        set
        {
            for(int i=0; i<tglObjects_.Length; ++i)
            {
                // Turns on only the matching toggle; an index outside the array turns them all
                // off.
                tglObjects_[i].value = value == i;
            }
        }
    }

    void Start() 
    {
        if (tglObjects_ != null && 0 < tglObjects_.Length)
        {
            if (baseToggle_ == null)
            {
                baseToggle_ = tglObjects_[0];
            }
        }

        for (byte cnt = 0; cnt < tglObjects_.Length; ++cnt )
        {
            if (tglObjects_[cnt] == baseToggle_)
            {
                _baseObjectIdx = cnt;    
            }
            //グループ設定
            tglObjects_[cnt].group = Group;
            //変化チェック
            NGUIUtil.SetEventOnChange(this, "OnChangeToggle", tglObjects_[cnt], new Object[0]);
            //クリック
            NGUIUtil.SetEventOnClick(this, "OnClickToggle", tglObjects_[cnt].GetComponent<UIButton>(), new Object[0]);

            // The last toggle with startsActive wins; if none has it, _nowCheckIdx falls back to 0
            // below.
            if( tglObjects_[cnt].startsActive )
            {
                _nowCheckIdx = cnt;
            }
        }

        if( _nowCheckIdx.Equals( -1 ) )
        {
            _nowCheckIdx = 0;
        }

        CheckToggle();
    }

    void CheckToggle()
    {
        int checkIndex = -1;

        for (byte cnt = 0; cnt < tglObjects_.Length; ++cnt)
        {
            if (tglObjects_[cnt].value)
            {
                checkIndex = cnt;
            }

            // Disabling a selected toggle's collider keeps the user from clicking it off.
            SetBoxColliderEnable(tglObjects_[cnt].gameObject, !tglObjects_[cnt].value);
        }

        //1つもONになっていなかったら
        if (checkIndex.Equals(-1))
        {
			//OnReverceBase_の場合は、baseToggle_を選択する
			if (OnReverceBase_)
			{
			    checkIndex = _baseObjectIdx;
			}
			else
			{
			    checkIndex = _nowCheckIdx;
			}
			
			// Without OnReverceBase_, checkIndex was just set to _nowCheckIdx, so this block runs
			// only in OnReverceBase_ mode.
			if (OnReverceBase_.Equals(true) || !_nowCheckIdx.Equals(checkIndex))
			{
            	for (byte cnt = 0; cnt < tglObjects_.Length; ++cnt)
            	{
					tglObjects_[cnt].value = (cnt == checkIndex) ? true : false;
            	    SetBoxColliderEnable(tglObjects_[cnt].gameObject, cnt != checkIndex);
				}
				_nowCheckIdx = checkIndex;
			}
        }
    }

    void SetBoxColliderEnable(GameObject go, bool isEnable)
    {
		// In OnReverceBase_ mode colliders never change, so a selected toggle can be clicked off,
		// and CheckToggle then selects the base toggle again.
		if (OnReverceBase_.Equals(false))
		{
	        go.GetComponent<BoxCollider>().enabled = isEnable;
		}
    }
    	
    void OnChangeToggle(GameObject go)
    {
        if (EventDelegate.IsValid(onChange))
        {
            EventDelegate.Execute(onChange);
        }
    }

    void OnClickToggle(GameObject go)
    {
        // Selection is corrected before onClick listeners run, so they see the adjusted state.
        CheckToggle();

        if (EventDelegate.IsValid(onClick))
        {
            EventDelegate.Execute(onClick);
        }
    }
}
