using System.Collections.Generic;
using UnityEngine;

namespace Trade
{
	/// <summary>
	/// Trade exchange scene. Instance is set in OnAwakeScene and set back to null in
	/// OnDestroyScene.
	/// </summary>
	public class TradeScene : PortraitScene, IClearUI
	{
		private static TradeScene _instance;
		public static TradeScene Instance { get { return _instance; } }
		public TradeScene() { }

		// 트레이더(서버)
		private Trader _trader;
		public Trader TraderScript
		{
			get
			{
				if (_trader == null)
				{
					// Created on first access and parented under the scene object.
					_trader			= new GameObject("Trader").AddComponent<Trader>();
					_trader.transform.parent	= this.transform;
				}

				return _trader;
			}
		}

		// 루트들
		private List<TradeRootBase> _tradeRoots;
		// 툴팁
		private ToolTipPopup _toolTip;
		/// <summary>
		/// The tooltip is parented beside TradeCommonMenuRoot, so this getter needs that root
		/// loaded. Before Init has loaded it, GetRoot returns null and this access throws.
		/// </summary>
		public ToolTipPopup ScriptToolTipPopup
		{
			get
			{
				if (_toolTip == null)
				{
					GameObject	tmpPrefab	= ResourceLoader.Load<GameObject>("Prefab/Popup/ToolTipPopup");
					tmpPrefab				= UnityBehaviour.Instantiate(tmpPrefab) as GameObject;

					// 부모 설정
					tmpPrefab.transform.parent		= GetRoot<TradeCommonMenuRoot>().transform.parent;
					// Places the new tooltip far outside the visible area until it is positioned
					// and shown.
					tmpPrefab.transform.localPosition	= new Vector3(-5000000f, 0f, 0f);

					// 툴팁에 클래스로 할당
					_toolTip						= tmpPrefab.GetComponent<ToolTipPopup>();
				}

				return _toolTip;
			}
		}

		// 휠팝업
		private WheelDialPopup _wheelDialPopup;
		public WheelDialPopup ScriptWheelDialPopup
		{
			get
			{
				if( _wheelDialPopup == null )
				{
					IPopupWindow tmpPopup	= UnitySingleton<PopupControl>.Instance.Open<WheelDialPopup>("WheelDialPopup");

					_wheelDialPopup			= tmpPopup as WheelDialPopup;
				}

				return _wheelDialPopup;
			}
		}

		// 거래소 검색 데이터
		private Trade.Search.TradeSearchData _searchData;
		public Trade.Search.TradeSearchData SearchData
		{
			get
			{
				if ( _searchData == null )
				{
					_searchData = new Trade.Search.TradeSearchData();
				}

				return _searchData;
			}
		}

		#region Root Function
		/// <summary>
		/// Duplicates are not rejected. GetRoot then returns the one added first.
		/// </summary>
		public void SetRoot<T>(T pTradeRoot) where T : TradeRootBase
		{
			if (_tradeRoots == null)
			{
				_tradeRoots	= new List<TradeRootBase>(5);
			}

			_tradeRoots.Add(pTradeRoot);
		}

		/// <summary>
		/// Compares the exact runtime type, so an instance of a subclass of T is not returned.
		/// </summary>
		public T GetRoot<T>() where T : TradeRootBase
		{
			if (_tradeRoots == null)
			{
				return null;
			}

			for (byte i = 0; i < _tradeRoots.Count; i++)
			{
				if (_tradeRoots[i].GetType() == typeof(T))
				{
					return _tradeRoots[i] as T;
				}
			}

			return null;
		}
		#endregion


		// Basic Function
		public override void OnAwakeScene()
		{
			_instance	= this;
			Init();
		}

		public override void OnDestroyScene()
		{
			if (_tradeRoots != null)
			{
				_tradeRoots.Clear();
				_tradeRoots	= null;
			}

			// 툴팁 팝업 파괴
			if (_toolTip != null)
			{
				DestroyObject(_toolTip);
				_toolTip	= null;
			}

			// 팝업 파괴
			if( _wheelDialPopup != null )
			{
				DestroyObject( _wheelDialPopup );
				_wheelDialPopup	= null;
			}

			// 서버 파괴
			if (_trader != null)
			{
				// The trader's own Destroy runs before its component is destroyed.
				_trader.Destroy();
				DestroyObject(_trader);
				_trader		= null;
			}

			_instance	= null;
		}

		public override void OnBackEvent()
		{
			UnitySingleton<SceneManager>.Instance.Prev();
		}

		// Clears all UI states and etc
		public void ClearUI()
		{
			ClearBaseUI(false);
			ClearSelectUI();
		}

		// 선택, 검색 등 초기화
		public void ClearSelectUI()
		{
			// 판매중인 선수 리스트 스크롤 bar 포지션 초기화 & selctedState off
			if (GetRoot<TradeListRoot>() != null)
			{
				GetRoot<TradeListRoot>().SelectClear();
			}

			// 슬라이드 팝업 닫기
			if (GetRoot<TradeSlideRoot>() != null)
			{
				GetRoot<TradeSlideRoot>().AllOffPopup();
			}
		}

		// 카테고리, 판매리스트스크롤 셀렉드초기화, 선수프로필, 슬라이드팝업, 퍼질 등
		public void ClearBaseUI(bool ignoreCategory = false)
		{
			UnitySingleton<CommonMainUI>.Instance.HideGlobalMenuSub();

			if (ignoreCategory == false)
			{
				// 카테고리 대기로 초기화
				GetRoot<TradeCommonMenuRoot>().categoryButtonPanel_.OnBackEvent();
			}

			// 툴팁 초기화
			Instance.ScriptToolTipPopup.StopAllCoroutines();
			Instance.ScriptToolTipPopup.gameObject.SetActive(false);
		}

		#region Search Data Function
		// 검색 데이터 저장
		public void SaveSearchData()
		{
			SearchData.SaveData();
		}

		// 검색 데이터 초기화
		public void ClearSearchData()
		{
			// 검색 데이터 및 UI 초기화
			SearchData.ClearData();

			// 서버에 리스트 재요청, 리스트 업데이트까지
			GetRoot<TradeListRoot>().RefreshList();
		}

		// 거래소 검색 결과 요청
		public void ReqSearch()
		{
			TraderScript.TradeSearch(SearchData, RecSearchResult);
		}
		#endregion

		#region Server Communication
		// 거래소 스프라이트 다음 데이터
		public void ReqNextSearch(int arrayIndex, bool isDown)
		{
			TraderScript.RequestSaleList(arrayIndex, isDown, RecNextSearchResult);
		}
		#endregion

		#region Server Receive
		// 거래소 검색 결과 받아오기
		private void RecSearchResult(TradeDataSale receivedData)
		{
			// 팀으로 판단해서 다른 결과 창이 나와야 한다(임시로 team 번호 0 이 대표선수임)
			if (SearchData.SearchSimple.Team.Equals(0))
			{
				Instance.GetRoot<TradeCommonMenuRoot>().ChangeCategory(eTradeMainCategory.SaleProduct, eTradeSubCategory.SearchResult);
			}
			else
			{
				Instance.GetRoot<TradeCommonMenuRoot>().ChangeCategory(eTradeMainCategory.SaleProduct, eTradeSubCategory.SearchResultSetdeck);
			}

			// 로딩 인디게이터 닫음
			UnitySingleton<IndigatorManager>.Instance.Hide();
		}

		// 거래소 검색 다음 결과 받아오기
		private void RecNextSearchResult(TradeDataSale receivedData)
		{
			Instance.GetRoot<TradeListRoot>().RefreshList();
		}
		#endregion

		#region Private Function
		// 초기화. 클래스 다 만든 후 직접 호출 시켜줘도됨
		private void Init()
		{
			// 기본 관련 네 가지 루트 생성 및 초기화
			UnitySingleton<CommonMainUI>.Instance.Attach();
			UnitySingleton<CommonMainUI>.Instance.SetButtonDelegate(OnSlidingMenu);
			// Requires a UIRoot in the scene, because all four roots are added as its children.
			UIRoot tmpRoot	= FindObjectOfType(typeof(UIRoot)) as UIRoot;

			LoadRoot<TradeCommonMenuRoot>(tmpRoot.gameObject	, "Prefab/Trade/TradeCommonMenuRoot");
			LoadRoot<TradeListRoot>		(tmpRoot.gameObject	, "Prefab/Trade/TradeListRoot");
			LoadRoot<TradeTopRoot>		(tmpRoot.gameObject	, "Prefab/Trade/TradeTopRoot");
			LoadRoot<TradeSlideRoot>	(tmpRoot.gameObject	, "Prefab/Trade/TradeSlideRoot");

			// Every root is loaded before any root's Init runs, so a root's Init can reach the
			// others through GetRoot.
			for (byte i = 0; i < _tradeRoots.Count; i++)
			{
				_tradeRoots[i].Init();
			}

			// 새로 만들어줬어도 좋지않으려나 했지만 관리에 더 용이하도록 기존 방식 사용
			// 나갔을 때 Clear시켜줘도 버그나고 하니까 들어올 때도 한 번 Clear시켜줌
			SearchData.ClearData();

			// 거래소 진입 요청.
			TraderScript.TradeEnter();
		}

		private void LoadRoot<T>(GameObject parent, string prefabPath) where T : TradeRootBase
		{
			GameObject tmpPrefab	= ResourceLoader.Load<GameObject>(prefabPath);
			GameObject tmpObj		= NGUITools.AddChild(parent, tmpPrefab);

			// The prefab's top object must carry a T component. Otherwise null is stored in the
			// roots list.
			T tmpRoot				= tmpObj.GetComponent<T>();

			SetRoot(tmpRoot);
		}
		#endregion

		#region Delegates
		private void OnSlidingMenu()
		{
			// 카테고리 대기로 초기화
			GetRoot<TradeCommonMenuRoot>().categoryButtonPanel_.OnBackEvent();

			// Same tooltip reset as in ClearBaseUI, but without hiding the global sub-menu.
			ScriptToolTipPopup.StopAllCoroutines();
			ScriptToolTipPopup.gameObject.SetActive(false);

			ClearSelectUI();
		}
		#endregion
	}
}
