/*
 * Sizes and places a three-part tooltip box next to a caller's transform, and fills up to three
 * colored text labels. The text comes from plain strings, dual-position ability bonuses, potential
 * or leadership table rows, or home-run-derby buff items. Every Show method first moves the popup
 * onto the caller and then goes through SetDescription, which measures the labels and wraps long
 * ones. SetDescription then calls RepositionDescription for height and vertical stacking, followed
 * by ResizeToolTip for width and horizontal screen clamping, both working on the sprite and label
 * transforms cached in Awake. An optional AutoClose coroutine hides the popup two seconds after
 * each show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

//using MaGuPacketLib.Table;

public class ToolTipPopup : UnityBehaviour
{
	/// <summary>
	/// Padding in pixels added on each side of the text block, both vertically and horizontally.
	/// </summary>
	private const float BLANK_SPACE = 20;
	/// <summary>
	/// Vertical spacing between consecutive non-empty labels, also used as the top margin above the
	/// first shown label.
	/// </summary>
	private const float TEXT_GAP = 20;
	/// <summary>
	/// Label width above which single-line text is split into two lines and the label is capped so
	/// it wraps by growing in height.
	/// </summary>
	private const int TEXT_MAX_WIDTH = 680;

	//------------------------------------------------------------
	// 	Inspector properties
	//------------------------------------------------------------
	public UILabel[] description_;

	/// <summary>
	/// Left, center and right background pieces; the center keeps its width and stays on the caller
	/// while the sides stretch to fit the text.
	/// </summary>
	public UISprite	leftBG_;
	public UISprite	centerBG_;
	public UISprite	rightBG_;

	//------------------------------------------------------------
	// 	Transform
	//------------------------------------------------------------
	private string _tempToolTipDescription = string.Empty;
	/// <summary>
	/// Transforms of description_ cached in Awake, index for index, so layout can move labels
	/// without repeated lookups.
	/// </summary>
	private Transform[] _descriptionTran;

	private Transform _leftBGTran;
	private Transform _centerBGTran;
	private Transform _rightBGTran;

	//------------------------------------------------------------
	// 	Fields
	//------------------------------------------------------------
	private int _largeWidth;
	private int _totalHeight;
	private int _totalWidth;
	private int _sideWidth;

	/// <summary>
	/// Running y coordinate while stacking labels from the top of the box downward.
	/// </summary>
	private float _labelPosY;

	/// <summary>
	/// Half of the assumed scene size; ResizeToolTip keeps the box inside the horizontal range -360
	/// to 360.
	/// </summary>
	private float _halfSceneWidth;
	private float _halfSceneHeight;

	//------------------------------------------------------------
	// 	Used Value
	//------------------------------------------------------------
	private int _validTextCount;

	private PotentialInfo _potenInfo;
	private LeadershipInfo _leadershipInfo;

	/// <summary>
	/// Created once and reused by every AutoClose run, so each show does not allocate a new wait
	/// object.
	/// </summary>
	private WaitForSeconds _autoCloseTime = new WaitForSeconds(2.0f);

	private Vector3 _sidePos = Vector3.zero;
	private Vector3 _diffPos = Vector3.zero;
	private Vector3 _tempSpritePos = Vector3.zero;

	/// <summary>
	/// Default colors for the first, second and third label, substituted whenever SetDescription
	/// receives default(Color).
	/// </summary>
	private Color32 desColor1 = new Color32(108, 44, 5, 255);
	private Color32 desColor2 = new Color32(36, 123, 157, 255);
	private Color32 desColor3 = new Color32(160, 12, 0, 255);

	private DerbyBuffItemInfo _buffItemInfo;
	/// <summary>
	/// Half the center sprite's width; each side piece is offset from the center by this amount
	/// plus its own width.
	/// </summary>
	private float _centerBGHalfSize;
	private float _diffX;

	//------------------------------------------------------------
	// 	Awake()
	//------------------------------------------------------------
	public void Awake()
	{
		// The sprite transforms and center half width are captured once here, so ResizeToolTip
		// does not see later changes to centerBG_'s width.
		_leftBGTran 	= leftBG_.transform;
		_centerBGTran 	= centerBG_.transform;
		_rightBGTran 	= rightBG_.transform;

		_descriptionTran = new Transform[description_.Length];
		for (int i = 0; i < description_.Length; i++)
		{
			_descriptionTran[i] = description_[i].transform;
		}

		_halfSceneWidth  	= 360;
		_halfSceneHeight 	= 640;

		_centerBGHalfSize 	= centerBG_.width * 0.5f;
	}

	//------------------------------------------------------------
	//  Method
	//------------------------------------------------------------
	public void ForceQuit()
	{		
		// Cancels a pending two-second timer by the same name used in SetDescription before hiding
		// the popup.
		StopCoroutine("AutoClose");
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Passing default(Color) for every label makes SetDescription fall back to desColor1..3;
	/// isAutoClose false keeps the tooltip open until ForceQuit or another show.
	/// </summary>
	public void ShowBasicText(Transform callObj, string des1, string des2 = "", string des3 = "", bool isAutoClose = true)
	{
		SetCommonTransform(callObj);
		var autoClose = isAutoClose;
		SetDescription(des1, des2, des3, default(Color), default(Color), default(Color), autoClose);
	}

	public void ShowDualPositionText(Transform callObj, int cardIndex, int perfectAbil)
	{
		DualPositionInfo info = TableManager.Instance.GetDualPositionInfo(cardIndex);

		string tempCalcValue = string.Empty;

		// Cards that are neither batters nor pitchers leave tempCalcValue empty, so the method
		// returns below without showing anything.
		if (TableManager.ExtractCategoryFromIndex(cardIndex) == (int)MaGuClientEnums.eCardCategory.Category_Batter)
		{
			int[] abilArr = new int[5];
			abilArr[0] = info.power + perfectAbil;
			abilArr[1] = info.contact + perfectAbil;
			abilArr[2] = info.speed + perfectAbil;
			abilArr[3] = info.thro + perfectAbil;
			abilArr[4] = info.defense + perfectAbil;

			for (int i = 0; i < abilArr.Length; i++)
			{
				// Maps array slot i to an ability name by offset from PlayerAbil_POW, which relies
				// on the five enum members following it in power, contact, speed, throw, defense
				// order.
				int index = (int)ePlayerAbility.PlayerAbil_POW + i;
				// Positive values get an explicit plus sign and the [FFFFFF] color tag, negatives
				// keep their own minus sign under [C11010], and zero is skipped; e.g. power 3 with
				// perfectAbil 2 yields a "+5" line.
				if (abilArr[i] > 0)
					tempCalcValue += "[FFFFFF]" + StringManager.Instance.Get(((ePlayerAbility)index).ToString()) + " +" + abilArr[i] + "[-]\n";
				else if (abilArr[i] < 0)
					tempCalcValue += "[C11010]" + StringManager.Instance.Get(((ePlayerAbility)index).ToString()) + " " + abilArr[i] + "[-]\n";
			}
		}
		else if (TableManager.ExtractCategoryFromIndex(cardIndex) == (int)MaGuClientEnums.eCardCategory.Category_Pitcher)
		{
			Dictionary<ePlayerAbility, int> abilDict = new Dictionary<ePlayerAbility, int>();
			// Stamina is the only pitcher ability that does not receive the perfectAbil bonus.
			abilDict.Add(ePlayerAbility.PlayerAbil_STA, info.stamina);
			abilDict.Add(ePlayerAbility.PlayerAbil_CONT, info.control + perfectAbil);
			abilDict.Add(ePlayerAbility.PlayerAbil_PITCHER_FAST_BALL, info.fastball + perfectAbil);
			abilDict.Add(ePlayerAbility.PlayerAbil_PITCHER_BREAKING_BALL, info.curvball + perfectAbil);

			foreach (var abil in abilDict)
			{
				if (abil.Value > 0)
					tempCalcValue += "[FFFFFF]" + StringManager.Instance.Get(abil.Key.ToString()) + " +" + abil.Value + "[-]\n";
				else if (abil.Value < 0)
					tempCalcValue += "[C11010]" + StringManager.Instance.Get(abil.Key.ToString()) + " " + abil.Value + "[-]\n";
			}
		}

		// With nothing nonzero to list, the popup is neither moved nor shown.
		if (tempCalcValue.Length == 0)
			return;

		// Drops the trailing newline added after the last ability line.
		tempCalcValue = tempCalcValue.Remove(tempCalcValue.Length - 1, 1);

		SetCommonTransform(callObj);
		Color tempColor = new Color(1, 1, 1, 1.0f);
		SetDescription(tempCalcValue, string.Empty, string.Empty, tempColor, tempColor, tempColor);

	}

	public void ShowPotentialText(Transform callObj, int cardIndex, int potenIndex, MaGuPacketLib.Enum.eCardGrade grade)
	{
		if (potenIndex == 0) return;

		SetCommonTransform(callObj);

		// 브리핑 이후로는 가능한 포텐셜만 보여주기로 했다.
		if (TableManager.IsProspectCard((int)grade) == true) // 대형주급 (스페셜 포텐여부만 판단)
		{
			SetPotential(potenIndex);
		}
		else if (TableManager.IsChangeableCard((int)grade) == true)	// 변경되는 신인카드
		{
			SetPotential(potenIndex);
		}
		// 스태프 카드는 리더쉽
		else if (TableManager.IsStaffCard(cardIndex) == true)
		{
			// Reached only when the grade is neither prospect nor changeable, so those grade
			// checks take priority over the staff check.
			SetLeadership(potenIndex);
		}
		else
		{
			SetPotential(potenIndex);
		}
	}

	//---------------------------------------------------------------------------------------
	//홈런더비
	public void ShowDerbyBuffItemText(Transform callObj, int selectIndex)
	{
		SetCommonTransform(callObj);

		_buffItemInfo = null;
		// The table is keyed one higher than the zero-based selection, so selectIndex 0 reads buff
		// item 1.
		_buffItemInfo = TableManager.Instance.GetDerbyBuffItemInfo(selectIndex + 1);

		if (_buffItemInfo == null )
		{
			// The popup was already moved by SetCommonTransform; an unknown item hides it instead
			// of showing stale text.
			gameObject.SetActive(false);
			return;
		}

		_tempToolTipDescription = _buffItemInfo.toolTip;
		// Keeps only the text before the first newline; e.g. "Power up\nLasts 3 rounds" becomes
		// "Power up".
		if (_tempToolTipDescription.Contains("\n") == true)
		{
			int index = _tempToolTipDescription.IndexOf("\n");
			_tempToolTipDescription = _tempToolTipDescription.Remove(index, _tempToolTipDescription.Length - index);
		}

		// The second label shows the item's price formatted into the localized string.
		SetDescription(_tempToolTipDescription, string.Format(StringManager.Instance.Get("HOMERUNDERBY_TOOLTIP_GUNY"), _buffItemInfo.price));
	}

	private void SetLeadership(int potenIndex)
	{
		_leadershipInfo = TableManager.Instance.GetLeadershipInfo(potenIndex);
		// A missing row returns before SetDescription, so the popup stays moved but keeps its
		// previous text and visibility.
		if (_leadershipInfo == null) return;

		SetDescription(_leadershipInfo.descBasic, _leadershipInfo.descDetail, _leadershipInfo.descException);
	}

	private void SetPotential(int potenIndex)
	{
		_potenInfo = TableManager.Instance.GetPotentialInfo(potenIndex);
		if (_potenInfo == null) return;

		string descriptionTemp = _potenInfo.descException;
		// The dual-position warning is prepended to the third label, with a newline only when
		// exception text follows it.
		if (_potenInfo.activeOnDualPos == false)
		{
			string dualPositionWarning = StringManager.Instance.Get("POTENTIAL_TOOLTIP_DUALPOSITION_WARNING");
			if (_potenInfo.descException.Length > 0) dualPositionWarning += '\n';
			descriptionTemp = dualPositionWarning + _potenInfo.descException;
		}
		SetDescription(_potenInfo.descBasic, _potenInfo.descDetail, descriptionTemp);
	}

	private void SetDescription(string text1, string text2 = "", string text3 = "", Color color1 = default(Color), Color color2 = default(Color), Color color3 = default(Color), bool isAutoClose = true)
	{
		// default(Color) is transparent black and means "use the default", so a caller cannot
		// request that exact color.
		if (color1 == default(Color)) color1 = desColor1;
		if (color2 == default(Color)) color2 = desColor2;
		if (color3 == default(Color)) color3 = desColor3;

		// Activated before the StartCoroutine at the end, which Unity does not allow on an
		// inactive object.
		gameObject.SetActive(true);

		// Width, Heigth 를 0으로 초기화시키는 이유는 MakePixelPerfect() 함수 쓰기 위해서
		for (int i = 0; i < description_.Length; i++)
		{
			description_[i].width 	= 0;
			description_[i].height	= 0;
			description_[i].overflowMethod = UILabel.Overflow.ResizeFreely;
		}

		// Collapses every run of spaces to one, so the word split below gets no empty words from
		// repeated spaces.
		text1 = Regex.Replace (text1, "( +)", " ");
		text2 = Regex.Replace (text2, "( +)", " ");
		text3 = Regex.Replace (text3, "( +)", " ");

		// Indexes 0 to 2 are written directly, so description_ must hold at least three labels.
		description_[0].text 	= text1;
		description_[1].text 	= text2;
		description_[2].text 	= text3;

		description_[0].color 	= color1;
		description_[1].color 	= color2;
		description_[2].color 	= color3;

		description_[0].MakePixelPerfect();
		description_[1].MakePixelPerfect();
		description_[2].MakePixelPerfect();

		for (int i = 0; i < description_.Length; i++)
		{
			// A label wider than TEXT_MAX_WIDTH whose height equals one line of its font is
			// rebalanced into two lines at a word boundary.
			if (description_[i].width > TEXT_MAX_WIDTH &&
				description_[i].height == description_[i].fontSize)
			{
				string subject = description_[i].text;
				string line1   = string.Empty;
				string line2   = string.Empty;

				string[] arrSubject = subject.Split(' ');
				for (byte j = 0; j < arrSubject.Length; ++j)
				{
					// Words go to line1 until it reaches half the text's length, checked before
					// each append; e.g. "aa bbb cc dddd" (14 chars, half 7) gives line1 "aa bbb
					// cc" and line2 "dddd".
					if (line1.Length < subject.Length / 2)
					{
						if (line1.Length.Equals(0))
						{
							line1 += arrSubject[j];
						}
						else
						{
							line1 += string.Format(" {0}", arrSubject[j]);
						}
					}
					else
					{
						if (line2.Length.Equals(0))
						{
							line2 += arrSubject[j];
						}
						else
						{
							line2 += string.Format(" {0}", arrSubject[j]);
						}
					}
				}

				description_[i].text = string.Format("{0}\n{1}", line1, line2);
			}

			// If the label is still too wide, its width is fixed at the maximum and it grows
			// downward to wrap instead.
			if (description_[i].width > TEXT_MAX_WIDTH)
			{
				description_[i].overflowMethod 	= UILabel.Overflow.ResizeHeight;
				description_[i].width 			= TEXT_MAX_WIDTH;
			}
		}

		// Heights and vertical positions must be set before ResizeToolTip, which then shifts the
		// already placed labels sideways.
		RepositionDescription();
		ResizeToolTip();

		// Any earlier timer is cancelled on every show, even when isAutoClose is false, and a
		// fresh two-second timer starts only when it is true.
		StopCoroutine("AutoClose");
		if (isAutoClose == true)
		{
			StartCoroutine("AutoClose");
		}
	}

	private void RepositionDescription()
	{
		// 토탈 길이와 유효한 텍스트의 수를 구한다.
		_totalHeight    = 0;
		// Only non-empty labels add their height and count, so gaps are added only between labels
		// that are shown.
		_validTextCount = 0;
		for (int i = 0; i < description_.Length; i++)
		{
			if (description_[i].text == string.Empty)
			{
				continue;
			}

			_totalHeight += description_[i].height;
			_validTextCount++;
		}

		// 유효한 텍스트들의 갭
		_validTextCount--;
		// One gap fewer than the label count; e.g. heights 30, 60 and 30 give 120 + 40 for gaps +
		// 40 padding + 25 = 225.
		_totalHeight += (int)(TEXT_GAP * _validTextCount);

		// 양쪽의 블랭크 공간
		_totalHeight += (int)(BLANK_SPACE * 2);

		_totalHeight += 25; // aroow size

		leftBG_.height = _totalHeight;
		centerBG_.height = _totalHeight;
		rightBG_.height = _totalHeight;

		// With that total, the first label sits at 205, the next at 205 - (30 + 20) = 155 and the
		// last at 155 - (60 + 20) = 75; empty labels keep their old position.
		_labelPosY = (float)_totalHeight - TEXT_GAP;

		// 라벨의 갭과 라벨의 높이에 의해 포지션 정의
		for (int i = 0; i < _descriptionTran.Length; i++)
		{
			if (description_[i].text == string.Empty)
			{
				continue;
			}

			_descriptionTran[i].localPosition = new Vector3(0, _labelPosY, 0);
			_labelPosY -= description_[i].height + TEXT_GAP;
		}
	}

	private void ResizeToolTip()
	{
		// 라벨들중 가장 큰 길이를 구한다
		_largeWidth = 0;
		_sideWidth  = 0;
		// The widest label sets the box width, whether or not its text is empty.
		for (int i = 0; i < description_.Length; i++)
		{
			if (_largeWidth < description_[i].width)
			{
				_largeWidth = description_[i].width;
			}
		}

		// 토탈 가로 길이
		_totalWidth = (int)BLANK_SPACE + (int)BLANK_SPACE + _largeWidth;

		// 토탈 가로 길이에 의해 백그라운드 이미지의 리사이징
		_sideWidth 			= (int)((_totalWidth - centerBG_.width) * 0.5f);
		// e.g. a widest label of 300 gives a total of 340; with a 40-wide center piece each side
		// is 150 wide and sits 150 + 20 = 170 from the center.
		leftBG_.width 		= _sideWidth;
		rightBG_.width 		= _sideWidth;

		// 포지션 조정
		_sidePos = new Vector3(_sideWidth + _centerBGHalfSize, 0, 0);
		_centerBGTran.localPosition = Vector3.zero;
		_leftBGTran.localPosition  = -_sidePos;
		_rightBGTran.localPosition = _sidePos;

		// The right piece's world x is scaled by 640 and compared with 360; past that limit, both
		// sides and all labels shift left by the excess while the center stays on the caller.
		_tempSpritePos = new Vector3(_rightBGTran.position.x * _halfSceneHeight, _rightBGTran.position.y * _halfSceneHeight, 0);

		if (_tempSpritePos.x > _halfSceneWidth)
		{
			_diffX   = _tempSpritePos.x - _halfSceneWidth;
			_diffPos = new Vector3(_diffX, 0, 0);

			_rightBGTran.localPosition -= _diffPos;
			_leftBGTran.localPosition  -= _diffPos;
			// The left piece gains exactly the width the right piece loses, so the summed width of
			// the sides is unchanged.
			rightBG_.width -= (int)_diffX;
			leftBG_.width  += (int)_diffX;

			for (int i = 0; i < _descriptionTran.Length; i++)
			{
				_descriptionTran[i].localPosition += -_diffPos;
			}
		}

		_tempSpritePos = new Vector3(_leftBGTran.position.x * _halfSceneHeight, _rightBGTran.position.y * _halfSceneHeight, 0);

		// This mirrors the right-edge case, shifting everything right by the amount the left piece
		// passes -360.
		if (_tempSpritePos.x < -_halfSceneWidth)
		{
			_diffX   = -_halfSceneWidth - _tempSpritePos.x;
			_diffPos = new Vector3(_diffX, 0, 0);

			_rightBGTran.localPosition += _diffPos;
			_leftBGTran.localPosition  += _diffPos;
			rightBG_.width 	+= (int)_diffX;
			leftBG_.width  	-= (int)_diffX;

			for (int i = 0; i < _descriptionTran.Length; i++)
			{
				_descriptionTran[i].localPosition += _diffPos;
			}
		}
	}

	private void SetCommonTransform(Transform callObj)
	{
		// Only the world position follows the caller; rotation and scale are reset so layout works
		// in unscaled local units.
		transform.position 		= callObj.position;
		transform.localRotation = Quaternion.identity;
		transform.localScale 	= Vector3.one;
	}

	private IEnumerator AutoClose()
	{
		// Hides the popup after the cached two-second wait unless a StopCoroutine on "AutoClose"
		// cancels it first.
		yield return _autoCloseTime;
		gameObject.SetActive(false);
	}
}
