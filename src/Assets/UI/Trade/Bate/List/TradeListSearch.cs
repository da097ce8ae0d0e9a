/*
 * Shows the search form as one slot inside a scroll view rather than a data list. SetList ignores
 * the list it is given, creates the TradeSlotSearch prefab once, sizes the base sprite to the
 * panel's view height, and then reloads the slot. Drag starts are forwarded to an optional
 * delegate, and the scroll position is reset when the content becomes shorter than the view or the
 * list is hidden.
 */
using Trade.Search;
using UnityEngine;

namespace Trade
{
	public class TradeListSearch : UnityBehaviour, ITradeListController, ITradeActive
	{
		public UISprite baseSprite_;

		public UIPanel panel_;

		public UIScrollView scrollView_;

		private TradeSlotSearch _slotSearch;

		/// <summary>
		/// Set by SetDelegate_DragStarted and called with this list's GameObject when a drag
		/// begins.
		/// </summary>
		private UIEventListener.VoidDelegate _delTradeListDragStarted;

		private UIPanel Panel
		{
			get
			{
				return panel_;
			}
		}

		private UIScrollView ScrollView
		{
			get
			{
				return scrollView_;
			}
		}

		public void Start()
		{
			// Hooks scroll-view drag starts to the forwarding handler.
			ScrollView.onDragStarted = OnDragStarted_TradeList;
		}

		public void SetActive(bool isActive)
		{
			// The scroll position is only reset when an active list becomes inactive.
			if (IsActive() && !isActive)
			{
				ResetList();
			}
			base.gameObject.SetActive(isActive);
		}

		public bool IsActive()
		{
			return base.gameObject.activeSelf;
		}

		public void SetDelegate_DragStarted(UIEventListener.VoidDelegate pDelegate)
		{
			_delTradeListDragStarted = pDelegate;
		}

		public void SetList(System.Collections.Generic.List<TradeDataBase> pList)
		{
			// Created on first use only; later calls reuse the same slot.
			if (_slotSearch == null)
			{
				GameObject original = ResourceLoader.Load<GameObject>("Prefab/Trade/List/TradeListSlotSearch");
				GameObject obj = NGUITools.AddChild(scrollView_.gameObject, original);
				_slotSearch = obj.GetComponent<TradeSlotSearch>();
				// The slot is placed where the base sprite sits and put on the scroll view's
				// layer.
				_slotSearch.gameObject.transform.localPosition = baseSprite_.gameObject.transform.localPosition;
				_slotSearch.SetActive(true);
				_slotSearch.SetUIScrollView(ScrollView);
				GameObjectUtil.SetLayerRecursively(_slotSearch.gameObject, ScrollView.gameObject.layer);
			}
			// The base sprite is made as tall as the panel view, so a 600-unit view gives a
			// 600-unit sprite.
			baseSprite_.height = (int)Panel.GetViewSize().y;
			OnUpdate_SlotData();
		}

		public void SortList()
		{
		}

		public void ResetList()
		{
			scrollView_.ResetPosition();
		}

		public void RefreshList()
		{
			OnUpdate_SlotData();
		}

		private void OnUpdate_SlotData()
		{
			// Before SetList creates the slot, refreshing does nothing.
			if (!(_slotSearch == null))
			{
				_slotSearch.SetData();
				UpdateScrollView();
			}
		}

		private void UpdateScrollView()
		{
			float num = _slotSearch.GetHeight();
			// If the form is shorter than the view (for example 400 against 600), the scroll is
			// reset to its start.
			if (num < Panel.GetViewSize().y)
			{
				ResetList();
			}
		}

		private void OnDragStarted_TradeList()
		{
			if (_delTradeListDragStarted != null)
			{
				_delTradeListDragStarted(base.gameObject);
			}
		}
	}
}
