/*
 * Header for the team search screen, with a three-way league checkbox and cancel and search
 * buttons. When the header is shown from hidden, it loads the league from the saved simple search
 * into _league and the checkbox. Picking a league on the checkbox stores it in _league and asks
 * the common menu to update its UI. Search writes the checkbox league and the selected team from
 * the team list into SearchData, then goes back to the previous category, as cancel and the back
 * button do. Showing the header registers it with BackEventManager, and hiding it unregisters it.
 */
using Trade.Search;
using UnityEngine;

namespace Trade
{
    /// <summary>
    /// 팀검색 TopUI인 TradeTopSearchTeam을 구현합니다.
    /// </summary>
    public class TradeTopSearchTeam : TradeTopBase, IBackEventListener
    {
        /// <summary>
        /// Order matters: ALL, CPBL and MLB are checkbox indices 0, 1 and 2.
        /// </summary>
        enum LeagueSelect
        {
            ALL,
            CPBL,
            MLB,
        }
        
        public UICheckbox   checkLeagueSelect_;
        public UIButton     btnCancel_;
        public UIButton     btnSearch_;

        /// <summary>
        /// 강제 리그타입 - MaGuPacketLib.Enum.eCardLeague.
        /// </summary>
        private MaGuPacketLib.Enum.eCardLeague _league;
        
        private bool _isRegister;
        /// <summary>
        /// 백버튼 등록 여부
        /// </summary>
        public bool IsRegister
        {
            get { return _isRegister; }
            set
            {
                // Registers or unregisters only when the value changes, so repeated SetActive
                // calls do not stack registrations.
                if ( IsRegister != value)
                {
                    _isRegister = value;

                    if ( value)
                    {
                        Singleton<BackEventManager>.Instance.Register( this);
                    }
                    else
                    {
                        Singleton<BackEventManager>.Instance.UnRegister( this);
                    }
                }
            }
        }

        public MaGuPacketLib.Enum.eCardLeague SelectLeague { get { return _league; } }

        public override void SetActive( bool setActive)
        {
            // 검색창이 꺼진 상태에서 켰을때만 현재 설정되어있는 팀 정보로 초기화.
            if ( setActive && !IsActive())
            {
                // IsActive() is checked before base.SetActive changes it, so the saved league is
                // reloaded only when opening from hidden and not on repeat calls while open.
                SetLeague();
            }
          
            base.SetActive( setActive);

            IsRegister = setActive;
        }

        public void Awake()
        {
            // 대만일 경우 KBO -> CPBL로 변경.
            if ( AppManager.IsTaiwan)
            {
                // On Taiwan builds, relabels the child button named btn_League_KBO as CPBL.
                UILabel txtLeague = checkLeagueSelect_.transform.FindChild( "btn_League_KBO").GetComponentInChildren<UILabel>();
                if ( txtLeague != null)
                {
                    txtLeague.text = "CPBL";
                }
            }
        }

        public void Start()
        {
            // The change event selects the league; the click event only logs.
            NGUIUtil.SetEventOnChange( this, "OnChange_LeagueSelect", checkLeagueSelect_);
            NGUIUtil.SetEventOnClick( this, "OnClick_League", checkLeagueSelect_);
            NGUIUtil.AddEventOnClick( this, "OnClick_Cancel", btnCancel_);
            NGUIUtil.AddEventOnClick( this, "OnClick_Search", btnSearch_);
        }

        /// <summary>
        /// 팀 선택 기본값 설정.
        /// </summary>
        public void SetLeague()
        {
            STradeSearchSimple search = TradeScene.Instance.SearchData.SearchSimple;

            SetLeagueUI( search.League);
        }

        /// <summary>
        /// 팀 강제 리그 타입을 설정합니다.
        /// </summary>
        /// <param name="pCardLeague"></param>
        private void SetLeague( MaGuPacketLib.Enum.eCardLeague pCardLeague)
        {
            _league = pCardLeague;
        }

        /// <summary>
        /// 리그 선택 UI를 업데이트 합니다.
        /// </summary>
        /// <param name="pCardLeague"></param>
        private void SetLeagueUI( MaGuPacketLib.Enum.eCardLeague pCardLeague)
        {
            SetLeague( pCardLeague);

            int index = 0;
            // A league outside these three cases leaves index 0, so the checkbox shows ALL while
            // _league keeps that value.
            switch (SelectLeague)
            {
                case MaGuPacketLib.Enum.eCardLeague.CardLeague_NONE:
                    index = (int)LeagueSelect.ALL;
                    break;
                case MaGuPacketLib.Enum.eCardLeague.CardLeague_CPBL:
                    index = (int)LeagueSelect.CPBL;
                    break;
                case MaGuPacketLib.Enum.eCardLeague.CardLeague_MLB:
                    index = (int)LeagueSelect.MLB;
                    break;
            }
            checkLeagueSelect_.value = index;
        }

        /// <summary>
        /// 팀 강제 리그 타입을 변경하고 UI에 표시.
        /// </summary>
        /// <param name="pCardLeague"></param>
        private void ChangeSetLeague(MaGuPacketLib.Enum.eCardLeague pCardLeague)
        {
            SetLeague( pCardLeague);

            // Tells the common menu to update its UI after the league changes; false is passed
            // through unchanged.
            TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().UpdateUI( false);
        }

		#region OnClick Events

        private void OnChange_LeagueSelect( GameObject go)
        {
            // A value outside 0 to 2 matches no case and leaves the league unchanged.
            int index = checkLeagueSelect_.value;
            switch ( (LeagueSelect)index)
            {
                case LeagueSelect.ALL:
                    ChangeSetLeague( MaGuPacketLib.Enum.eCardLeague.CardLeague_NONE);
                    break;
                case LeagueSelect.CPBL:
                    ChangeSetLeague( MaGuPacketLib.Enum.eCardLeague.CardLeague_CPBL);
                    break;
                case LeagueSelect.MLB:
                    ChangeSetLeague( MaGuPacketLib.Enum.eCardLeague.CardLeague_MLB);
                    break;
            }
        }

        private void OnClick_League( GameObject go)
        {
            OnClick("OnClick_League");
        }

        private void OnClick_Cancel( GameObject go)
        {
            OnClick("[OnClick_Cancel]");

            OnBackEvent();
        }

        private void OnClick_Search(GameObject go)
        {
            OnClick("[OnClick_Search]");

            int index = checkLeagueSelect_.value;
            int teamIndex = (int)TradeScene.Instance.GetRoot<TradeListRoot>().tradeListSearchTeam_.GetSelectIndex();
            // Saves the checkbox index cast straight to eCardLeague, plus the team currently
            // selected in the team list.
            TradeScene.Instance.SearchData.SaveSearchData_League( (MaGuPacketLib.Enum.eCardLeague)index);
            TradeScene.Instance.SearchData.SaveSearchData_Team( teamIndex);
            
            OnBackEvent();
        }

        /// <summary>
        /// 백버튼을 눌렀을 때
        /// </summary>
        public void OnBackEvent()
        {
            // Back, cancel and search all return to the previous menu category.
            TradeScene.Instance.GetRoot<TradeCommonMenuRoot>().BeforeCategory();
        }

		#endregion
    }
}
