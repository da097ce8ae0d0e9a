/*
 * Fills a category button in one of three layouts from CategoryData. A set-deck slot index shows
 * that deck's team logo, league label and numbered title. An empty sprite name shows a text-only
 * title, and otherwise an icon with a title is shown. Because the set-deck path swaps the icon
 * atlas, the original atlas is remembered on first use and restored for the icon layout.
 */
using UnityEngine;

public abstract class CategoryButtonBase : UnityBehaviour
{
	public UISprite buttonBackground_ = null;
	public UILabel fontOnlyTitle_ = null;
	public UISprite iconImage_ = null;
	public UILabel categoryTitle_ = null;
	public UILabel subCategoryLabel_ = null;

	private CategoryButtonPanel.CategoryData _categoryData = null;
	private UIAtlas _iconImage_BaseAtlas = null;

	protected CategoryButtonPanel.CategoryData CategoryData
	{
		get
		{
			return this._categoryData;
		}
	}

	public string CategoryKey
	{
		get
		{
			return this.CategoryData.CategoryKey;
		}
	}

	public void SetCategoryButton(CategoryButtonPanel.CategoryData pCategoryData)
	{
		// Cached only once, before any set-deck atlas can replace it, so later calls can restore
		// the original atlas.
		if (this._iconImage_BaseAtlas == null) this._iconImage_BaseAtlas = this.iconImage_.atlas;

		this._categoryData = pCategoryData;

		// The set-deck layout returns early, so it keeps its own league text in subCategoryLabel_
		// instead of the clearing at the end.
		if (SetSetdeckIcon(pCategoryData.SetdeckSlotIndex))
		{
			return;
		}
		else if (string.IsNullOrEmpty(pCategoryData.SpriteName))
		{
			this.fontOnlyTitle_.text = pCategoryData.StringsKey;
			this.fontOnlyTitle_.gameObject.SetActive(true);
			this.iconImage_.gameObject.SetActive(false);
			this.categoryTitle_.gameObject.SetActive(false);
		}
		else
		{
			this.categoryTitle_.text = pCategoryData.StringsKey;
			this.iconImage_.atlas = this._iconImage_BaseAtlas;
			this.iconImage_.spriteName = pCategoryData.SpriteName;
			this.iconImage_.MakePixelPerfect();
			this.fontOnlyTitle_.gameObject.SetActive(false);
			this.iconImage_.gameObject.SetActive(true);
			this.categoryTitle_.gameObject.SetActive(true);
		}

		this.subCategoryLabel_.text = string.Empty;
	}

	private bool SetSetdeckIcon(int deckIndex)
	{
		// Only slot indexes 0 to 2 take this path; any other index, or a missing atlas frame,
		// falls back to the ordinary layouts.
		if (deckIndex < 0 || 2 < deckIndex)
		{
			return false;
		}

		GameObject atlasFrame = SetdeckUtil.GetSetdeckAtlasFrame();
		if (atlasFrame == null)
		{
			return false;
		}

		this.iconImage_.atlas = atlasFrame.GetComponent<UIAtlas>();

		SetdeckInfoPlayer info = SetdeckUtil.GetSetdeckInfo(deckIndex) as SetdeckInfoPlayer;
		string strTeamLogo = string.Empty;
		// These defaults apply when the slot has no player info: an empty logo name and an empty
		// league label.
		int leagueCode = 7;
		string strLeagueLabel = string.Empty;
		if (info != null)
		{
			strTeamLogo = info.logo;
			leagueCode = info.leagueCode;
			// A few fixed year values map to fixed labels; any other year is shown as its number.
			if (info.year == 6666)
			{
				strLeagueLabel = "Basic";
			}
			else if (info.year == 4444)
			{
				strLeagueLabel = "LINE";
			}
			else if (info.year == 3333)
			{
				strLeagueLabel = "ALL";
			}
			else if (info.year == 7777)
			{
				strLeagueLabel = "ALL";
			}
			else
			{
				strLeagueLabel = info.year.ToString();
			}
		}
		string spriteName = SetdeckUtil.GetSetdeckTeamLogoFileName(
			strTeamLogo, leagueCode, SetdeckUtil.eTeamLogoSize.LOGO_128);
		this.iconImage_.spriteName = spriteName;
		// Zeroes the padding of the logo sprite on the atlas itself, before MakePixelPerfect sizes
		// the icon.
		this.iconImage_.atlas.GetSprite(this.iconImage_.spriteName).SetPadding(0, 0, 0, 0);

		fontOnlyTitle_.gameObject.SetActive(false);
		iconImage_.gameObject.SetActive(true);
		categoryTitle_.gameObject.SetActive(true);

		this.iconImage_.MakePixelPerfect();

		this.subCategoryLabel_.text = strLeagueLabel;
		// Slots are shown one-based, e.g. index 0 fills the format's placeholder with 1.
		this.categoryTitle_.text = string.Format(
			StringManager.Instance.Get("SHOP_CATEGORY_BUTTON_DECK", "Default"), deckIndex + 1);

		return true;
	}
}
