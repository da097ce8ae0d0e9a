/*
 * Drives the trade search form, which has a batter/pitcher tab and three sub-panels. SetData
 * copies TradeScene's SearchData into the tab and panels, and SetTabUI then picks which detail
 * panel to show. Clicking the tab first saves every panel back into SearchData, then flips
 * IsBatter and redraws. SaveData is also handed to SearchData as its save delegate, so edits can
 * be collected from outside.
 */
using MaGuClientEnums;
using Trade.Search;
using UnityEngine;

namespace Trade
{
	public class TradeSlotSearch : UnityBehaviour, ITradeActive
	{
		private const float kTabHeight = 51f;

		private const float kTabLineHeight = 8f;

		public UICheckbox searchTab_;

		public TradeSearchSimple searchSimple_;

		public TradeSearchBatter searchBatter_;

		public TradeSearchPitcher searchPitcher_;

		private void Start()
		{
			searchTab_.OnReverceBase_ = false;
			NGUIUtil.SetEventOnClick(this, "OnClick_Tab", searchTab_);
			// SearchData is given SaveData so it can pull the panels' current values when it needs
			// them.
			TradeScene.Instance.SearchData.SetDelSaveData(SaveData);
		}

		public void SetActive(bool isActive)
		{
			base.gameObject.SetActive(isActive);
		}

		public bool IsActive()
		{
			return base.gameObject.activeSelf;
		}

		public void SetUIScrollView(UIScrollView pScrollView)
		{
			// Every child collider gets a UIDragScrollView bound to the given scroll view, so
			// dragging over the form's controls scrolls it.
			BoxCollider[] componentsInChildren = base.gameObject.GetComponentsInChildren<BoxCollider>(true);
			for (int i = 0; i < componentsInChildren.Length; i = (byte)(i + 1))
			{
				if (!componentsInChildren[i].gameObject.GetComponent<UIDragScrollView>())
				{
					componentsInChildren[i].gameObject.AddComponent<UIDragScrollView>();
				}
				componentsInChildren[i].gameObject.GetComponent<UIDragScrollView>().scrollView = pScrollView;
			}
		}

		public float GetHeight()
		{
			// 59 equals kTabHeight plus kTabLineHeight (51 + 8). The heights of active panels are
			// added on top, so simple 200 and batter 300 give 559.
			float num = 59f;
			if (searchSimple_.IsActive())
			{
				num += (float)searchSimple_.Height;
			}
			if (searchBatter_.IsActive())
			{
				num += (float)searchBatter_.Height;
			}
			if (searchPitcher_.IsActive())
			{
				num += (float)searchPitcher_.Height;
			}
			return num;
		}

		public void SetData()
		{
			TradeSearchData searchData = TradeScene.Instance.SearchData;
			int num = 0;
			// Tab 0 is batter and 1 is pitcher, matching eTabType.
			if (searchData.IsBatter)
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			searchTab_.value = num;
			// All three panels are loaded whether or not they end up visible.
			searchSimple_.SetData(searchData);
			searchBatter_.SetData(searchData);
			searchPitcher_.SetData(searchData);
			SetTabUI();
		}

		public void SaveData()
		{
			searchSimple_.Save();
			searchBatter_.Save();
			searchPitcher_.Save();
		}

		private void SetTabUI()
		{
			bool isSimple = TradeScene.Instance.SearchData.IsSimple;
			// Simple mode hides both detail panels; searchSimple_'s visibility is not changed
			// here.
			if (isSimple)
			{
				searchBatter_.SetActive(false);
				searchPitcher_.SetActive(false);
			}
			else
			{
				int value = searchTab_.value;
				switch ((eTabType)value)
				{
				case eTabType.Batter:
					searchBatter_.SetActive(true);
					searchPitcher_.SetActive(false);
					break;
				case eTabType.Pitcher:
					searchBatter_.SetActive(false);
					searchPitcher_.SetActive(true);
					break;
				default:
					searchBatter_.SetActive(false);
					searchPitcher_.SetActive(false);
					break;
				}
			}
		}

		private void OnClick_Tab(GameObject go)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
			// The current panels are saved before IsBatter changes, so edits made under the old
			// tab are kept.
			SaveData();
			int value = searchTab_.value;
			// Tab value 0 selects batter; any other value selects pitcher.
			TradeScene.Instance.SearchData.IsBatter = value.Equals(0);
			// Only the simple panel is reloaded after the flag changes.
			searchSimple_.SetData(TradeScene.Instance.SearchData);
			SetTabUI();
		}

		private enum eTabType
		{
			Batter = 0,
			Pitcher = 1
		}
	}
}
