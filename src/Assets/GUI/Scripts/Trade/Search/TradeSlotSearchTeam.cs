namespace Trade
{
    /// <summary>
    /// 트레이트 검색 필터
    /// </summary>
    public class TradeSlotSearchTeam : TradeSlotBase
    {

        //----------------------------------------------------------
        // Member Variable
        //----------------------------------------------------------
        
        /// <summary>
        /// 스프라이트 - 팀 로고 이미지
        /// </summary>
        public UISprite teamLogo_;

        /// <summary>
        /// 라벨 - 팀 이름
        /// </summary>
        public UILabel teamName_;



        //----------------------------------------------------------
        // Inner Variable
        //----------------------------------------------------------

        /// <summary>
        /// 트레이드 - 상품 검색 - 검색 데이터
        /// </summary>
        private TeamInfo _tradeData;



        //---------------------------------------------------------- 
        // Constructor
        //----------------------------------------------------------

        public TradeSlotSearchTeam()
        {

        }



        //---------------------------------------------------------- 
        // Properties
        //----------------------------------------------------------

        /// <summary>
        /// 트레이드 - 상품 검색 - 검색 데이터
        /// </summary>
        public TeamInfo TradeData
        {
            get
            {
                if (_tradeData == null)
                {
                    _tradeData = new TeamInfo();
                }

                return _tradeData;
            }
        }



        //---------------------------------------------------------- 
        // Method
        //----------------------------------------------------------

        /// <summary>
        /// 팀 정보 설정
        /// </summary>
        /// <param name="teamInfo">트레이드 팀 정보</param>
        public void SetData(TeamInfo teamInfo)
        {
            // A null argument becomes an empty TeamInfo, so the label and logo logic run without
            // null checks.
            if (teamInfo == null)
            {
                teamInfo = new TeamInfo();
            }

            _tradeData = teamInfo;
            teamName_.text = TradeData.teamName;

            //! NOTE.
            // 전체인 경우 팀 로고는 출력하지 않음
            if (TradeData.teamIndex == 0)
            {
                teamLogo_.gameObject.SetActive(false);
            }
            else
            {
                // Atlas and sprite name both come from the logo and league index at the 512 size.
                // The atlas is assigned first, so the sprite name is looked up in the new atlas.
                string atlasFileName = SetdeckUtil.GetSetdeckTeamLogoAtlasFileName(TradeData.logo, TradeData.leagueIndex, SetdeckUtil.eTeamLogoSize.LOGO_512);
                teamLogo_.atlas = ResourceLoader.Load<UIAtlas>("Part_CommonUI/Atlas/" + atlasFileName);
                teamLogo_.spriteName = SetdeckUtil.GetSetdeckTeamLogoFileName(TradeData.logo, TradeData.leagueIndex, SetdeckUtil.eTeamLogoSize.LOGO_512);
                // Re-enabled explicitly because a reused slot may have hidden its logo for the
                // "all" entry earlier.
                teamLogo_.gameObject.SetActive(true);
            }
        }
    }
}
