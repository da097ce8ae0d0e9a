/*
 * A popup for choosing how many normal, special and rare cards an automatic pack takes, with the
 * three counts together limited to nine. Each count is shown by a panel that slides one 90-unit
 * cell per step, driven by three pairs of minus and plus buttons. After every change the buttons
 * are enabled or disabled from the counts. SetOptionValue loads the starting values, and an Okay
 * click hands the counts to the fusion screen. The back key closes the popup without applying
 * them.
 */
using System;

using UnityEngine;

public class FusionAutoPackOptionPopup : UnityBehaviour, IBackEventListener, IPopupWindow
{
    /// <summary>
    /// Width of one number cell; panel offsets and label positions are multiples of it.
    /// </summary>
    private const float _cellWidth = 90f;
    /// <summary>
    /// Upper bound both for each count and for their sum.
    /// </summary>
    private const int _maxValue = 9;

    public UIPanel nScrollPanel_;
    public UIPanel sScrollPanel_;
    public UIPanel rScrollPanel_;
    public UIButton[] scrollBtnArr_;
    public UILabel[] normalLabel_;
    public UILabel[] specialLabel_;
    public UILabel[] rareLabel_;

    private float _scrollSpeed = 15f;
    private Vector3[] _movePos;
    private int _normalValue = 0;
    private int _specialValue = 0;
    private int _rareValue = 0;
    private int _totalValue = 0;

    public void Awake()
    {
        // One offset per value from 0 to 9: value n moves the panel to x = -90n, so value 3 gives
        // -270.
        _movePos = new Vector3[10];
        for (int ix = 0;ix < _movePos.Length;ix++)
        {
            _movePos[ix] = new Vector3(ix * -_cellWidth, 0.0f, 0.0f);
        }
    }

    #region IPopupWindow Methods...
    public void OnOpenedPopup(GameObject popup)
    {
        Singleton<BackEventManager>.Instance.Register(this);
    }

    public bool OnClosedPopup()
    {
        Singleton<BackEventManager>.Instance.UnRegister(this);
        return true;
    }

    public void OnBackEvent()
    {
        ClickOkCancel(null);
    }
    #endregion

    public void Start()
    {
        InitLabels();
    }

    public void ClickScrollBtn(GameObject obj)
    {
        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);

        // Button objects must be named 0 to 5: even names decrease and odd names increase, for
        // normal, special and rare in that order; a non-numeric name makes int.Parse throw.
        switch (int.Parse(obj.name)) 
        {
            case 0: // 일반 -
                --_normalValue;
                if (_normalValue < 0) _normalValue = 0;
                SpringPanel.Begin(nScrollPanel_.gameObject , _movePos[_normalValue], _scrollSpeed);
                break;
            case 1: // 일반 +
                // The check uses the total from before this click, so an increase is allowed only
                // while the sum is below 9.
                if (IsIncreasePossible()) 
                {
                    ++_normalValue;
                    if (_normalValue > _maxValue) _normalValue = _maxValue;
                    SpringPanel.Begin(nScrollPanel_.gameObject, _movePos[_normalValue], _scrollSpeed);
                }
                break;
            case 2: // 특수 -
                --_specialValue;
                if (_specialValue < 0) _specialValue = 0;
                SpringPanel.Begin(sScrollPanel_.gameObject, _movePos[_specialValue], _scrollSpeed);
                break;
            case 3: // 특수 +
                if (IsIncreasePossible())
                {
                    ++_specialValue;
                    if (_specialValue > _maxValue) _specialValue = _maxValue;
                    SpringPanel.Begin(sScrollPanel_.gameObject, _movePos[_specialValue], _scrollSpeed);
                }
                break;
            case 4: // 레어 -
                --_rareValue;
                if (_rareValue < 0) _rareValue = 0;
                SpringPanel.Begin(rScrollPanel_.gameObject, _movePos[_rareValue], _scrollSpeed);
                break;
            case 5: // 레어 +
                if (IsIncreasePossible())
                {
                    ++_rareValue;
                    if (_rareValue > _maxValue) _rareValue = _maxValue;
                    SpringPanel.Begin(rScrollPanel_.gameObject, _movePos[_rareValue], _scrollSpeed);
                }
                break;
        }
        // The total is recomputed after every click, and the button states follow from it.
        _totalValue = _normalValue + _specialValue + _rareValue;
        CheckScrollBtnEnable();
    }

    private void InitLabels()
    {
        Vector3 pos = Vector3.zero;
        // The special and rare label arrays must be at least as long as normalLabel_, and
        // normalLabel_ must have at most the ten offsets.
        for (int ix = 0;ix < normalLabel_.Length;ix++)
        {
            // Label n sits at +90n inside the panel, the mirror of the offset for value n, so
            // sliding the panel to value n brings label n to x = 0.
            pos = new Vector3(Mathf.Abs(_movePos[ix].x), 0.0f, 0.0f);
            normalLabel_[ix].transform.localPosition = pos;
            normalLabel_[ix].text = ix.ToString();

            specialLabel_[ix].transform.localPosition = pos;
            specialLabel_[ix].text = ix.ToString();

            rareLabel_[ix].transform.localPosition = pos;
            rareLabel_[ix].text = ix.ToString();
        }
    }

    /// <summary>
    /// False once the three counts add up to 9.
    /// </summary>
    private bool IsIncreasePossible()
    {
        if((_maxValue - _totalValue) <= 0)
            return false;
        return true;
    }

    private void CheckIncreaseBtnEnable()
    {
        bool isEnable = IsIncreasePossible();
        for (int ix = 0;ix < scrollBtnArr_.Length;ix++)
        {
            // Odd indices are the increase buttons, and they switch together because they share
            // the one total limit.
            if (ix % 2 == 0) continue;
            scrollBtnArr_[ix].isEnabled = isEnable;
        }
    }

    /// <summary>
    /// Each decrease button is disabled while its count is 0.
    /// </summary>
    private void CheckDecreaseBtnEnable()
    {
        if (_normalValue <= 0)
        {
            scrollBtnArr_[0].isEnabled = false;
        }
        else
        {
            scrollBtnArr_[0].isEnabled = true;
        }

        if (_specialValue <= 0)
        {
            scrollBtnArr_[2].isEnabled = false;
        }
        else
        {
            scrollBtnArr_[2].isEnabled = true;
        }

        if (_rareValue <= 0)
        {
            scrollBtnArr_[4].isEnabled = false;
        }
        else
        {
            scrollBtnArr_[4].isEnabled = true;
        }
    }

    private void CheckScrollBtnEnable()
    {
        CheckDecreaseBtnEnable();
        CheckIncreaseBtnEnable();
    }

    /// <summary>
    /// Places the panels at once, without the spring animation, and sets each clip offset to the
    /// opposite of the panel offset so the clipped area stays in the same place on screen.
    /// </summary>
    public void RefreshPopup()
    {
        nScrollPanel_.transform.localPosition = _movePos[_normalValue];
        sScrollPanel_.transform.localPosition = _movePos[_specialValue];
        rScrollPanel_.transform.localPosition = _movePos[_rareValue];
        nScrollPanel_.clipOffset = new Vector2(-_movePos[_normalValue].x, 0.0f);
        sScrollPanel_.clipOffset = new Vector2(-_movePos[_specialValue].x, 0.0f);
        rScrollPanel_.clipOffset = new Vector2(-_movePos[_rareValue].x, 0.0f);
        
        CheckScrollBtnEnable();
    }

    public void ClickOkCancel(GameObject obj)
    {
        UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);

        // Only a button named Okay applies the counts; a back event passes null and just closes
        // the popup.
        if (obj != null && obj.name.Equals("Okay"))
        { 
	        UnitySingleton<TeamInfoManager>.Instance.FusionRoot.UpdateAutoPackInfoLabel(_normalValue, _specialValue, _rareValue);
        }
        UnitySingleton<PopupControl>.Instance.Close(this);
    }

    public void SetOptionValue(int nVal, int sVal, int rVal)
    {
        // A sum above 9 is rejected: the total is reset to 0, the popup object is deactivated, and
        // the three counts keep their previous values.
        _totalValue = nVal + sVal + rVal;
        if (_totalValue > _maxValue)
        {
            _totalValue = 0;
            gameObject.SetActive(false);
            return;
        }
        _normalValue = nVal;
        _specialValue = sVal;
        _rareValue = rVal;
        
        RefreshPopup();
    }
}
