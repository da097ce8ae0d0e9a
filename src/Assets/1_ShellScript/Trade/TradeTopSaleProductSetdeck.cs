using UnityEngine;

namespace Trade
{
    /// <summary>
    /// 판매상품 세트덱 탑 UI.
    /// </summary>
    public class TradeTopSaleProductSetdeck : TradeTopBase
    {
        public UIButton btnDeckBonus_;
        public UIButton btnFullDeck_;

        /// <summary>
        /// 덱보너스 체크 버튼의 텍스트.
        /// </summary>
        public UILabel txtDeckBonus_;
        /// <summary>
        /// 덱보너스 체크 상태 이미지.
        /// </summary>
        public UISprite imgDeckBonusCheck_;
        /// <summary>
        /// 풀덱 체크 버튼의 텍스트.
        /// </summary>
        public UILabel txtFullDeck_;
        /// <summary>
        /// 풀덱 체크 상태 이미지.
        /// </summary>
        public UISprite imgFullDeckCheck_;
        /// <summary>
        /// 세팅한 세트덱 정보 창.
        /// </summary>
        public TradeSetdeckInfo tradeSetdeckInfo_;

        /// <summary>
        /// Year and team index use 0 for "not selected"; the league uses CardLeague_NONE.
        /// </summary>
        private int _year;
        private int _teamIndex;
        private MaGuPacketLib.Enum.eCardLeague _cardLeague;
        private bool _isDeckBonus;
        private bool _isFullDeck;

        /// <summary>
        /// 덱보너스 버튼이 눌렸는지 여부.
        /// </summary>
        public bool IsDeckBonus { get { return _isDeckBonus; } }
        /// <summary>
        /// 세팅한 년도.
        /// </summary>
        public int Year { get { return _year; } }
        /// <summary>
        /// 세팅한 팀의 Index.
        /// </summary>
        public int TeamIndex { get { return _teamIndex; } }
        /// <summary>
        /// 세팅한 팀의 리그의 Index.
        /// </summary>
        public MaGuPacketLib.Enum.eCardLeague CardLeague { get { return _cardLeague; } }
        /// <summary>
        /// 풀덱 버튼이 눌렸는지 여부.
        /// </summary>
        public bool IsFullDeck { get { return _isFullDeck; } }

        /// <summary>
        /// 버튼용 이벤트 등록.
        /// </summary>
        public void Start()
        {
            txtDeckBonus_.text = UnitySingleton<StringManager>.Instance.Get("TRADE_DECK_BONUS");
            txtFullDeck_.text = UnitySingleton<StringManager>.Instance.Get("TRADE_FULLSETDECK");

            // Both flags start unchecked on Start and on every SetActive.
            _isDeckBonus = false;
            _isFullDeck = false;
            NGUIUtil.AddEventOnClick( this, "OnClick_DeckBonus", btnDeckBonus_);
            NGUIUtil.AddEventOnClick( this, "OnClick_FullDeck", btnFullDeck_);
        }

        public override void SetActive( bool isActive)
        {
            base.SetActive( isActive);

            _isDeckBonus = false;
            _isFullDeck = false;
        }

        /// <summary>
        /// 현재 탭에 있는 판매상품 정보로 세트덱 정보를 보냅니다.
        /// </summary>
        public void SetSetdeckData()
        {
            // Year stays 0 (not selected) unless the simple search year filter is on; then YearMin
            // is used.
            int year = 0;
            if ( TradeScene.Instance.SearchData.SearchSimple.IsYearSimple)
            {
                year = TradeScene.Instance.SearchData.SearchSimple.YearMin;
            }
            // The team comes from the team search list and the league from the team search top UI,
            // so both reflect the current selections there.
            int teamIndex = (int)TradeScene.Instance.GetRoot<TradeListRoot>().tradeListSearchTeam_.GetSelectIndex();
            MaGuPacketLib.Enum.eCardLeague cardleague = TradeScene.Instance.GetRoot<TradeTopRoot>().pTradeTopSearchTeam.SelectLeague;
            
            Init( year, teamIndex, cardleague);
        }

        /// <summary>
        /// 세트덱 정보 세팅.
        /// </summary>
        /// <param name="pYear">년도 = 0 : 선택 X</param>
        /// <param name="pTeamIndex">팀 Index = 0 : 선택 X</param>
        /// <param name="pCardLeague">팀 리그 타입 = MaGuPacketLib.Enum.eCardLeague.CardLeague_NONE : 선택 X</param>
        public void Init( int pYear, int pTeamIndex, MaGuPacketLib.Enum.eCardLeague pCardLeague)
        {
            _year = pYear;
            _teamIndex = pTeamIndex;
            _cardLeague = pCardLeague;

            UpdateUI();
        }

        /// <summary>
        /// 버튼 상태, 세트덱 정보 업데이트.
        /// </summary>
        private void UpdateUI()
        {
            imgDeckBonusCheck_.gameObject.SetActive( _isDeckBonus);
            imgFullDeckCheck_.gameObject.SetActive( _isFullDeck);

            // The info panel gets the full-deck flag and a fixed true. The deck bonus flag drives
            // only its check image.
            tradeSetdeckInfo_.SetData( _year, _teamIndex, _cardLeague, true, _isFullDeck);
        }

        private void OnClick_DeckBonus( GameObject go)
        {
            // The flag is toggled before the set deck abilities are recomputed, so they use the
            // new state.
            _isDeckBonus = !_isDeckBonus;
            OnClick("[OnClick_DeckBonus] " + _isDeckBonus);

            TradeScene.Instance.GetRoot<TradeListRoot>().tradeListSaleProductSetdeck_.SetData_SetdeckAbility();

            UpdateUI();
        }

        private void OnClick_FullDeck( GameObject go)
        {
            _isFullDeck = !_isFullDeck;
            OnClick("[OnClick_FullDeck] " + _isFullDeck);

            // Full deck changes trigger a recompute only while deck bonus is on.
            if(_isDeckBonus)
            {
                TradeScene.Instance.GetRoot<TradeListRoot>().tradeListSaleProductSetdeck_.SetData_SetdeckAbility();
            }
            
            UpdateUI();
        }
    }
}
