/*
 * Common base for trade search panels. SetData stores the shared TradeSearchData, which subclasses
 * read through SearchData and write back in their Save override. The ITradeActive methods show or
 * hide the panel's own GameObject, and OnClick plays the button sound whatever argument it is
 * given. SaveData does nothing until SetData has supplied data.
 */
namespace Trade.Search
{
	using UnityEngine;
	using System.Text;//StringBuilder


	//using HorizontalData = NScrollView.HorizontalData;
	//using VerticalData = NScrollView.VerticalData;

	//using Net.Maple.Community;
	using MaGuPacketLib;

	public abstract class TradeSearchBase : UnityBehaviour, ITradeActive
	{
		public UISprite imgBackground_;

		private TradeSearchData _searchData;

		public float Height { get { return imgBackground_.height; } }
		protected TradeSearchData SearchData { get { return _searchData; } }

		#region ITradeActive 멤버

		public void SetActive(bool isActive)
		{
			gameObject.SetActive(isActive);
		}

		public bool IsActive()
		{
			return gameObject.activeSelf;
		}

		#endregion

		public virtual void SetData(TradeSearchData searchData)
		{
			_searchData = searchData;
		}

		protected void SaveData()
		{
			if (SearchData != null)
				SearchData.SaveData();
		}

		public abstract void Save();

		#region 버튼 이벤트 처리
		protected void OnClick(string methodName = "")
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");
		}

		private void OnClick_EmptySound(GameObject go)
		{
			OnClick(go.name);
		}
		#endregion
	}
}
