/*
 * Shows one player card in the trade favorite view and handles taps on its position and potential
 * buttons. A card arrives through one of the SetData_ methods, which store it and call Init. Init
 * resets the lineup options, derives the card category from the card index, and fills the
 * position, potential, grade, type and ability panels. TradeFavoritePosition, a serializable
 * helper, owns the two position buttons and the dual-position toggle. OnClick_Position flips that
 * toggle and SetUIAbility passes it to the pitcher or hitter panel. SetData_SetdeckAbility may
 * follow to redraw abilities with lineup settings, which later position taps reuse until the next
 * card resets them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Trade
{
    public class TradeFavoriteInner : UnityBehaviour
    {
        public UISprite imgCardGrade_;
        /// <summary>
        /// Holds the weather2 sprite set in SetUIType; SetUIGrade hides its parent object for
        /// Normal and Special grades.
        /// </summary>
        public UISprite imgWeader_;
        public TradeFavoritePosition tradePosition_;
        public TradeFavoriteAbility tradePitcherAbility_;
        public TradeFavoriteAbility tradeHitterAbility_;
        public TradeFavoritePotential tradePoten_;

        /// <summary>
        /// Set in Init from the card index and read by the switch in SetUIAbility, so it must be
        /// set before any ability redraw.
        /// </summary>
        private MaGuClientEnums.eCardCategory _cardCategory;

        /// <summary>
        /// Optional callback asked on each potential tap; when it returns true, OnClick_Poten shows
        /// the coach training potential instead of the card's own, and when unset the answer is
        /// taken as false.
        /// </summary>
        public delegate bool DelViewCoachTraining();
        private DelViewCoachTraining _delViewCoachTraining;
        public void SetDelCoachTrainingView( DelViewCoachTraining del )
        {
            _delViewCoachTraining = del;
        }

        /// <summary>
        /// Card now on screen; every SetUI and click path reads it, so a SetData_ method must run
        /// before SetData_SetdeckAbility or any tap.
        /// </summary>
        PlayerCard _playerCard;
        PlayerCard pPlayerCard
        {
            get { return _playerCard; }
        }

        /// <summary>
        /// Optional player-type panel; SetUIType skips it while null, so it must be assigned before
        /// the card is set for the type to be drawn.
        /// </summary>
        private TradePlayerType tradePlayerType_;
        public void SetTradePlayerType( TradePlayerType pTradePlayerType )
        {
            tradePlayerType_ = pTradePlayerType;
        }

        //------------------------------------------------------------------------------
        //! @function   :  Start
        //------------------------------------------------------------------------------
        public void Start()
        {
            // Handlers are bound by method name string, so a rename of the OnClick_ methods below
            // must be matched in these strings.
            tradePosition_.SetDel_Position( this, "OnClick_Position" );
            tradePoten_.SetDel_VeteranPoten( this, "OnClick_VeteranPeten" );
            tradePoten_.SetDel_Poten( this, "OnClick_Poten" );
        }

        //------------------------------------------------------------------------------
        //! @function			:  SetData_CardIndex
        //! @brief			    :  카드 데이터 초기화
        //! @param[in]	cardIndex	데이터 CardIndex
        //! @return		void		
        //------------------------------------------------------------------------------
        public void SetData_CardIndex( uint pCardIndex )
        {
            // The card is built from the index alone; the uint is cast to int, so an index above
            // int.MaxValue wraps to a negative value.
            _playerCard = TradeUtil.GetFakeCardForTrade( (int)pCardIndex );
            Init();
        }

        //------------------------------------------------------------------------------
        //! @function			:  SetData_CardIndex
        //! @brief			    :  카드 데이터 초기화
        //! @param[in]	cardIndex	데이터
        //! @return		void		
        //------------------------------------------------------------------------------
        public void SetData_CardIndex( ITradeCardIndex cardIndexInter )
        {
            _playerCard = TradeUtil.GetFakeCardForTrade( (int)cardIndexInter.GetCardIndex() );
            Init();
        }

        //------------------------------------------------------------------------------
        //! @function			:  SetData_PlayerCard
        //! @brief			    :  카드 데이터 초기화
        //! @param[in]	cardIndex	데이터
        //! @return		void
        //------------------------------------------------------------------------------
        public void SetData_PlayerCard( PlayerCard playerCard )
        {
            _playerCard = playerCard;
            Init();
        }

        /// <summary>
        /// Lineup settings last passed to SetData_SetdeckAbility; Init resets them to these
        /// defaults and OnClick_Position passes them again when it redraws abilities.
        /// </summary>
        bool _addSetdeck = false;
        int _year = 0;
        int _teamIndex = 0;
        MaGuPacketLib.Enum.eCardLeague _cardLeague = MaGuPacketLib.Enum.eCardLeague.CardLeague_NONE;
        bool _viewPlayer = true;
        bool _viewFullSetdeck = false;

        //------------------------------------------------------------------------------
        //! @function			:  SetData_SetdeckAbility
        //! @brief			    :  라인업 상태에서의 능력치 정보 추가
        //! @param[in]	cardIndex	데이터
        //! @return		void
        //------------------------------------------------------------------------------
        public void SetData_SetdeckAbility( bool addSetdeck, int pYear, int pTeamIndex, MaGuPacketLib.Enum.eCardLeague pCardLeague, bool viewPlayer, bool viewFullSetdeck )
        {
            _addSetdeck = addSetdeck;
            _year = pYear;
            _teamIndex = pTeamIndex;
            _cardLeague = pCardLeague;
            _viewPlayer = viewPlayer;
            _viewFullSetdeck = viewFullSetdeck;

            // Only the ability panel is redrawn; position, grade and potential stay as Init drew
            // them.
            SetUIAbility( pPlayerCard, _addSetdeck, _year, _teamIndex, _cardLeague, _viewPlayer, _viewFullSetdeck );
        }

        //------------------------------------------------------------------------------
        //! @function			:  Init
        //! @brief			    :  UI 갱신을 한다.
        //! @return		void
        //------------------------------------------------------------------------------
        private void Init()
        {
            // Reset first so lineup settings from the previous card do not carry over to the new
            // one.
            _addSetdeck = false;
            _year = 0;
            _teamIndex = 0;
            _cardLeague = MaGuPacketLib.Enum.eCardLeague.CardLeague_NONE;
            _viewPlayer = true;
            _viewFullSetdeck = false;

            // Must precede SetUIAbility, whose switch picks the pitcher or hitter panel from this
            // category.
            _cardCategory = (MaGuClientEnums.eCardCategory)TableManager.ExtractCategoryFromIndex( (int)pPlayerCard.index );
            // Position goes before abilities because its SetUI clears the dual toggle that
            // SetUIAbility reads through ShowDualPosition.
            tradePosition_.SetUI( pPlayerCard );
            tradePoten_.SetUI( pPlayerCard );
            SetUIGrade( pPlayerCard );
            SetUIType( pPlayerCard );
            SetUIAbility( pPlayerCard );
        }

        //------------------------------------------------------------------------------
        //! @function		:  SetUIGrade
        //! @brief			:  카드 Grade
        //! @return		void
        //------------------------------------------------------------------------------
        private void SetUIGrade( PlayerCard _playerCard )
        {
            Card.eGrade grade = GetCardGrade( _playerCard );

            // A grade without a case in GetBaseBGSpriteName gets an empty sprite name.
            imgCardGrade_.spriteName = GetBaseBGSpriteName( grade );

            // Normal and Special cards hide the weather icon's parent; every other grade shows it.
            if ( grade.Equals( Card.eGrade.Normal ) || grade.Equals( Card.eGrade.Special ) )
            {
                imgWeader_.transform.parent.gameObject.SetActive( false );
            }
            else
            {
                imgWeader_.transform.parent.gameObject.SetActive( true );
            }
        }

        //------------------------------------------------------------------------------
        //! @function		:  SetUIType
        //! @brief			:  카드 선수 타입 UI 불러오기
        //! @return		: void
        //------------------------------------------------------------------------------
        private void SetUIType( PlayerCard _playerCard )
        {
            // weather2 is cast straight to Card.eWeather, so its stored number must match that
            // enum.
            imgWeader_.spriteName = UnitySingleton<TeamInfoManager>.Instance.GetWeatherSpriteName( (Card.eWeather)_playerCard.basicInfo.weather2 );

            if( tradePlayerType_ != null )
                tradePlayerType_.SetUI( _playerCard );
        }

        //------------------------------------------------------------------------------
        //! @function		:  SetUIAbility
        //! @brief			:  포지션 정보 Ability 셋팅
        //! @return		: void
        //------------------------------------------------------------------------------
        private void SetUIAbility( PlayerCard _playerCard, bool addSetdeck = false, int pYear = 0, int pTeamIndex = 0, MaGuPacketLib.Enum.eCardLeague pCardLeague = MaGuPacketLib.Enum.eCardLeague.CardLeague_NONE, bool viewPlayer = true, bool viewFullSetdeck = false )
        {
            // Both panels are hidden first, so a category outside the four cases below leaves
            // neither visible.
            tradePitcherAbility_.SetActive( false );
            tradeHitterAbility_.SetActive( false );

            switch ( _cardCategory )
            {
            case MaGuClientEnums.eCardCategory.Category_Pitcher:
            case MaGuClientEnums.eCardCategory.Category_Pitcher_Prospect: 
                tradePitcherAbility_.SetActive( true );
                // The second argument is false here for the pitcher panel and true in the batter
                // case, and both get the current dual-position toggle.
                tradePitcherAbility_.SetUI( _playerCard, false, tradePosition_.ShowDualPosition, addSetdeck, pYear, pTeamIndex, pCardLeague, viewPlayer, viewFullSetdeck );
                break;

            case MaGuClientEnums.eCardCategory.Category_Batter:
            case MaGuClientEnums.eCardCategory.Category_Batter_Prospect: 
                tradeHitterAbility_.SetActive( true );
                tradeHitterAbility_.SetUI( _playerCard, true, tradePosition_.ShowDualPosition, addSetdeck, pYear, pTeamIndex, pCardLeague, viewPlayer, viewFullSetdeck );
                break;
            }
        }

        //------------------------------------------------------------------------------
        //! @function		:  GetBaseBGSpriteName
        //! @brief			:  카드 희소도에 맞은 베이스 이미지
        //! @return		: string
        //------------------------------------------------------------------------------
        private string GetBaseBGSpriteName( Card.eGrade grade )
        {
            switch ( grade )
            {
            case Card.eGrade.Normal:        return "Trade_Tab_L_Normal";
            case Card.eGrade.Special:       return "Trade_Tab_L_Special";
            case Card.eGrade.Rare:          return "Trade_Tab_L_Rare";
            case Card.eGrade.Elite:         return "Trade_Tab_L_Elite";
            case Card.eGrade.Legend:        return "Trade_Tab_L_Legend";
            case Card.eGrade.Black:         return "Trade_Tab_L_Black";
            case Card.eGrade.Changeable :   return "Trade_Tab_L_Chaneable";
            case Card.eGrade.Prospect :     return "Trade_Tab_L_Rookie";
            default: return string.Empty;
            }
        }

        // PlayerCard로 등급 추출
        public static Card.eGrade GetCardGrade( PlayerCard _playerCard )
        {
            // The first matching table test wins, in this order: Rare, Special, Legend, Elite,
            // Black, Changeable, Prospect. A lv that passes both the rare and the special test
            // yields Rare, and a lv that passes none yields Normal.
            int gradeIndex = _playerCard.basicInfo.lv;

            if ( TableManager.IsRareCard( gradeIndex ) )
            {
                return Card.eGrade.Rare;
            }
            if ( TableManager.IsSpecialCard( gradeIndex ) )
            {
                return Card.eGrade.Special;
            }
            if ( TableManager.IsLegendCard( gradeIndex ) )
            {
                return Card.eGrade.Legend;
            }
            if ( TableManager.IsEliteCard( gradeIndex ) )
            {
                return Card.eGrade.Elite;
            }
            if ( TableManager.IsBlackCard( gradeIndex ) )
            {
                return Card.eGrade.Black;
            }
            if ( TableManager.IsChangeableCard( gradeIndex ) )
            {
                return Card.eGrade.Changeable;
            }
            if ( TableManager.IsProspectCard( gradeIndex ) )
            {
                return Card.eGrade.Prospect;
            }

            return Card.eGrade.Normal;
        }

        // CardDetail Position 클릭 함수
        private void OnClick_Position( GameObject go )
        {
            // The click sound plays even when the tap then does nothing.
            UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1f );

            bool hasDP = DualPositionUtil.HasDualPosition( pPlayerCard );

            // A card without a dual position has nothing to toggle, so the tap stops here.
            if ( hasDP == false )
            {
                return;
            }

            // Toggle first, then recolor and redraw abilities, so both reflect the newly chosen
            // slot.
            tradePosition_.ChangeThisSelect( go );
            tradePosition_.SetUIPositionCheck( pPlayerCard );
            SetUIAbility( pPlayerCard, _addSetdeck, _year, _teamIndex, _cardLeague, _viewPlayer, _viewFullSetdeck );

            // The tooltip appears only when the dual position became selected; tapping back to the
            // primary slot shows none.
            if ( tradePosition_.ShowDualPosition == true )
            {
                // The value shown comes from the card's training result, passed through
                // GetAbilityByPerfectTraining with its flag set to true.
                int desOrAbility = DualPositionUtil.GetAbilityByPerfectTraining( true, DualPositionUtil.GetTrainingResult( _playerCard ) );
                TradeScene.Instance.ScriptToolTipPopup.ShowDualPositionText( go.transform, _playerCard.basicInfo.index, desOrAbility );
            }
        }

        // CardDetail Veteran Peten 클릭 함수
        private void OnClick_VeteranPeten( GameObject go )
        {
            UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1f );

            // A veteran potential id with no table entry shows no tooltip.
            PotentialInfo Info = UnitySingleton<TableManager>.Instance.GetPotentialInfo( pPlayerCard.basicInfo.potential2 );
            if ( Info != null )
            {
                // lv is cast straight to eCardGrade for the tooltip, the same cast OnClick_Poten
                // uses.
                TradeScene.Instance.ScriptToolTipPopup.ShowPotentialText( go.transform, pPlayerCard.basicInfo.index, Info.index, (MaGuPacketLib.Enum.eCardGrade)pPlayerCard.basicInfo.lv );
            }
        }

        // CardDetail Peten 클릭 함수
        private void OnClick_Poten( GameObject go )
        {
            UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1f );

            // The tapped button is mapped to an index into the card's potential array, whose entry
            // is then looked up in the table.
            int potenNum = tradePoten_.GetPotentialNumber( go );
            PotentialInfo Info = UnitySingleton<TableManager>.Instance.GetPotentialInfo( pPlayerCard.basicInfo.potential[potenNum] );

            if ( Info != null )
            {
                bool bCoachTraining = false;
                // With no callback bound, the card's own potential tooltip is shown.
                if ( _delViewCoachTraining != null )
                    bCoachTraining = _delViewCoachTraining();

                if ( bCoachTraining == true )
                {
                    // The coach tooltip comes from the entry named by coachTrainingPotentialIndex
                    // of the tapped potential, not from the potential itself.
                    PotentialInfo coachInfo = UnitySingleton<TableManager>.Instance.GetPotentialInfo( Info.coachTrainingPotentialIndex );
                    TradeScene.Instance.ScriptToolTipPopup.ShowBasicText( go.transform, coachInfo.descBasic, coachInfo.descDetail, coachInfo.descException, true );
                }
                else
                {
                    TradeScene.Instance.ScriptToolTipPopup.ShowPotentialText( go.transform, pPlayerCard.basicInfo.index, Info.index, (MaGuPacketLib.Enum.eCardGrade)pPlayerCard.basicInfo.lv );
                }
            }
        }
    }

    /// <summary>
    /// Serializable so its arrays can be filled as a field of TradeFavoriteInner; btnPosition_,
    /// imgPositionBack_ and txtPosition_ share slot numbers 0 and 1 and must each have both slots.
    /// </summary>
    [Serializable]
    public class TradeFavoritePosition
    {
        // Position List(포지션 변경하는 버튼[2개로 구성], 구성중에 0이 Pos2, 1이 Pos1)
        public UIButton[] btnPosition_;
        // 배경 이미지(포인터 때에나 제거 될 배경색상)
        public UISprite[] imgPositionBack_;
        // 텍스트
        public UILabel[] txtPosition_;

        // 색상
        private Color UnSelectSpriteColor = new Color( 55.0f / 255.0f, 55.0f / 255.0f, 55.0f / 255.0f, 255.0f / 255.0f );
        /// <summary>
        /// Label tints: UnSelectLabelColor for an unselected slot and selectLabelColor for a
        /// selected one, both applied in IsCheck.
        /// </summary>
        private Color UnSelectLabelColor = new Color( 8 / 255.0f, 24 / 255.0f, 4 / 255.0f, 255 / 255.0f );
        private Color selectLabelColor = new Color( 10 / 255.0f, 36 / 255.0f, 7 / 255.0f, 255 / 255.0f );
        // =======================================================================================
        // DualPosition
        bool _showDualPosition;
        /// <summary>
        /// True while slot 0, the second position, is selected; SetUI sets it back to false and
        /// ChangeThisSelect sets it from the tapped button.
        /// </summary>
        public bool ShowDualPosition
        {
            get { return _showDualPosition; }
        }

        // =======================================================================================
        // 버튼 이벤트 바인드
        public void SetDel_Position( UnityEngine.MonoBehaviour target, string fuctionName )
        {
            // Every button gets the same handler; ChangeThisSelect later finds which slot was
            // tapped by comparing the GameObject.
            for ( int i = 0; i < btnPosition_.Length; i++ )
            {
                NGUIUtil.AddEventOnClick( target, fuctionName, btnPosition_[i] );
            }
        }

        // =======================================================================================
        // UI 불러오기
        public void SetUI( PlayerCard pPlayerCard )
        {
            // Each new card starts on its primary position.
            _showDualPosition = false;

            // pos2가 존재하냐를 반환(PC용)
            bool hasDP = DualPositionUtil.HasDualPosition( pPlayerCard );

            // True일때 UI출력용
            if( hasDP == true )
            {
                // With a dual position, slot 1 shows the primary position and slot 0 shows
                // position2, so slot 0 is the dual choice.
                SetUIPosition( 1, (MaGuPacketLib.Enum.eCardPosition)pPlayerCard.basicInfo.position );
                SetUIPosition( 0, (MaGuPacketLib.Enum.eCardPosition)pPlayerCard.basicInfo.position2 );
            }
            // False일때 UI출력용
            else
            {
                // Without one, slot 1 is hidden and slot 0 shows the primary position.
                SetUIPosition( 1, MaGuPacketLib.Enum.eCardPosition.CardPosition_END );
                SetUIPosition( 0, (MaGuPacketLib.Enum.eCardPosition)pPlayerCard.basicInfo.position );
            }

            // Colors are applied last, after both slots have their text and visibility.
            SetUIPositionCheck( pPlayerCard );
        }

        // UI 불러오기(Postion 텍스트)
        private void SetUIPosition( int slotNum, MaGuPacketLib.Enum.eCardPosition position )
        {
            // CardPosition_END marks an empty slot: its button is hidden and its label cleared.
            if ( position == MaGuPacketLib.Enum.eCardPosition.CardPosition_END )
            {
                btnPosition_[slotNum].gameObject.SetActive( false );
                txtPosition_[slotNum].text = string.Empty;
            }
            else
            {
                btnPosition_[slotNum].gameObject.SetActive( true );
                // The label comes from the string table key built from the enum name plus _SHORT,
                // read in English.
                txtPosition_[slotNum].text = UnitySingleton<StringManager>.Instance.Get( position.ToString() + "_SHORT", "English" );
            }
        }

        public void SetUIPositionCheck( PlayerCard pPlayerCard )
        {
            bool hasDP = DualPositionUtil.HasDualPosition( pPlayerCard );

            if ( hasDP == true )
            {
                // With a dual position exactly one slot is highlighted: slot 0 when the toggle is
                // on, slot 1 otherwise.
                IsCheck( 0, ShowDualPosition == true ? true : false );
                IsCheck( 1, ShowDualPosition == true ? false : true );
            }
            else
            {
                // Without one, both slots get the selected colors; slot 1 is hidden anyway, so
                // slot 0 always looks selected.
                IsCheck( 0, true );
                IsCheck( 1, true );
            }
        }

        private void IsCheck( int slotNum, bool isCheck )
        {
            // A selected slot gets a white background and selectLabelColor text; an unselected one
            // gets the two UnSelect colors.
            imgPositionBack_[slotNum].color = isCheck ? Color.white : UnSelectSpriteColor;
            txtPosition_[slotNum].color = isCheck ? selectLabelColor : UnSelectLabelColor;
        }

        //------------------------------------------------------------------------------
        //! @function			:  ChangeThisSelect
        //! @brief			    :  Btn 누르면 DualPosition이 변한다.
        //! @param[in]	go	    누른 버튼
        //! @return		void
        //------------------------------------------------------------------------------
        public void ChangeThisSelect( GameObject go )
        {
            // The first button whose GameObject matches decides: slot 0 turns the dual position
            // on, slot 1 turns it off, and a go matching no button leaves the toggle unchanged.
            for ( int i = 0; i < btnPosition_.Length; i++ )
            {
                if ( btnPosition_[i].gameObject == go )
                {
                    _showDualPosition = ( i == 0 );
                    break;
                }
            }
        }
    }
}
