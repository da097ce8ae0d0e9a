/*
 * Provides a selectable list of teams for search. SetListData builds the list from TradeUtil for
 * the league picked in the top root's team search, then adds an "ALL" entry with team index 0 at
 * the front whenever any team was found. Selection is keyed by team index. SelectClear keeps the
 * current team if it is still listed and otherwise falls back to the first entry, so a non-empty
 * list always ends up with something selected.
 */
using MaGuPacketLib.Enum;
using Trade.Search;
using System.Collections.Generic;
using UnityEngine;

namespace Trade
{
	public class TradeListSearchTeam : TradeListBase, ITradeSelect
	{
		/// <summary>
		/// Stored as ulong but compared against the long teamIndex through casts.
		/// </summary>
		private ulong _selectTeamIndex;

		/// <summary>
		/// Holds the team rows that the slots show; OnGetItemCount and OnUpdate_SlotData index into
		/// it directly.
		/// </summary>
		private List<TeamInfo> _lstTradeData = new List<TeamInfo>(10);

		public ulong GetSelectIndex()
		{
			return _selectTeamIndex;
		}

		public override void SetList(List<TradeDataBase> pList)
		{
			// The team data must be built before the base sets up the list, because item counts
			// come from it.
			SetListData();
			base.SetList(pList);
		}

		public override void RefreshList()
		{
			SetListData();
			// Order matters: the data is rebuilt, the view is reset, the selection is revalidated
			// against the new data, the base refreshes, and the view is reset again.
			ListView.Reset();
			SelectClear();
			base.RefreshList();
			ListView.Reset();
		}

		public void SelectClear()
		{
			if (_lstTradeData == null)
			{
				return;
			}
			// An empty list clears the selection to 0.
			if (_lstTradeData.Count < 1)
			{
				SetSelectIndex(0uL);
				return;
			}
			for (int i = 0; i < _lstTradeData.Count; i++)
			{
				// For example, if team 5 is selected and still listed, it is reselected so the
				// highlights are reapplied.
				if (_lstTradeData[i].teamIndex == (long)GetSelectIndex())
				{
					SetSelectIndex((ulong)_lstTradeData[i].teamIndex);
					return;
				}
			}
			// Otherwise the first entry is chosen, which is the "ALL" entry with index 0.
			SetSelectIndex((ulong)_lstTradeData[0].teamIndex);
		}

		public void SetSelectObject(GameObject go)
		{
			if (go == null)
			{
				// Unlike the other lists, a missing or foreign object falls back to SelectClear
				// instead of leaving nothing selected.
				SelectClear();
			}
			else if (go.GetComponent<TradeSlotSearchTeam>() == null)
			{
				SelectClear();
			}
			else
			{
				SetSelectIndex((ulong)go.GetComponent<TradeSlotSearchTeam>().TradeData.teamIndex);
			}
		}

		protected override void OnUpdate_SlotData(int pIndex, GameObject go)
		{
			base.OnUpdate_SlotData(pIndex, go);
			TradeSlotSearchTeam component = go.GetComponent<TradeSlotSearchTeam>();
			// pIndex has to stay below the count returned by OnGetItemCount.
			component.SetData(_lstTradeData[pIndex]);
			if ((long)GetSelectIndex() == _lstTradeData[pIndex].teamIndex)
			{
				component.IsSelect = true;
			}
			else
			{
				component.IsSelect = false;
			}
		}

		protected override int OnGetItemCount()
		{
			if (_lstTradeData != null)
			{
				return _lstTradeData.Count;
			}
			return 0;
		}

		private void SetSelectIndex(ulong pGUID)
		{
			_selectTeamIndex = pGUID;
			TradeSlotSearchTeam[] arrSlot = this.GetArrSlot<TradeSlotSearchTeam>(true);
			foreach (TradeSlotSearchTeam t in arrSlot)
			{
				// Inactive slots are skipped; they get their highlight again when refilled.
				if (t.gameObject.activeSelf)
				{
					if ((long)_selectTeamIndex == t.TradeData.teamIndex)
					{
						t.IsSelect = true;
					}
					else
					{
						t.IsSelect = false;
					}
				}
			}
		}

		private void SetListData()
		{
			if (_lstTradeData != null)
			{
				_lstTradeData.Clear();
			}
			// 0 is passed as the year to every query.
			int pYear = 0;
			eCardLeague selectLeague = TradeScene.Instance.GetRoot<TradeTopRoot>().pTradeTopSearchTeam.SelectLeague;
			// For NONE, the list combines the KBO range (or the CPBL range when
			// AppManager.IsTaiwan) with the 101–152 range queried for selectLeague. A league
			// without a case leaves the list empty, so no "ALL" entry is added.
			switch (selectLeague)
			{
			case eCardLeague.CardLeague_NONE:
			{
				if (!AppManager.IsTaiwan)
				{
					List<TeamInfo> teamsFromYear = TradeUtil.GetTeamsFromYear(pYear, 1, 40, eCardLeague.CardLeague_KBO, 1, false);
					_lstTradeData.AddRange(teamsFromYear);
				}
				else
				{
					List<TeamInfo> teamsFromYear = TradeUtil.GetTeamsFromYear(pYear, 50, 99, eCardLeague.CardLeague_CPBL, 1, false);
					_lstTradeData.AddRange(teamsFromYear);
				}
				List<TeamInfo> teamsFromYear2 = TradeUtil.GetTeamsFromYear(pYear, 101, 152, selectLeague, 3, true);
				List<TeamInfo> teamsFromYearWithAllStar = TradeUtil.GetTeamsFromYearWithAllStar(pYear, 101, 152, selectLeague, 4, true);
				_lstTradeData.AddRange(teamsFromYear2);
				_lstTradeData.AddRange(teamsFromYearWithAllStar);
				break;
			}
			case eCardLeague.CardLeague_CPBL:
			{
				List<TeamInfo> teamsFromYearWithAllStar2 = TradeUtil.GetTeamsFromYearWithAllStar(pYear, 50, 99, eCardLeague.CardLeague_CPBL, 1, false);
				_lstTradeData.AddRange(teamsFromYearWithAllStar2);
				break;
			}
			case eCardLeague.CardLeague_KBO:
			{
				List<TeamInfo> teamsFromYearWithAllStar2 = TradeUtil.GetTeamsFromYearWithAllStar(pYear, 1, 40, eCardLeague.CardLeague_KBO, 1, false);
				_lstTradeData.AddRange(teamsFromYearWithAllStar2);
				break;
			}
			case eCardLeague.CardLeague_MLB:
			{
				List<TeamInfo> teamsFromYear2 = TradeUtil.GetTeamsFromYear(pYear, 101, 152, selectLeague, 3, true);
				List<TeamInfo> teamsFromYearWithAllStar = TradeUtil.GetTeamsFromYearWithAllStar(pYear, 101, 152, selectLeague, 4, true);
				_lstTradeData.AddRange(teamsFromYear2);
				_lstTradeData.AddRange(teamsFromYearWithAllStar);
				break;
			}
			}
			TeamInfo teamInfo = new TeamInfo();
			teamInfo.teamIndex = 0;
			teamInfo.leagueIndex = (int)selectLeague;
			teamInfo.teamName = UnitySingleton<StringManager>.Instance.Get("ALL", "Default");
			// The "ALL" row is only added when the list has real teams, and it carries the
			// selected league as its leagueIndex.
			if (_lstTradeData.Count > 0)
			{
				_lstTradeData.Insert(0, teamInfo);
			}
		}
	}
}
