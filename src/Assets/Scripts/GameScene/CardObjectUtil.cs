/*
 * Turns card table data into the resources a card needs on screen: atlas prefab paths under
 * cardImagePath, sprite names inside those atlases, and overlay sprites, labels and colours.
 * Nearly every method first derives a category number from the card index with
 * TableManager.ExtractCategoryFromIndex, and the frame methods also test the grade stored in
 * basic.lv; switch statements on these values pick the result. Each GetAtlasName* method names the
 * prefab, and the matching GetSpriteName* method names an entry in it, so both must agree on which
 * categories have which part. An empty string is the common "no image for this card" result. The
 * preload methods collect the atlas paths of owned cards, drop duplicates, and load each path
 * through ResourceLoader.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MaGuPacketLib.Enum;


/// <summary>
/// Every member shown is static, so callers reach it through the type name and do not need the
/// singleton instance.
/// </summary>
public class CardObjectUtil : UnitySingleton<CardObjectUtil>
{
	/// <summary>
	/// Members take implicit ordinals in declaration order, so inserting one renumbers every member
	/// after it. Only USED, FUSION, SELECT, OVERLAP and OVERDATEITEM get a sprite, label and colour
	/// in the overlay methods below. All other members map to an empty string or COLOR_MAX.
	/// </summary>
	public enum eOverlayImage
	{
		CARDPROP_OVERLAP	,
		CARDPROP_OVERDATEPLAYER,
		CARDPROP_OVERDATEITEM,
		CARDPROP_CLASSLIMITITEM,	
		CARDPROP_USED			,
		CARDPROP_BASIC			,			// 카드 기본 정보. 초상화, 이름
		CARDPROP_LEVEL			,
		CARDPROP_GUNYPRICE		,
		CARDPROP_SHOWCOUNT		,
		CARDPROP_FUSION			,
		CARDPROP_SELECT			,
		CARDPROP_OLYMPIC_MEDAL	,			// 올림픽 당시 금은동 메달 획득 여부 표시
		CARDPROP_RECRUIT_PLAYER_SCOUT_MLB		,
		CARDPROP_RECRUIT_PLAYER_SCOUT_KBO		,
		CARDPROP_RECRUIT_PLAYER_FA_MLB			,
		CARDPROP_RECRUIT_PLAYER_FA_KBO			,
		CARDPROP_RECRUIT_PLAYER_NATIONAL_KOREA	,
		CARDPROP_RECRUIT_ENABLE					,
		CARDPROP_RECRUIT_SUCCESS				,
		CARDPROP_RECRUIT_DISABLE				,
		CARDPROP_RECRUIT_ONGOING_MERCENARY		,
		CARDPROP_RECRUIT_ONGOING_FA				,
		CARDPROP_RECRUIT_ONGOING_NATIONAL_TEAM	,	// 국가대표 제의 진행중
		CARDPROP_EXHI_SELECT_PITCHER			,
		CARDPROP_SOLDOUT						,
		CARDPROP_POSITION_TRAINING_FAILED	,
		CARDPROP_POSITION_TRAINING_SUCCESS	,
		CARDPROP_POSITION_TRAINING_TARGET	,
		CARDPROP_POSITION_TRAINING_PERFECT	,
		CARDPROP_PROSPECT_LEVEL_PERFECT	,
		CARDPROP_SELECT_VETERAN_LIST,
		CARDPROP_SELECT_RELEASE_PROSPECT_LIST,
		CARDPROP_SELECT_PROSPECT_LIST,
		CARDPROP_SELECT_PROSPECT_ITEM_LIST_DISABLE,
		CARDPROP_SELECT_PROSPECT_IN_ROSTER,
		CARDPROP_END,
	}

	/// <summary>
	/// Prefix of every atlas path returned here; it ends in a slash, so sub-folders are appended
	/// directly, e.g. cardImagePath + "ItemCard/ItemCard_Pack".
	/// </summary>
	public const string cardImagePath = "Part_CardImage/Atlas/";


	// Tool로 카드로딩시에 쓸 목적으로 Atlas 이미지 등을 미리 로딩해서 메모리에 가지고 있는 용도
	public static void PreloaCardImageAtlas()
	{
		// Loads player atlases, then item atlases. Each helper removes duplicates only within its
		// own set, so a path both produce, such as the PlayerCard_ETC frame-app atlas, is passed
		// to ResourceLoader.Load once by each helper.
		CardObjectUtil.PreloadPlayerCardImageAtlas();
		CardObjectUtil.PreloadItemCardImageAtlas();
	}

	/// <summary>
	/// Loads all eight part atlases for one card with no de-duplication. A category without a given
	/// part yields string.Empty, which is passed to Load as is. No UID is given, so the frame and
	/// uniform lookups use the default UID of 0, unlike the reserve preload, which passes each
	/// card's uniqueId.
	/// </summary>
	public static void PreloadCardImageAtlas( int cardIndex)
	{
		ResourceLoader.Load<GameObject>( CardObjectUtil.GetAtlasNameEye( cardIndex ) );
		ResourceLoader.Load<GameObject>( CardObjectUtil.GetAtlasNameSkin( cardIndex ) );
		ResourceLoader.Load<GameObject>( CardObjectUtil.GetAtlasNameGlass( cardIndex ) );
		ResourceLoader.Load<GameObject>( CardObjectUtil.GetAtlasNameHair( cardIndex ) );
		ResourceLoader.Load<GameObject>( CardObjectUtil.GetAtlasNameBeard( cardIndex ) );
		ResourceLoader.Load<GameObject>( CardObjectUtil.GetAtlasNameFrameOriginal( cardIndex ) );
		ResourceLoader.Load<GameObject>( CardObjectUtil.GetAtlasNameFrameApp( cardIndex ) );
		ResourceLoader.Load<GameObject>( CardObjectUtil.GetAtlasNameUniform( cardIndex ) );
	}

	/// <summary> 보유 중인 타자/투수 카드의 atlas 목록만 로드한다.
	/// </summary>
	public static void PreloadPlayerCardImageAtlasReserve()
	{
		// Used as a set: keys are atlas paths and values stay null. Writing through the indexer
		// instead of Add means a path already present is overwritten rather than throwing. For
		// example, two pitcher cards both produce ".../PlayerCard_Frame/PlayerCard_eye", which
		// ends up as one key. A part a category lacks adds the empty-string key.
		Dictionary<string, GameObject> loadList = new Dictionary<string, GameObject>();
		
		List<Card> cardList;

		// 보유 선수 타자 등록부터 조사
		cardList = UnitySingleton<CardManager>.Instance.GetReserveBatterCardList();
		// An empty reserve list skips the loop, and only the pitcher paths are gathered.
		for( int i = 0 ; i < cardList.Count ; i++ )
		{
			Card card = cardList[i];
			int cardIndex = (int)card.index;
			
			loadList[CardObjectUtil.GetAtlasNameEye ( cardIndex )] = null;
			loadList[CardObjectUtil.GetAtlasNameSkin ( cardIndex )] = null;
			loadList[CardObjectUtil.GetAtlasNameGlass ( cardIndex )] = null;
			loadList[CardObjectUtil.GetAtlasNameHair ( cardIndex )] = null;
			loadList[CardObjectUtil.GetAtlasNameBeard ( cardIndex )] = null;
			// The frame and uniform paths depend on the card's table row, so uniqueId is passed to
			// reach the row for this owned instance. The other six parts depend only on the
			// category.
			loadList[CardObjectUtil.GetAtlasNameFrameOriginal ( cardIndex, card.uniqueId )] = null;
			loadList[CardObjectUtil.GetAtlasNameFrameApp ( cardIndex )] = null;
			loadList[CardObjectUtil.GetAtlasNameUniform ( cardIndex, card.uniqueId )] = null;
		}

		// Pitchers are added to the same dictionary, so an atlas shared by batters and pitchers is
		// still loaded only once.
		cardList = UnitySingleton<CardManager>.Instance.GetReservePitcherCardList();
		for( int i = 0 ; i < cardList.Count ; i++ )
		{
			Card card = cardList[i];
			int cardIndex = (int)card.index;
			
			loadList[CardObjectUtil.GetAtlasNameEye ( cardIndex )] = null;
			loadList[CardObjectUtil.GetAtlasNameSkin ( cardIndex )] = null;
			loadList[CardObjectUtil.GetAtlasNameGlass ( cardIndex )] = null;
			loadList[CardObjectUtil.GetAtlasNameHair ( cardIndex )] = null;
			loadList[CardObjectUtil.GetAtlasNameBeard ( cardIndex )] = null;
			loadList[CardObjectUtil.GetAtlasNameFrameOriginal ( cardIndex, card.uniqueId )] = null;
			loadList[CardObjectUtil.GetAtlasNameFrameApp ( cardIndex )] = null;
			loadList[CardObjectUtil.GetAtlasNameUniform ( cardIndex, card.uniqueId )] = null;
		}

		// Each distinct path is loaded exactly once per call. Load order follows the dictionary's
		// key enumeration, not the order of the cards.
		List<string> pathList = new List<string>( loadList.Keys );
		for( int i = 0 ; i < pathList.Count ; i++ )
		{
			ResourceLoader.Load<GameObject>( pathList[i] );
		}

	}

	public static void PreloadPlayerCardImageAtlas()
	{
		// Forwards to the reserve-only loader, so only owned batter and pitcher cards are
		// preloaded.
		PreloadPlayerCardImageAtlasReserve();
	}


	public static void PreloadItemCardImageAtlas()
	{
		// Same set technique as the player preload, but item cards have no face parts, so only
		// their two frame atlases are gathered.
		Dictionary<string, GameObject> loadList = new Dictionary<string, GameObject>();

		List<Card> cardList;

		// 보유 아이템 카드 조사
		cardList = UnitySingleton<CardManager>.Instance.GetReserveItemCardList();
		for( int i = 0 ; i < cardList.Count ; i++ )
		{
			Card card = cardList[i];
			int cardIndex = (int)card.index;

			// Called without a UID. Category 4 items are resolved through the item table; other
			// categories fall to the player-table lookup with UID 0.
			loadList[CardObjectUtil.GetAtlasNameFrameOriginal( cardIndex )] = null;
			loadList[CardObjectUtil.GetAtlasNameFrameApp( cardIndex )] = null;
		}

		List<string> pathList = new List<string>( loadList.Keys );
		for( int i = 0 ; i < pathList.Count ; i++ )
		{
			ResourceLoader.Load<GameObject>( pathList[i] );
		}
	}

	public static string GetAtlasNameGuny()
	{
		// Returns the same PlayerCard_ETC atlas that GetAtlasNameFrameApp returns for every card.
		return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_ETC";
	}

	public static string GetAtlasNameEye(int cardIndex)
	{
		// Categories 1, 2, 9 and 36 share the player eye atlas, and 71 and 72 share the manager
		// one. Every other category, 81 included, gets string.Empty, matching GetSpriteNameEye,
		// which also has no case for 81.
		switch( TableManager.ExtractCategoryFromIndex(cardIndex) ) 
		{
		case 1:// 1:투수
		case 2:// 2:타자
		case 9:// 9:잡티
		case 36:// 36:유니폼 의상 변경 신규 추가
			return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_eye";

		case 71:// 71:감독
		case 72:// 72:코치
			return CardObjectUtil.cardImagePath + "ManagerCard_Frame/ManagerCard_eye";

		default:
			return string.Empty;
		}
	}
	
	public static string GetAtlasNameSkin(int cardIndex)
	{
		// Unlike the eye atlas, skin also has a cheer atlas for category 81, which pairs with the
		// skin_ch sprite names.
		switch( TableManager.ExtractCategoryFromIndex(cardIndex) ) 
		{
		case 1:// 1:투수
		case 2:// 2:타자
		case 9:// 9:잡티
		case 36:// 36:유니폼 의상 변경 신규 추가
			return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_Skin";
			
		case 71:// 71:감독
		case 72:// 72:코치
			return CardObjectUtil.cardImagePath + "ManagerCard_Frame/ManagerCard_Skin";

		case 81:
			return CardObjectUtil.cardImagePath + "CheerCard_Frame/CheerCard_Skin";
			
		default:
			return string.Empty;
		}
	}
	
	public static string GetAtlasNameGlass(int cardIndex)
	{
		// There is no category 81 case, so cheer cards get no glass atlas; GetSpriteNameGlass
		// likewise returns empty for them.
		switch( TableManager.ExtractCategoryFromIndex(cardIndex) ) 
		{
		case 1:// 1:투수
		case 2:// 2:타자
		case 9:// 9:잡티
		case 36:// 36:유니폼 의상 변경 신규 추가
			return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_Glass";
						
		case 71:// 71:감독
		case 72:// 72:코치
			return CardObjectUtil.cardImagePath + "ManagerCard_Frame/ManagerCard_Glass";
			
		default:
			return string.Empty;
		}
	}
	
	public static string GetAtlasNameHair(int cardIndex)
	{
		// Category 81 has its own hair atlas, as with skin.
		switch( TableManager.ExtractCategoryFromIndex(cardIndex) ) 
		{
		case 1:// 1:투수
		case 2:// 2:타자
		case 9:// 9:잡티
		case 36:// 36:유니폼 의상 변경 신규 추가
			return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_Hair";
						
		case 71:// 71:감독
		case 72:// 72:코치
			return CardObjectUtil.cardImagePath + "ManagerCard_Frame/ManagerCard_Hair";

		case 81:
			return CardObjectUtil.cardImagePath + "CheerCard_Frame/CheerCard_Hair";
			
		default:
			return string.Empty;
		}
	}
	
	public static string GetAtlasNameBeard(int cardIndex)
	{
		// Only player categories and 71/72 get a beard atlas. Category 81 falls to the default and
		// gets string.Empty.
		switch( TableManager.ExtractCategoryFromIndex(cardIndex) ) 
		{
		case 1:// 1:투수
		case 2:// 2:타자
		case 9:// 9:잡티
		case 36:// 36:유니폼 의상 변경 신규 추가
			return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_Beard";

		case 71:// 71:감독
		case 72:// 72:코치
			return CardObjectUtil.cardImagePath + "ManagerCard_Frame/ManagerCard_Beard";
			
		default:
			return string.Empty;
		}
	}

	public static string GetAtlasNameCap(int cardIndex)
	{
		// Only categories 71 and 72 have a cap atlas. None of the preload methods above loads it,
		// so it is loaded on first use.
		switch( TableManager.ExtractCategoryFromIndex(cardIndex) ) 
		{		
		case 71:// 71:감독
		case 72:// 72:코치
			return CardObjectUtil.cardImagePath + "ManagerCard_Frame/ManagerCard_Cap";
			
		default:
			return string.Empty;
		}
	}

	public static string GetAtlasNameFrameOriginal(int cardIndex, ulong UID = 0)
	{
		//1:투수
		//2:타자
		//3:코치
		//4:강화아이템
		//5:팩
		//6:기타 아이템
		//9:Entertainer (기획요청)

		// 71. 감독
		// 72. 코치
		// 57. 신인 선수(타자)
		// 36. 신인 선수(투수)
		// 81. 응원가
		int cardCategory = TableManager.ExtractCategoryFromIndex(cardIndex);
		// Categories 4, 5, 56 and 6 are item kinds and never consult the player table. Category 4
		// resolves through the item table and the ItemCardInfo overload. Any other category looks
		// up the player row by index and UID and delegates to the PlayerCardInfo overload. A
		// missing table row returns string.Empty.
		switch(cardCategory) 
		{
		case 4:	// 강화 아이템
			ItemCardInfo itemCardInfo = UnitySingleton<TableManager>.Instance.GetItemCardInfo( cardIndex );
			if( itemCardInfo == null )
			{
				return string.Empty;
			}

			// Chooses among three item frame atlases from the item's icon file name.
			return CardObjectUtil.GetAtlasNameFrameOriginal(itemCardInfo);

		case 5:	// 팩
		case 56:// 신규 형태 레벨업 아이템
			return CardObjectUtil.cardImagePath + "ItemCard/ItemCard_Pack";
			
		case 6:	// 기타 아이템
			return CardObjectUtil.cardImagePath + "ItemCard/ItemCard_ETC";
			
		default:// 그 외 모두
			PlayerCardInfo playerCardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, UID);
			if( playerCardInfo == null )
			{
				return string.Empty;
			}
			return CardObjectUtil.GetAtlasNameFrameOriginal(playerCardInfo);
		}
	}

	public static string GetAtlasNameFrameOriginal(ItemCardInfo card)
	{
		// A null card, or any category other than 4, yields string.Empty, so only enhancement
		// items get one of the three frames.
		if( card == null )
		{
			return string.Empty;
		}

		int cardCategory = TableManager.ExtractCategoryFromIndex(card.index);
		if(cardCategory != 4)
		{
			return string.Empty;
		}

		string resName = "ItemCard_Item_1";
		string iconName = card.iconFileName;

		// The name is matched case-insensitively for "ICON". The single character after the first
		// underscore decides the frame: digit 1 gives Item_1, any other digit gives Item_2, and a
		// non-digit gives Item_3. Traced: "icon_3x" reads '3' and gives Item_2; "icon_ab" reads
		// 'a' and gives Item_3. With no underscore, IndexOf returns -1, so index 0 is read. A name
		// without "ICON" gets Item_1.
		if(iconName.ToUpper().Contains("ICON"))
		{
			string secondicon = iconName[iconName.IndexOf("_")+1].ToString();
			
			int secondiconnumber = 0;
			bool success = int.TryParse(secondicon, out secondiconnumber);
			if(success)
			{
				if(secondiconnumber == 1)
				{
					resName = "ItemCard_Item_1";
				}
				else
				{
					resName = "ItemCard_Item_2";
				}
			}
			else
			{
				resName = "ItemCard_Item_3";
			}
		}
		else
		{
			resName = "ItemCard_Item_1";
		}

		return CardObjectUtil.cardImagePath + "ItemCard/" + resName;
	}
	
	public static string GetAtlasNameFrameOriginal(PlayerCardInfo card)
	{
		if( card == null )
		{
			return string.Empty;
		}

		//1:투수
		//2:타자
		//3:코치
		//4:강화아이템
		//5:팩
		//6:기타 아이템
		//9:Entertainer (기획요청), 치어리더

		// 71. 감독
		// 72. 코치
		// 57. 신인 선수(타자)
		// 36. 신인 선수(투수)
		// 81. 응원가
		int cardCategory = TableManager.ExtractCategoryFromIndex(card.basic.index);
		// Item categories 4, 5, 56 and 6 are handled first. For everything else the grade tests
		// run in a fixed order, and the first match returns: black, elite, legend, entertainer,
		// normal, rare, special, changeable, then prospect and rookie. Reordering them changes the
		// result for any level that satisfies more than one predicate. A level matching none
		// returns string.Empty.
		switch(cardCategory) 
		{
		case 4:	// 강화아이템
			return CardObjectUtil.cardImagePath + "ItemCard/ItemCard_Item";
		case 5:	// 팩
		case 56:// 신규 형태 레벨업 아이템
			return CardObjectUtil.cardImagePath + "ItemCard/ItemCard_Pack";
		case 6:	// 기타 아이템
			return CardObjectUtil.cardImagePath + "ItemCard/ItemCard_ETC";

		default:// 그 외 모두
			// For black, elite and legend grades, only category 1 selects the Pitcher sub-folder.
			// Every other category, 36 included, gets the Batter one, e.g.
			// ".../PlayerCard_Black/Batter/PlayerCard_Frame_Black_Batter".
			if( TableManager.IsBlackCard(card.basic.lv) )
			{
				string path = "/Batter/PlayerCard_Frame_Black_Batter";
				if( cardCategory == 1 )
				{
					path = "/Pitcher/PlayerCard_Frame_Black_Pitcher";
				}
				return CardObjectUtil.cardImagePath + "PlayerCard_Black" + path;
			}
			// An elite live card uses the single flat PlayerCard_Frame_Elite atlas instead of the
			// per-position Elite folder.
			if( TableManager.IsEliteCard(card.basic.lv) )
			{
				//2016 리얼타임 직업선수는 실사 이미지 사용.
				if(!LiveCardUtil.IsLiveCard(card))
				{
					string path = "/Batter/PlayerCard_Frame_Elite_Batter";
					if( cardCategory == 1 )
					{
						path = "/Pitcher/PlayerCard_Frame_Elite_Pitcher";
					}
					return CardObjectUtil.cardImagePath + "PlayerCard_Elite" + path;
				}
				else
				{
					return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_Frame_Elite";
				}
			}
			if( TableManager.IsLegendCard(card.basic.lv) )
			{
				string path = "/Batter/PlayerCard_Frame_Legend_Batter";
				if( cardCategory == 1 )
				{
					path = "/Pitcher/PlayerCard_Frame_Legend_Pitcher";
				}
				return CardObjectUtil.cardImagePath + "PlayerCard_Legend" + path;
			}
			if( card.basic.lv == (int)eCardGrade.CardGrade_ENTERTAINER ) // 엔터테이너
			{
				return CardObjectUtil.cardImagePath + "EntertainerCard_Frame/EntertainerCard_Frame";
			}
			if( card.basic.lv == (int)eCardGrade.CardGrade_NORMAL )
			{
				return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_Frame_Normal";
			}
			// In the rare and special branches, a card that is not a player, cheer, manager or
			// coach card returns string.Empty immediately. It does not fall through to the
			// changeable or rookie checks.
			if( TableManager.IsRareCard(card.basic.lv) )
			{
				if( TableManager.IsPlayerCard(card.basic.index) )
				{
					return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_Frame_Rare";
				}
				else if( TableManager.IsCheerCard(card.basic.index) )
				{
					return CardObjectUtil.cardImagePath + "CheerCard_Frame/CheerCard_Frame";
				}
				else if( TableManager.IsManagerCard(card.basic.index) || TableManager.IsCoachCard(card.basic.index) )
				{
					return CardObjectUtil.cardImagePath + "ManagerCard_Frame/ManagerCard_Frame";
				}
				else
				{
					return string.Empty;
				}
			}
			if( TableManager.IsSpecialCard(card.basic.lv) )
			{
				if( TableManager.IsPlayerCard(card.basic.index) )
				{
					return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_Frame_Special";
				}
				else if( TableManager.IsCheerCard(card.basic.index) )
				{
					return CardObjectUtil.cardImagePath + "CheerCard_Frame/CheerCard_Frame";
				}
				else if( TableManager.IsManagerCard(card.basic.index) || TableManager.IsCoachCard(card.basic.index) )
				{
					return CardObjectUtil.cardImagePath + "ManagerCard_Frame/ManagerCard_Frame";
				}
				else
				{
					return string.Empty;
				}
			}
			if( card.basic.lv == (int)eCardGrade.CardGrade_CHANGEABLE )
			{
				return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_Frame_Changeable";
			}
			// Prospect and rookie grades share the PlayerCard_Frame_Prospect atlas; their sprites
			// differ only in GetSpriteNamePlayerFrameOriginal.
			if( card.basic.lv == (int)eCardGrade.CardGrade_ROOKIE_PROSPECT )
			{
				return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_Frame_Prospect";
			}
			else if( card.basic.lv == (int)eCardGrade.CardGrade_ROOKIE )
			{
				return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_Frame_Prospect";
			}

			return string.Empty;
		}
	}

	public static string GetAtlasNameFrameApp(int cardIndex)
	{
		// 현재 워낙 다양하게 테두리 이미지를 사용중이라 수치 신경안쓰고 무조건 ETC로 처리한다.

		//1:투수
		//2:타자
		//3:코치
		//4:강화아이템
		//5:팩
		//6:기타 아이템
		//9:Entertainer (기획요청)

		// 71. 감독
		// 72. 코치
		// 57. 신인 선수(타자)
		// 36. 신인 선수(투수)
		// 81. 응원가
		int cardCategory = TableManager.ExtractCategoryFromIndex(cardIndex);
		// Every branch, default included, returns the same PlayerCard_ETC path. The result
		// therefore never depends on cardIndex, even though the category is still computed.
		switch(cardCategory) 
		{
		case 4:	// 강화아이템
		case 5:	// 팩
		case 56:// 신규 형태 레벨업 아이템
		case 6:	// 기타 아이템
			return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_ETC";
		
		case 1:	// 투수
		case 2:	// 타자
		case 9:	// Entertainer
		case 71:// 감독
		case 72:// 코치
		case 36:// 신인 선수(투수)
		case 81:// 치어리더
			return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_ETC";

		default:// 그 외 모두
			return CardObjectUtil.cardImagePath + "PlayerCard_Frame/PlayerCard_ETC";
		}
	}

	public static string GetAtlasNameUniform(int cardIndex, ulong UID = 0)
	{
		//1:투수
		//2:타자
		//3:코치
		//4:강화아이템
		//5:팩
		//6:기타 아이템
		//9:Entertainer (기획요청)

		// 71. 감독
		// 72. 코치
		// 57. 신인 선수(타자)
		// 36. 신인 선수(투수)
		// 81. 응원가
		switch( TableManager.ExtractCategoryFromIndex(cardIndex) ) 
		{
		// These categories need their table row because the uniform atlas depends on the row's
		// uniform name or pose. Category 81 returns its single cheer atlas without a lookup. Any
		// other category gets string.Empty.
		case 1:	// 투수
		case 2:	// 타자
		case 71:// 감독
		case 72:// 코치
		case 9:	// Entertainer
		case 36:// 신인 선수(투수)
			PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, UID);
			if( cardInfo == null )
			{
				return string.Empty;
			}
			return CardObjectUtil.GetAtlasNameUniform(cardInfo);
		
		case 81:// 치어리더
			return CardObjectUtil.cardImagePath + "CheerCard_Uniform/CheerCard_Uniform";

		default:// 그 외 모두
			return string.Empty;
		}
	}

	public static string GetAtlasNameUniform(PlayerCardInfo card)
	{
		//1:투수
		//2:타자
		//3:코치
		//4:강화아이템
		//5:팩
		//6:기타 아이템
		//9:Entertainer (기획요청)
		
		// 71. 감독
		// 72. 코치
		// 57. 신인 선수(타자)
		// 36. 신인 선수(투수)
		// 81. 응원가
		string name = string.Empty;
		// For player categories, the uniform string is lower-cased and mapped to a team enum. Its
		// integer value names both the folder and the file, so team value N gives
		// "Part_CardImage/Atlas/PlayerCard_Uniform/N/N". A uniform that matches no team maps to
		// CardTeam_NONE's value.
		switch( TableManager.ExtractCategoryFromIndex(card.basic.index) ) 
		{
		case 1:	// 투수
		case 2:	// 타자
		case 9:	// Entertainer
		case 36:// 신인 선수(투수)
			if( card == null )	{ return string.Empty; }
			int teamIndex = (int)UniformNameToTeamIndex( card.basic.uniform.ToLower() );
			name = CardObjectUtil.cardImagePath + "PlayerCard_Uniform/" + teamIndex.ToString() + "/" + teamIndex.ToString();
			break;

		case 71:// 감독
		case 72:// 코치
			if( card == null )	{ return string.Empty; }
			// Manager and coach poses are grouped in fours, with integer division truncating
			// toward zero: pose 1–4 gives Uniform_1, pose 5–8 gives Uniform_2, and pose 6 gives
			// (5)/4+1 = 2. Pose 0 also gives (-1)/4+1 = 1.
			name = CardObjectUtil.cardImagePath + "ManagerCard_Uniform/ManagerCard_Uniform_" + ((card.basic.pose-1)/4 + 1).ToString();
			break;
		case 81:// 치어리더
			name = CardObjectUtil.cardImagePath + "CheerCard_Uniform/CheerCard_Uniform";
			break;

		default:// 그 외 모두
			return string.Empty;
		}
		return name;
	}

	public static string GetSpriteNameUniform(PlayerCardInfo pCard)
	{
		// Sprite names mirror the atlas categories. Batters and category 9 use "off", and pitchers
		// and 36 use "dif", with the pose zero-padded to two digits. Managers and cheer cards use
		// an unpadded pose. Traced: a batter with pose 3 and uniform "Xyz" gives "off03_xyz", and
		// a manager with pose 3 gives "man3_xyz".
		switch( TableManager.ExtractCategoryFromIndex(pCard.basic.index) )
		{
		case 2:
		case 9:		return "off" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.uniform.ToLower();
		case 1:
		case 36:	return "dif" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.uniform.ToLower();

		case 71:
		case 72:	return "man" + pCard.basic.pose.ToString() + "_" + pCard.basic.uniform.ToLower();
		case 81:	return "ch" + pCard.basic.pose.ToString() + "_" + pCard.basic.uniform.ToLower();
		}

		return string.Empty;
	}

	public static string GetSpriteNameEye(PlayerCardInfo pCard)
	{
		// Built from pose, eyeType and eyeColor. Traced: a pitcher with pose 7, eyeType 2 and
		// eyeColor 1 gives "eye_dif07_2_1". Category 81 has no case and returns string.Empty, like
		// its atlas.
		switch( TableManager.ExtractCategoryFromIndex(pCard.basic.index) )
		{
		case 2:
		case 9:		return "eye_off" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.eyeType.ToString() + "_" + pCard.basic.eyeColor.ToString();
		case 1:
		case 36:	return "eye_dif" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.eyeType.ToString() + "_" + pCard.basic.eyeColor.ToString();

		case 71:
		case 72:	return "eye_man" + pCard.basic.pose.ToString() + "_" + pCard.basic.eyeType.ToString() + "_" + pCard.basic.eyeColor.ToString();
		}

		return string.Empty;
	}

	public static string GetSpriteNameSkin(PlayerCardInfo pCard)
	{
		// Player categories use the "race_" prefix, while managers and cheer cards use "skin_".
		// All of them append the race value unpadded.
		switch( TableManager.ExtractCategoryFromIndex(pCard.basic.index) )
		{
		case 2:
		case 9:		return "race_off" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.race.ToString();
		case 1:
		case 36:	return "race_dif" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.race.ToString();

		case 71:
		case 72:	return "skin_man" + pCard.basic.pose.ToString() + "_" + pCard.basic.race.ToString();
		case 81:	return "skin_ch" + pCard.basic.pose.ToString() + "_" + pCard.basic.race.ToString();
		}

		return string.Empty;
	}

	public static string GetSpriteNameGlass(PlayerCardInfo pCard)
	{
		// Category 81 has no case and returns empty, consistent with GetAtlasNameGlass.
		switch( TableManager.ExtractCategoryFromIndex(pCard.basic.index) )
		{
		case 2:
		case 9:		return "glass_off" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.glass.ToString();
		case 1:
		case 36:	return "glass_dif" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.glass.ToString();

		case 71:
		case 72:	return "glass_man" + pCard.basic.pose.ToString() + "_" + pCard.basic.glass.ToString();// 안경 형태 없을 수도 있다 --;
		}

		return string.Empty;
	}

	public static string GetSpriteNameHair(PlayerCardInfo pCard)
	{
		// Player hair numbers are zero-padded, e.g. hair 5 at pose 3 on a batter gives
		// "hair_off03_hair_05". The pitcher prefix here is spelled hair_def, unlike the dif used
		// by the other parts, so atlas entries must use this exact spelling. Managers and cheer
		// cards append the hair number unpadded.
		switch( TableManager.ExtractCategoryFromIndex(pCard.basic.index) )
		{
		case 2:
		case 9:		return "hair_off" + pCard.basic.pose.ToString("D2") + "_hair_" + pCard.basic.hair.ToString("D2");
		case 1:
		case 36:	return "hair_def" + pCard.basic.pose.ToString("D2") + "_hair_" + pCard.basic.hair.ToString("D2");

		case 71:
		case 72:	return "hair_man" + pCard.basic.pose.ToString() + "_" + pCard.basic.hair.ToString();
		case 81:	return "hair_ch" + pCard.basic.pose.ToString() + "_" + pCard.basic.hair.ToString();
		}
		
		return string.Empty;
	}

	public static string GetSpriteNameBeard(PlayerCardInfo pCard)
	{
		// Category 81 shares the beard_man prefix with managers and coaches.
		switch( TableManager.ExtractCategoryFromIndex(pCard.basic.index) )
		{
		case 2:
		case 9:		return "beard_off" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.beardType.ToString() + "_" + pCard.basic.beardColor.ToString();
		case 1:
		case 36:	return "beard_dif" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.beardType.ToString() + "_" + pCard.basic.beardColor.ToString();

		case 71:
		case 72:
		case 81:	return "beard_man" + pCard.basic.pose.ToString() + "_" + pCard.basic.beardType.ToString() + "_" + pCard.basic.beardColor.ToString();
		}
		
		return string.Empty;
	}
	
	public static string GetSpriteNameCap(PlayerCardInfo pCard)
	{
		// Only categories 71 and 72 get a cap sprite, matching GetAtlasNameCap.
		switch( TableManager.ExtractCategoryFromIndex(pCard.basic.index) )
		{
		case 71:
		case 72:	return "cap_man" + pCard.basic.pose.ToString() + "_" + pCard.basic.cap.ToString();
		}
		
		return string.Empty;
	}

	public static string GetSpriteNameWeather(PlayerCardInfo pCard)
	{
		//1:투수, 2:타자
		switch( TableManager.ExtractCategoryFromIndex(pCard.basic.index) )
		{
		// Only player categories show weather. A weather value of 1–5 selects a sprite; any other
		// value leaves the inner switch through break and returns string.Empty.
		case 1:
		case 2:
		case 9:
		case 36:
			switch( pCard.basic.weather )
			{
			case 4:	return "Card_W_Rain";
			case 1:	return "Card_W_Sun";
			case 2:	return "Card_W_Cloud";
			case 3:	return "Card_W_Snow";
			case 5:	return "Card_W_None";
			}
			break;
		}
		
		return string.Empty;
	}

	public static string GetSpriteNameAllstar(PlayerCardInfo pCard)
	{
		//2016 리얼타임 직업선수는 올스타 마크를 따로 사용해서 무조건 비운다
		if(LiveCardUtil.IsLiveCard(pCard))
		{
			//2016 리얼타임 직업선수는 mvp표시.
			if(LiveCardUtil.IsMVP(pCard.basic.index))
				return "livecard_mvp";
			else
				return string.Empty;
		}

		// Value 5 means MVP here. Zero and unlisted values return string.Empty.
		switch( pCard.basic.allstar )
		{
		case 5:	return "mvp";
		case 1:	return "nl_allstar";
		case 2:	return "al_allstar";
		case 3:	return "el_allstar";
		case 4:	return "wl_allstar";
		}
		//allstar : 0-없음, 1-내셔널리그, 2-아메리칸리그, 3-유럽리그, 4-월드리그, 5-MVP

		return string.Empty;
	}

	//allstar : 2명 다받아 2013-04-15
	public static string GetSpriteNameAllstar_TW(PlayerCardInfo pCard)
	{
		// Same field, different table: 5 and 6 give two-badge sprites and 7 gives mvp. The same
		// stored value can therefore render differently from GetSpriteNameAllstar. This method
		// also has no live-card check.
		switch( pCard.basic.allstar )
		{
		case 1:	return "nl_allstar";
		case 2:	return "al_allstar";
		case 3:	return "el_allstar";
		case 4:	return "wl_allstar";
		case 5:	return "allstar_2";
		case 6:	return "allstar_1";
		case 7:	return "mvp";
		}

		return string.Empty;
	}

	public static string GetSpriteNameOverlay(eOverlayImage overlayType)
	{
		// Used, enhancing and selected share one sprite. OVERDATEPLAYER and every other state get
		// string.Empty, i.e. no overlay.
		switch(overlayType)
		{
		case eOverlayImage.CARDPROP_USED:					// 착용중
		case eOverlayImage.CARDPROP_FUSION:					// 강화중
		case eOverlayImage.CARDPROP_SELECT:					// 선택중
			return "Card_over_sel";

		case eOverlayImage.CARDPROP_OVERLAP:				// 중복된 카드(붉은색이지만 이미 Sel, Target, Used에 있다)
			return "Card_over_ref";

		case eOverlayImage.CARDPROP_OVERDATEITEM:			// 강화/보조용 아이템의 기한만료(주황색)
			return "Card_over_warn";
		}

		return string.Empty;
	}

	public static string GetOverlayLabelText(eOverlayImage overlayType)
	{
		// Texts come from StringManager by key. The used state reuses an item-category key instead
		// of a dedicated overlay key. States without a sprite also get no label.
		switch(overlayType)
		{
		case eOverlayImage.CARDPROP_FUSION:
			return UnitySingleton<StringManager>.Instance.Get("CARD_OVERLAY_TEXT_FUSION");
		case eOverlayImage.CARDPROP_SELECT:
			return UnitySingleton<StringManager>.Instance.Get("CARD_OVERLAY_TEXT_SELECT");
		case eOverlayImage.CARDPROP_OVERLAP:
			return UnitySingleton<StringManager>.Instance.Get("CARD_OVERLAY_TEXT_OVERLAP");
		case eOverlayImage.CARDPROP_OVERDATEITEM:
			return UnitySingleton<StringManager>.Instance.Get("CARD_OVERLAY_TEXT_OVERDATE");
		case eOverlayImage.CARDPROP_USED:
			return UnitySingleton<StringManager>.Instance.Get("ITEMCATEGORY_EQUIP");
		}
		
		return string.Empty;
	}
	
	public static CardObjectBase.eOverlayTextColor GetOverlayLabelColor(eOverlayImage overlayType)
	{
		// The three blue states correspond to the three states that share Card_over_sel. COLOR_MAX
		// is returned for every state that has no label, so the sprite, label and colour methods
		// agree on the same five states.
		switch(overlayType)
		{
		case eOverlayImage.CARDPROP_FUSION:
			return CardObjectBase.eOverlayTextColor.COLOR_BLUE;
		case eOverlayImage.CARDPROP_SELECT:
			return CardObjectBase.eOverlayTextColor.COLOR_BLUE;
		case eOverlayImage.CARDPROP_OVERLAP:
			return CardObjectBase.eOverlayTextColor.COLOR_RED;
		case eOverlayImage.CARDPROP_OVERDATEITEM:
			return CardObjectBase.eOverlayTextColor.COLOR_ORANGE;
		case eOverlayImage.CARDPROP_USED:
			return CardObjectBase.eOverlayTextColor.COLOR_BLUE;
		}
		
		return CardObjectBase.eOverlayTextColor.COLOR_MAX;
	}

	public static string GetSpriteNamePlayerFrameOriginal(PlayerCardInfo pCard)
	{
		// Mirrors the grade order of GetAtlasNameFrameOriginal(PlayerCardInfo), so the sprite is
		// looked up in the atlas chosen there. Because this is an else-if chain, a grade branch
		// that matches no category falls to the final string.Empty. For example, an elite live
		// card in category 36 gets no frame sprite.
		int cardCategory = TableManager.ExtractCategoryFromIndex(pCard.basic.index);
		if( TableManager.IsBlackCard(pCard.basic.lv) )
		{
			// Black cards, and elite cards that are not live, take their sprite name directly from
			// the table's imageName, lower-cased.
			return pCard.basic.imageName.ToLower();
		}
		if( TableManager.IsEliteCard(pCard.basic.lv) )
		{
			//2016 리얼타임 직업선수는 원본 틀 이미지를 사용한다.
			if(!LiveCardUtil.IsLiveCard(pCard))
			{
				return pCard.basic.imageName.ToLower();
			}
			else
			{
				//타자
				if(cardCategory == 2)
					return "elite_off" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.enchantType.ToString();
				
				//투수
				if(cardCategory == 1)
					return "elite_dif" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.enchantType.ToString();
			}
		}
		else if( TableManager.IsLegendCard(pCard.basic.lv) )
		{
			// A legend card with an empty imageName falls back to a name built from its index,
			// e.g. index 12345 gives "legend_12345".
			if( pCard.basic.imageName.Length != 0 )
			{
				return pCard.basic.imageName.ToLower();
			}
			return "legend_" + pCard.basic.index.ToString();
		}
		else if( pCard.basic.lv == (int)eCardGrade.CardGrade_ENTERTAINER ) // 엔터테이너
		{
			// The entertainer sprite prefix depends on the build region flag AppManager.IsTaiwan,
			// not on card data.
			if( AppManager.IsTaiwan )
			{
				return "entertainer_" + pCard.basic.index.ToString();
			}
			else
			{
				return "kara_" + pCard.basic.index.ToString();
			}
		}
		else if( pCard.basic.lv == (int)eCardGrade.CardGrade_NORMAL )
		{
			return "normal";
		}
		else if( TableManager.IsRareCard(pCard.basic.lv) )
		{
			// Rare and special sprites differ by category: batters "off", pitchers "dif", both
			// with a two-digit pose; managers and cheer cards use an unpadded pose. Rare and
			// changeable player sprites also append enchantType, while special ones do not.
			if( cardCategory == 2 )
			{
				return "rare_off" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.enchantType.ToString();
			}
			if( cardCategory == 1 )
			{
				return "rare_dif" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.enchantType.ToString();
			}
			if( cardCategory == 71 || cardCategory == 72 )
			{
				return "man_rare_" + pCard.basic.pose.ToString();
			}
			if( cardCategory == 81 )
			{
				return "ch_rare_" + pCard.basic.pose.ToString();
			}
		}
		else if( TableManager.IsSpecialCard(pCard.basic.lv) )
		{
			if( cardCategory == 2 )
			{
				return "special_off" + pCard.basic.pose.ToString("D2");
			}
			if( cardCategory == 1 )
			{
				return "special_dif" + pCard.basic.pose.ToString("D2");
			}
			if( cardCategory == 71 || cardCategory == 72 )
			{
				return "man_special_" + pCard.basic.pose.ToString();
			}
			if( cardCategory == 81 )
			{
				return "ch_special_" + pCard.basic.pose.ToString();
			}
		}
		else if( pCard.basic.lv == (int)eCardGrade.CardGrade_CHANGEABLE )
		{
			if( cardCategory == 2 )
			{
				return "changeable_off" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.enchantType.ToString();
			}
			if( cardCategory == 1 )
			{
				return "changeable_dif" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.enchantType.ToString();
			}
		}
		else if( pCard.basic.lv == (int)eCardGrade.CardGrade_ROOKIE_PROSPECT )
		{
			// For rookie grades, category 9 takes the "off" form and 36 takes the "dif" form; any
			// other category returns empty.
			if(cardCategory == 9)
				return "rookie_off" + pCard.basic.pose.ToString("D2");
			else if(cardCategory == 36)
				return "rookie_dif" + pCard.basic.pose.ToString("D2");
		}
		else if( pCard.basic.lv == (int)eCardGrade.CardGrade_ROOKIE )
		{
			if(cardCategory == 9)
			{
				return "rookie_off" + pCard.basic.pose.ToString("D2") + "_" + pCard.basic.enchantType.ToString();
			}
			else if(cardCategory == 36)
			{
				// For category 36 rookies, enchantType is mapped in pairs to a fixed number
				// appended to the name. Any value not listed keeps the starting 28. Traced:
				// enchantType 5 with pose 4 gives 27 and "rookie_dif04_27".
				int rookieDefenceType = 28;
				switch(pCard.basic.enchantType)
				{
				case 0:
				case 1:
					rookieDefenceType = 24;
					break; // 3B

				case 2:
				case 3:
					rookieDefenceType = 22;
					break; // 2B

				case 4:
				case 5:
					rookieDefenceType = 27;
					break; // SS

				case 6:
				case 7:
					rookieDefenceType = 21;
					break; // 1B

				case 8:
					rookieDefenceType = 25;
					break; // LF

				case 9:
					rookieDefenceType = 26;
					break; // CF
				}

				return "rookie_dif" + pCard.basic.pose.ToString("D2") + "_" + rookieDefenceType.ToString();
			}
		}
			
		return string.Empty;
	}

	public static string GetSpriteNamePlayerFrameApp(PlayerCardInfo pCard, Card card)
	{
		// Needs the runtime Card as well as the table row, because the veteran variants depend on
		// PlayerCard.IsVeteran. A null card, or one that is not a PlayerCard, makes the as-cast
		// null and selects the non-veteran sprite.
		if( TableManager.IsBlackCard(pCard.basic.lv) )
		{
			return "Card_Player_Black";
		}
		if( TableManager.IsEliteCard(pCard.basic.lv) )
		{
			PlayerCard playerCard = card as PlayerCard;

			//베테랑
			if(playerCard != null && playerCard.IsVeteran)
			{
				return "Card_Player_Elite_V";
			}

			//엘리트
			return "Card_Player_Elite";
		}
		if( TableManager.IsLegendCard(pCard.basic.lv) )
		{
			PlayerCard playerCard = card as PlayerCard;
			
			//베테랑
			if(playerCard != null && playerCard.IsVeteran)
			{
				return "Card_Player_Legend_V";
			}
			
			//레전드
			return "Card_Player_Legend";
		}
		if( pCard.basic.lv == (int)eCardGrade.CardGrade_ENTERTAINER ) // 엔터테이너
		{
			// Entertainer and special grades pick a staff sprite when IsStaffCard holds and a
			// player sprite otherwise.
			if( TableManager.IsStaffCard(pCard.basic.index) )
			{
				return "Card_Staff_Rare";
			}
			return "Card_Player_Rare";
		}
		if( pCard.basic.lv == (int)eCardGrade.CardGrade_NORMAL )
		{
			return "Card_Player_Normal";
		}
		if( TableManager.IsRareCard(pCard.basic.lv) )
		{
			//베테랑
			PlayerCard playerCard = card as PlayerCard;
			// For rare cards the veteran test comes before the player and staff tests, so any
			// veteran rare card gets Card_Player_Rare_V.
			if(playerCard != null && playerCard.IsVeteran)
			{
				return "Card_Player_Rare_V";
			}

			if( TableManager.IsPlayerCard(pCard.basic.index) )
			{
				return "Card_Player_Rare";
			}
			if( TableManager.IsStaffCard(pCard.basic.index) )
			{
				return "Card_Staff_Rare";
			}
			return "Card_Player_Rare";
		}
		if( TableManager.IsSpecialCard(pCard.basic.lv) )
		{
			if( TableManager.IsStaffCard(pCard.basic.index) )
			{
				return "Card_Staff_Special";
			}
			return "Card_Player_Spacial";
		}
		if( pCard.basic.lv == (int)eCardGrade.CardGrade_CHANGEABLE )
		{
			return "Card_Player_Changeable";
		}
		if( TableManager.IsProspectCard(pCard.basic.lv) )
		{
			return "Card_Player_Rookie";
		}
		
		// Unlike the other frame methods, an unmatched grade falls back to the normal frame
		// instead of an empty string.
		return "Card_Player_Normal";
	}

	public static string GetSpriteNameItemFrameApp(ItemCardBase pCard)
	{
		//1gary
		//2purple
		//3blue
		//4green
		//5red
		//6yellow
		switch(pCard.iconFrameIndex)
		{
		case 1:	return "Card_Item_Gray";
		case 2:	return "Card_Item_Purple";
		case 3:	return "Card_Item_Blue";
		case 4:	return "Card_Item_Green";
		case 5:	return "Card_Item_Red";
		case 6:	return "Card_Item_Yellow";
		}

		return string.Empty;
	}

	public static MaGuPacketLib.Enum.eCardTeam UniformNameToTeamIndex(string uniform)
	{
		// Expects a lower-cased name; callers in this class lower-case it first. Tests run top to
		// bottom, and the first substring found wins. A short key that occurs inside a longer name
		// therefore shadows every later test: the ob test excludes names containing "cobra" so
		// that "cobras" reaches its own test further down. Several clubs list each numbered
		// variant, such as reds1–reds4 and nationals1/3 versus nationals2. No match returns
		// CardTeam_NONE.
		if(uniform.Contains("hyn"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_KOREA_BEGIN;
		if(uniform.Contains("sam"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_SAMSUNG;
		if(uniform.Contains("doo"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_DOOSAN;
		if(uniform.Contains("kia"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_KIA;
		if(uniform.Contains("sk"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_SK;
		if(uniform.Contains("lg"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_LG;
		if(uniform.Contains("han"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_HANHWA;
		if(uniform.Contains("lot"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_LOTTE;
		if(uniform.Contains("hat"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_HAITAI;
		if(uniform.Contains("bin"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_BINGGRAE;
		if(uniform.Contains("mbc"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_MBC;
		if(uniform.Contains("tae"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_TAEPYOUNGYANG;
		if(uniform.Contains("sbw"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_SSANGBANGWOOL;
		if(uniform.Contains("ob") && !uniform.Contains("cobra"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_OB;
		if(uniform.Contains("chb"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_CHUNGBO;
		if(uniform.Contains("smi"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_SAMMY;
		if(uniform.Contains("woo"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_WOORI;
		if(uniform.Contains("oly"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_OLYMPIC;
		if(uniform.Contains("wbc") || uniform.Contains("wsbc"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_WBC;
		if(uniform.Contains("asia"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_ASIAN;
		if(uniform.Contains("nc"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_NC;
		if(uniform.Contains("kt"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_KT;
		                    			
		if(uniform.Contains("redsox"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AMERICA_BEGIN;
		if(uniform.Contains("yankees"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_YANKEES;
		if(uniform.Contains("blue"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_BLUEJAYS;
		if(uniform.Contains("orioles"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_ORIOLES;
		if(uniform.Contains("devil"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_RAYS;
		if(uniform.Contains("indians"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_INDIANS;
		if(uniform.Contains("detroit"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_TIGERS;
		if(uniform.Contains("minnesota"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_TWINS;
		if(uniform.Contains("white"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_WHITESOX;
		if(uniform.Contains("royals"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_ROYALS;
		if(uniform.Contains("angels"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_ANGELS;
		if(uniform.Contains("mariners"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_MARINERS;
		if(uniform.Contains("athletics"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_ATHLETICS;
		if(uniform.Contains("rangers"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_RANGERS;
		if(uniform.Contains("phillies"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_PHILLIES;
		if(uniform.Contains("mets"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_METS;
		if(uniform.Contains("braves"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_BRAVES;
		if(uniform.Contains("nationals1") || uniform.Contains("nationals3"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_NATIONALS;
		if(uniform.Contains("marlins"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_MARLINS;
		if(uniform.Contains("cubs"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_CUBS;
		if(uniform.Contains("brewers"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_BREWERS;
		if(uniform.Contains("cardinals"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_CARDINALS;
		if(uniform.Contains("astros"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_ASTROS;
		if(uniform.Contains("reds1") || uniform.Contains("reds2") || uniform.Contains("reds3") || uniform.Contains("reds4"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_REDS;
		if(uniform.Contains("pirates"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_PIRATES;
		if(uniform.Contains("diamond"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_DIAMONDBACKS;
		if(uniform.Contains("rokies"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_ROCKIES;
		if(uniform.Contains("padres"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_PADRES;
		if(uniform.Contains("dodgers"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_DODGERS;
		if(uniform.Contains("giants"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_GIANTS;
		if(uniform.Contains("nationals2"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_EXPOS;
		if(uniform.Contains("mia1"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_AM_MIAMI_MARINES;
		
		if(uniform.Contains("brothers"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_BROTHERS;
		if(uniform.Contains("lions"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_LIONS;
		if(uniform.Contains("bulls"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_BULLS;
		if(uniform.Contains("lanew"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_LANEW;
		if(uniform.Contains("cobras"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_COBRAS;
		if(uniform.Contains("whale"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_WHALES;
		if(uniform.Contains("dragon"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_DRAGONS;
		if(uniform.Contains("sun"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_SUN;
		if(uniform.Contains("dia1"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_GOLD;
		if(uniform.Contains("warrior"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_TMLWORRIOR;
		if(uniform.Contains("thunder"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_TMLTHUNDER;
		if(uniform.Contains("dia2"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_TMLGOLD;
		if(uniform.Contains("trust"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_TRUST;
		if(uniform.Contains("tiger"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_TIGERS;
		if(uniform.Contains("hawk"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_EAGLES;
		if(uniform.Contains("bear"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_BEARS;
		if(uniform.Contains("trex"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_TREX;
		if(uniform.Contains("monkeys"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_LAMIGO;
		if(uniform.Contains("rhinos"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_RHINOS;
		if(uniform.Contains("taiwan03"))	return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_NATIONAL_START;
		if(uniform.Contains("j_bro1"))		return MaGuPacketLib.Enum.eCardTeam.CardTeam_TW_ELEPHANTSBROS;

		// 2016 리얼타임 직업 선수
		if(uniform.Contains("guardians")) return (MaGuPacketLib.Enum.eCardTeam)90;
		
		return MaGuPacketLib.Enum.eCardTeam.CardTeam_NONE;
	}

	public static bool IsShowItemUsingText(int slotIndex)
	{
		// A slot that holds no item card returns false before any field is read.
		ItemCard itemCard = UnitySingleton<CardManager>.Instance.GetItemCardFromSlotIndex( slotIndex );
		if( itemCard == null )
		{
			return false;
		}

		
		uint currentTradeLimitPeriod		= uint.MaxValue;
		uint maxTradeLimitPeriod			= uint.MaxValue;
		bool isTradeable					= itemCard.IsTradeableCard();
		bool isDefaultItem					= itemCard.IsDefault;
		bool isOwned						= itemCard.IsOwned;
		bool isByCash						= itemCard.IsByCash;
		bool isExpiredItem					= false;
		
		// Expiry hides the text only for items that are neither default nor tradeable, so an
		// expired tradeable item can still show it.
		if( itemCard.IsExpired == true && isDefaultItem == false && isTradeable == false )
		{
			isExpiredItem = true;
		}

		// 2014-06-12 * 임시 아이템 특수 처리
		// 아이템 테이블에서 group 으로 타입을 구분한 뒤 특정 group 일 경우만 라벨을 비운다
		switch( itemCard.itemCardInfo.group )
		{
		case eCardEnchantGroup.GROUP_SHOE_MAX: 		return false; 				// 발 아이템(최대 100%) Spc - 61 이상
		case eCardEnchantGroup.GROUP_HAT_MAX:		return false;				// 모자 아이템(최대 170%) Spc - 61 이상
		case eCardEnchantGroup.GROUP_UNDERWEAR_MAX: return false;				// 하의 아이템(최대 100%) Spc - 61 이상
		case eCardEnchantGroup.GROUP_HAT_MAX2: 		return false; 				// 모자 아이템(최대 170%) Spc - 61 이상 - 국가대표(2015.02.20)
		case eCardEnchantGroup.GROUP_EXCHANGE_POINT:return false; 				// TeamPoint 교환에 필요한 카드(선수카드, 아이템 카드 둘다 이곳으로 들어온다)
		case eCardEnchantGroup.GROUP_TRADE_POINT:	return false;				// tradecoin 교환용 카드 2012-12-15
		case eCardEnchantGroup.GROUP_SHOE_SPECIAL:	return false;				// 설명하단에 사용중이라고 나오지 않게한다.
		case eCardEnchantGroup.GROUP_HAT_AWAY:		return false;				// 설명하단에 사용중이라고 나오지 않게한다.
		case eCardEnchantGroup.GROUP_UNDERWEAR_SPECIAL:	return false;								// 설명하단에 사용중이라고 나오지 않게한다.
		}
		if(isExpiredItem)
				return false;

		// After the group and expiry checks, default items return false. Every remaining item
		// returns whether it is owned: unowned gives false, owned gives true.
		if(isDefaultItem)
			return false;
				
		if(currentTradeLimitPeriod != maxTradeLimitPeriod)
			return true;
				
		if(currentTradeLimitPeriod == maxTradeLimitPeriod && isOwned == false)
			return false;

		return true;
	}

	// 서버 상의한 결과, 증강 선수에 대항해서 마모탈 특수 선수가 나올 일은 없다고 한다.
	// 빛 카드 리란, 장사셤, 스나이퍼, 지배자, 레전드 빛카드에는 외곽 빛 이미지를 사용하지 않는다.
	public static bool IsCombinationPlayerCardImage(int cardLv)
	{
		// The live test runs first, so a live level returns true even if it also satisfies one of
		// the black, elite or legend tests below. Every level not excluded below also returns
		// true.
		if( TableManager.IsLiveCard(cardLv) )
		{
			return true;
		}
		
		if( TableManager.IsBlackCard(cardLv) ||
			TableManager.IsEliteCard(cardLv) ||
			TableManager.IsLegendCard(cardLv) ||
			cardLv == (int)eCardGrade.CardGrade_ENTERTAINER )
		{
			return false;
		}
		
		return true;
	}

	//아이템 수량 표시 조건(아이템=특정 group , 강화주머니 = 특정 feature )
	public static bool IsVisibleCount(ItemCardBase pCard)
	{
		// A null card returns false. The group test applies to any ItemCardBase.
		if( pCard == null ) return false;
		
		//국밥, 트랙잭션(재련진흥류) 
		switch( pCard.group )
		{
		case eCardEnchantGroup.GROUP_GUNBAB:
		case eCardEnchantGroup.GROUP_TRADE_TRACTION:return true;
		}
		
		//강화주머니
		ItemCardInfo itemInfo = pCard as ItemCardInfo;
		if( itemInfo == null ) return false;
		
		// The feature is compared as an int against the eEnchantBagType values. Only the five
		// listed bag types show a count; every other feature returns false.
		switch( itemInfo.feature )
		{
		case (int)eEnchantBagType.ENCHANT_BAG_UPGRADE:
		case (int)eEnchantBagType.ENCHANT_BAG_ONE_SERVES:
		case (int)eEnchantBagType.ENCHANT_BAG_DOUBLE_SERVES:
		case (int)eEnchantBagType.ENCHANT_BAG_SPECIAL_MORE:
		case (int)eEnchantBagType.ENCHANT_BAG_REFORM_UPGRADE:return true;
		}
		return false;
	}
}
