using MaGuPacketLib.Enum;

namespace MaGuPacketLib.PktStruct
{
	public struct PROSPECT_BATTER_COMMON_INFO// 타자 훈련용 정보
	{
		public eCardPosition	m_curPosition;			// 현재 포지션
		public byte				m_potenType;			// 잠재능력의 종류
		public byte				m_aniType;				// 스탠스 center(0), left(1), right(2)
		public bool				m_isByCash;				// 캐시로 구매했니?
		public bool				m_isOwned;				// 소유한 카드니?
		public bool				m_isExpired;			// 만료되었니?
		public bool				m_isDefault;
	} // struct PROSPECT_BATTER_COMMON_INFO
	
	/// <summary>
	/// Field order matches PROSPECT_PITCHER_EXTEND_INFO one for one, so changes should be made to
	/// both.
	/// </summary>
	public struct PROSPECT_BATTER_EXTEND_INFO// 타자 출신 예비선수 카드의 추가 정보
	{		
		public byte m_hair;
		public byte m_eyeType;
		public byte m_eyeColor;			
		public byte m_beardType;
		public byte m_beardColor;
		public byte m_glasses;
		public byte m_pose;
		public byte m_skin;
		public byte m_weather;
		public byte m_bats;
		public byte m_subBats;
	} // struct PROSPECT_BATTER_EXTEND_INFO
	
	public struct PROSPECT_BATTER_EXPAND_INFO// 타자 출신 예비선수 카드의 확장 정보
	{
		public byte m_growthLv;			// 성장 레벨
		public byte m_growthPoint;		// 성장 포인트
		public bool m_Is1Step_Perfect;	// 1단계 완료?
		public bool m_Is2Step_Perfect;	// 2단계 완료?
		public bool m_Is3Step_Perfect;	// 3단계 완료?
		public bool m_Is4Step_Perfect;	// 4단계 완료?
		/// <summary>
		/// Steps 5 to 7 follow the same per-step flag pattern as steps 1 to 4.
		/// </summary>
		public bool m_Is5Step_Perfect;
		public bool m_Is6Step_Perfect;
		public bool m_Is7Step_Perfect;		
		/// <summary>
		/// Levels 6 and 7 each carry their own enable flag.
		/// </summary>
		public bool m_Is6Lev_Enable;	// 5성장업해서 사용가능해진 예비선수 카드
		public bool m_Is7Lev_Enable;
		/// <summary>
		/// m_isBattleUse is a uint despite its prefix and is the last field, as in the pitcher
		/// version.
		/// </summary>
		public uint m_isBattleUse;
	} // struct PROSPECT_BATTER_EXPAND_INFO
	
	/// <summary>
	/// Holds the card and its four info parts in a fixed order: common, extend, expand, extra.
	/// </summary>
	public struct PROSPECT_BATTER_CARD
	{
		public CARD_INFO m_cardInfo;	
		public PROSPECT_BATTER_COMMON_INFO m_commonInfo;
		public PROSPECT_BATTER_EXTEND_INFO m_extendInfo;
		public PROSPECT_BATTER_EXPAND_INFO m_expandInfo;
		public PROSPECT_BATTER_EXTRA_INFO m_extraInfo;
	} // struct PROSPECT_BATTER_CARD
} // namespace MaGuPacketLib.PktStruct
