/*
 * Drives one top-menu button. InitBtnInfo wires the click callback, decides whether the arrow is
 * shown, and then hands off to RefreshBtnInfo, which can be called again later to change
 * visibility, icon and labels. RefreshBtnInfo switches between an icon-plus-label layout and a
 * label-only layout. StateChangeSprite swaps the background and arrow sprites for the three button
 * states.
 */
using UnityEngine;

public class CommonMenuBaseBtn : UnityBehaviour
{
	public enum eBtnState
	{
		NORMAL,
		DEFALUT,
		CLICK
	}

	private static readonly string _baseBtnBGClickName = "TopBtn_Back_Click";

	private static readonly string _baseBtnBGDefaultName = "TopBtn_Back_Default";

	private static readonly string _baseBtnBGNormalName = "TopBtn_Back_Normal";

	private static readonly string _topBtnArrowNormalName = "TopBtn_Icon_Arrow_Normal";

	private static readonly string _topBtnArrowClickName = "TopBtn_Icon_Arrow_Click";

	private static readonly int _normalFontSize = 20;

	private static readonly int _onlyLabelFontSize = 25;

	private static readonly Vector3 _normalLabelPos = new Vector3(0f, -37f, 0f);

	private static readonly Vector3 _onlyLabelPos = new Vector3(0f, 10f, 0f);

	public UISprite spriteTeamLogo_;

	public UISprite spriteBG_;

	public UISprite spriteIcon_;

	public UISprite spriteArrow_;

	public UILabel labelBtn_;

	public UILabel smallLabelBtn_;

	public UIButton btnClass_;

	private bool _isEnable;

	private bool _isFixed;

	/// <summary>
	/// Set true when iconName is empty and false once an icon is applied; it keeps its previous
	/// value when a team logo sprite is missing and the refresh returns early.
	/// </summary>
	private bool _isOnlyLabel;

	/// <summary>
	/// Setting this only records the flag; RefreshBtnInfo is what also shows or hides the
	/// GameObject.
	/// </summary>
	public bool IsEnable
	{
		get
		{
			return _isEnable;
		}
		set
		{
			_isEnable = value;
		}
	}

	public bool IsFixed
	{
		get
		{
			return _isFixed;
		}
	}

	public void InitBtnInfo(string iconName = "", string btnName = "", MonoBehaviour fctObj = null, string functionName = "", bool isFixed = false, bool isEnable = true)
	{
		_isFixed = isFixed;
		smallLabelBtn_.text = string.Empty;
		EventDelegate eventDelegate = new EventDelegate(fctObj, functionName);
		// The target method's first parameter receives this button's GameObject, so one handler
		// shared by several buttons can tell which was clicked. Each call adds another delegate to
		// onClick.
		eventDelegate.parameters[0].obj = base.gameObject;
		btnClass_.onClick.Add(eventDelegate);
		if (_isFixed)
		{
			spriteArrow_.gameObject.SetActive(true);
		}
		else
		{
			spriteArrow_.gameObject.SetActive(false);
		}
		RefreshBtnInfo(isEnable, iconName, btnName);
		StateChangeSprite(eBtnState.NORMAL);
	}

	public void RefreshBtnInfo(bool isEnable, string iconName = "", string btnName = "", string smallLabelText = "", bool isTeamLogo = false, string teamLogoAtlasName = "")
	{
		IsEnable = isEnable;
		base.gameObject.SetActive(IsEnable);
		// A disabled button is hidden and left at once, so its icon and labels keep their old
		// values.
		if (!IsEnable)
		{
			return;
		}
		if (iconName == string.Empty)
		{
			_isOnlyLabel = true;
			spriteTeamLogo_.gameObject.SetActive(false);
			spriteIcon_.gameObject.SetActive(false);
		}
		else
		{
			spriteTeamLogo_.gameObject.SetActive(isTeamLogo);
			spriteIcon_.gameObject.SetActive(!isTeamLogo);
			if (isTeamLogo)
			{
				// The atlas is loaded only when none is set or its name differs, so repeated
				// refreshes with the same atlas skip the load.
				if (spriteTeamLogo_.atlas == null || spriteTeamLogo_.atlas.name != teamLogoAtlasName)
				{
					spriteTeamLogo_.atlas = ResourceLoader.Load<UIAtlas>("Part_CommonUI/Atlas/" + teamLogoAtlasName);
				}
				spriteTeamLogo_.spriteName = iconName;
				if (spriteTeamLogo_.atlas.GetSprite(iconName) != null)
				{
					spriteTeamLogo_.MakePixelPerfect();
					// The scale is applied after MakePixelPerfect, so the logo ends at 0.6 of the
					// size taken from the sprite.
					spriteTeamLogo_.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
				}
				else
				{
					// If the atlas lacks iconName, nothing below runs: labels and _isOnlyLabel
					// stay as the previous refresh left them.
					return;
				}
			}
			else
			{
				spriteIcon_.spriteName = iconName;
				spriteIcon_.MakePixelPerfect();
			}
			_isOnlyLabel = false;
		}
		// In the label-only layout the text is centred at y 10 with size 25; otherwise it is
		// bottom-pivoted at y -37 with size 20, under the icon.
		if (_isOnlyLabel)
		{
			labelBtn_.pivot = UIWidget.Pivot.Center;
			labelBtn_.transform.localPosition = _onlyLabelPos;
			labelBtn_.fontSize = _onlyLabelFontSize;
		}
		else
		{
			labelBtn_.pivot = UIWidget.Pivot.Bottom;
			labelBtn_.transform.localPosition = _normalLabelPos;
			labelBtn_.fontSize = _normalFontSize;
		}
		labelBtn_.height = 75;
		labelBtn_.width = 126;
		labelBtn_.text = btnName;
		smallLabelBtn_.text = smallLabelText;
		smallLabelBtn_.MakePixelPerfect();
	}

	public void StateChangeSprite(eBtnState btnState)
	{
		switch (btnState)
		{
		case eBtnState.NORMAL:
			// The arrow sprite changes only for fixed buttons, since InitBtnInfo shows the arrow
			// only when fixed; NORMAL and DEFALUT differ only in background.
			if (IsFixed)
			{
				spriteArrow_.spriteName = _topBtnArrowNormalName;
			}
			spriteBG_.spriteName = _baseBtnBGNormalName;
			break;
		case eBtnState.DEFALUT:
			if (IsFixed)
			{
				spriteArrow_.spriteName = _topBtnArrowNormalName;
			}
			spriteBG_.spriteName = _baseBtnBGDefaultName;
			break;
		case eBtnState.CLICK:
			if (IsFixed)
			{
				spriteArrow_.spriteName = _topBtnArrowClickName;
			}
			spriteBG_.spriteName = _baseBtnBGClickName;
			break;
		}
	}
}
