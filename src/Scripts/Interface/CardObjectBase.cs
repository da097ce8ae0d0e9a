/*
 * Renders one card in the UI by layering NGUI sprites and labels. It can draw a game-money amount,
 * an item card, a player card (a frame plus skin, uniform, face parts and badges), or a fallback
 * "unknown" or prospect frame. Callers enter through setters: Guny draws a money card, SlotIndex
 * looks up an owned card and forwards its index to CardIndex, and CardIndex picks the player or
 * item path from the category packed in the index. Each path runs a fixed series of Update steps.
 * Each step loads an atlas prefab through ResourceLoader and either assigns its sprite or hides
 * its widget when a name, prefab or sprite is missing. The fields _card, _cardIndex and _UID carry
 * the current card between those steps, so they are set before any redraw begins.
 */
using System;
using UnityEngine;
using MaGuPacketLib.Define;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib.Enum;

public class CardObjectBase : UnityBehaviour {
	public UISprite backgroundSprite_;
	public UISprite backFrameForNoUniformSprite_;
	/// <summary>
	/// Two card backgrounds are kept apart: the "original" frame is the full card art from the
	/// original-frame atlas, and the "app" frame is the border drawn from the app-frame atlas.
	/// </summary>
	public UISprite OriginalBackFrameSprite_;
	public UISprite AppBackFrameSprite_;
	public UISprite raceSkinSprite_;
	public UISprite uniformSprite_;
	public UISprite eyeSprite_;
	public UISprite glassSprite_;
	public UISprite beardSprite_;
	public UISprite hairSprite_;
	public UISprite capSprite_;
	public UISprite weatherSprite_;
	public UISprite weatherVeteranSprite_;
	public UISprite weatherVeteranBlackFrameSprite_;
	public UISprite levelTextSprite_;
	public UISprite levelNumberSprite_;
	public UISprite basicSprite_;
	public UISprite scoutSprite_;
	public UISprite dualPosFrameSprite_;
	public UISprite allStarSprite_;
	public UISprite blackCardWingLeftSprite_;
	public UISprite blackCardWingRightSprite_;
	public UISprite prospectPerfectLevelSprite_;
	public UISprite cardUseSprite_;
	public UISprite veteranAnimation_;
	public UISprite veteranBlackAnimation_;
	public UISprite freeEliteSprite_;			// 프리에리트 스프라이트 추가
    public UISprite liveCardSprite_;         // Live 카드 sprite

    public UILabel cardNameLabel_;
	public UILabel positionLabel_;
	public UILabel positionLabel2_;
	public UILabel cardCount_;
	public GameObject overlayObjectParent_;
	public UILabel overlayLabel_;
	public UISprite overlaySprite_;

	private const	string _cardImagePath     = "Part_CardImage/Atlas/";

	private int _guny = 0;

	/// <summary>
	/// -1 until SlotIndex is assigned.
	/// </summary>
	private int _slotIndex = -1;
	/// <summary>
	/// Unique id used for table lookups when no owned card is resolved (see UpdateImagePlayerCard).
	/// UpdateImageProspectException does nothing while this is 0.
	/// </summary>
	private ulong _UID = 0;
	/// <summary>
	/// Passed to GetCardName for prospect names; only Clear writes it.
	/// </summary>
	private int _newNameIndex = 0;

	/// <summary>
	/// Owned card resolved from the slot, or null. Most Update steps hide their card-specific
	/// widgets (count, level, veteran marks, dual position) when this is null.
	/// </summary>
	private Card _card;
	private int _cardIndex;

	private bool _checkFreeEliteSpr;				// 프리에리트 스프라이트 체크

	/// <summary>
	/// Values index overlayTextClor. COLOR_MAX (5) equals the array length and means "no colour",
	/// so SetOverlayImage hides the overlay instead of indexing past the end.
	/// </summary>
	public enum eOverlayTextColor
	{
		COLOR_BLUE = 0,
		COLOR_GREEN,
		COLOR_RED,
		COLOR_ORANGE,
		COLOR_VIOLET,
		COLOR_MAX
	}

	/// <summary>
	/// Five entries, one per colour before COLOR_MAX, filled in the constructor.
	/// </summary>
	public Color[] overlayTextClor = new Color[5];

	public CardObjectBase()
	{
		// Channels are 0–255 values scaled to Unity's 0–1 range, e.g. 191/255 ≈ 0.749 for this
		// blue's green channel.
		overlayTextClor[0] = new Color(17.0f / 255.0f, 191.0f / 255.0f, 1.0f);
		overlayTextClor[1] = new Color(67.0f / 255.0f, 237.0f / 255.0f, 0.0f / 255.0f);
		overlayTextClor[2] = new Color(237.0f / 255.0f, 0.0f / 255.0f, 0.0f / 255.0f);
		overlayTextClor[3] = new Color(1.0f, 114.0f / 255.0f, 0.0f / 255.0f);
		overlayTextClor[4] = new Color(223.0f / 255.0f, 7.0f / 255.0f, 1.0f);

		// Starts with no card, index 0 and UID 0, so a lookup before any setter uses index 0.
		Clear();
	}

	public int Guny
	{
		// Setting the money amount zeroes _cardIndex, so CardIndex reads 0 while a money card is
		// shown. It then hides every widget except the background and redraws.
		set
		{
			_cardIndex = 0;
			_guny = value;
			SetActiveAllObject( false );
			UpdateGunyCard( value );
		}

		get { return _guny; }
	}

	/// <summary>
	/// Handles a prospect batter that may have no table entry. A non-prospect index, or one the
	/// table already knows for this UID, takes the normal CardIndex path. Otherwise ProspectUtil
	/// fills a temporary card and table record from the extended info, and the batter is drawn from
	/// those. The temporary card is a local, so _card keeps its old value.
	/// </summary>
	public void SetProspectBatterInfo( int cardIndex, ulong UID, int newName, MaGuPacketLib.PktStruct.PROSPECT_BATTER_EXTEND_INFO info )
	{
		_UID = UID;
        if (!TableManager.IsProspectCardBatterIndex(cardIndex))
        {
            CardIndex = cardIndex;
            return;
        }

		// The lookup is keyed by index and UID, so the same prospect index can resolve differently
		// per owned card.
		PlayerCardInfo pCard = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, UID);

		if (pCard != null)
		{
			CardIndex = cardIndex;
			return;
		}

		// The temporary-card path never calls SetActiveAllObject, so widgets the layered steps
		// never touch are switched off here by hand.
		this.SetEnable(cardUseSprite_, false);
		this.SetEnable(cardCount_, false);
		this.SetEnable(backFrameForNoUniformSprite_, false);

		_UID = UID;
		_cardIndex = cardIndex;

		Card card = null;

		// Both references are outputs; either can stay null when the info cannot build a card.
		ProspectUtil.GetFakeProspectBatter( ref card, ref pCard, cardIndex, UID, newName, info );

		if (card == null || pCard == null)
		{
            // Falls back to the generic rookie frame. That frame needs _UID to be non-zero, which
            // is why _UID was stored first.
            UpdateImageProspectException( cardIndex );
            return;
		}

		UpdateImageProspectExceptionBatter(ref pCard, ref card);
	}

	/// <summary>
	/// Overload for packed info: ProspectUtil.GetExtendInfo unpacks it only when the index is a
	/// prospect batter, and any other index goes straight to CardIndex.
	/// </summary>
	public void SetProspectBatterInfo( int cardIndex, ulong UID, int newName, uint info )
	{
		if (!TableManager.IsProspectCardBatterIndex(cardIndex))
		{
            _UID = UID;
			CardIndex = cardIndex;
			return;
		}

		SetProspectBatterInfo(cardIndex, UID, newName, ProspectUtil.GetExtendInfo(info));
	}

	public int CardIndex 
	{
		// Redraws as soon as the index is set. The category lists here must stay in step with the
		// depth switch in UpdateImageUniform; categories 71, 72 and 81 get the uniform above the
		// skin there.
		set
		{
			_cardIndex = value;
			int category = TableManager.ExtractCategoryFromIndex(_cardIndex);
			switch (category)
			{
				case 1:
				case 2:
				case 9:
				case 71:
				case 72:
                case 36:
                case 81:
					UpdateImagePlayerCard();
					break;
				case 4:
				case 5:
				case 6:
				case 56:
					UpdateImageItemCard();
					break;
				// An unknown category passes 0 rather than _cardIndex, so the unknown-card frame
				// atlas is chosen for index 0.
				default:
					UpdateImagePlayerException(0);
					break;
			}
		}
		get { return _cardIndex; }
	}

	public int SlotIndex
	{
		// _card is stored before CardIndex is set so the redraw can use the owned card's uniqueId
		// and state. An empty slot leaves _card null and returns without redrawing, so the
		// previous image stays on screen.
		set
		{
			_slotIndex = value;
			_card = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(value);
			if (_card == null)
				return;

			CardIndex = (int)_card.index;
		}
		get { return _slotIndex; }
	}

	// FreeElite 체크가 필요한 카드호출인지 여부
	public bool CheckFreeEliteSpr
	{
		// Read only inside UpdateImageETC, so it must be set before the index or slot setter that
		// triggers the redraw.
		set
		{ 
			_checkFreeEliteSpr = value;
		}

		get { return _checkFreeEliteSpr; }
	}

	/// <summary>
	/// Switches the widget's whole GameObject, not the component's enabled flag, and skips the call
	/// when activeSelf already matches. It dereferences behaviour, so every widget passed without a
	/// null guard must be assigned in the inspector.
	/// </summary>
	private void SetEnable(Behaviour behaviour, bool enable)
	{
		if (behaviour.gameObject.activeSelf == enable)
			return;

		behaviour.gameObject.SetActive(enable);
	}
	
	private void UpdateGunyCard(int value)
	{
		// Value 0 leaves every widget off except the background; any other value draws both frames
		// and then the amount text.
		SetActiveAllObject( false );

		if ( value == 0 )
			return;

		UpdateGunyFrameOriginal();
		UpdateGunyFrameApp();
		UpdateGunyText( value );
	}

	private void UpdateGunyFrameOriginal()
	{
		if ( OriginalBackFrameSprite_  == null)
			return;

		// Both money-card frames come from the same atlas; only the fixed sprite name differs
		// between original and app.
		string atlasName = CardObjectUtil.GetAtlasNameGuny();

		if (atlasName.Length == 0)
		{
			SetEnable( OriginalBackFrameSprite_, false );
			return;
		}

		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if (atlasPrefab == null)
		{
			SetEnable( OriginalBackFrameSprite_, false );
			return;
		}
		
		SetEnable( OriginalBackFrameSprite_, true );
		OriginalBackFrameSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		OriginalBackFrameSprite_.spriteName = "gamemoney_card2";
	}

	private void UpdateGunyFrameApp()
	{
		if ( AppBackFrameSprite_ == null)
			return;

		string atlasName = CardObjectUtil.GetAtlasNameGuny();

		if (atlasName.Length == 0)
		{
			SetEnable( AppBackFrameSprite_, false );
			return;
		}

		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if (atlasPrefab == null)
		{
			SetEnable( AppBackFrameSprite_, false );
			return;
		}
		
		SetEnable( AppBackFrameSprite_, true );
		AppBackFrameSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		AppBackFrameSprite_.spriteName = "Card_Item_Gray";
	}

	private void UpdateGunyText(int value)
	{
		if (value == 0)
		{
			SetEnable( cardNameLabel_, false );
			return;
		}

		// E.g. value 500 shows "500" followed by the localized GUNY suffix from the Default table.
		// The label is centred because the money card has no position or level layout around it.
		cardNameLabel_.text = value.ToString() + UnitySingleton<StringManager>.Instance.Get("GUNY", "Default");
		SetEnable( cardNameLabel_, true );
		cardNameLabel_.pivot = UIWidget.Pivot.Center;
	}

	/// <summary>
	/// Used when the item table has no entry. If the frame atlas cannot be loaded, it returns with
	/// the widgets left as the caller set them (all hidden on the item path).
	/// </summary>
	private void UpdateImageItemException(int cardIndex)
	{
		string atlasName = CardObjectUtil.GetAtlasNameFrameApp(cardIndex);
		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if ( atlasPrefab == null )
			return;

		SetEnable( AppBackFrameSprite_, true );
		AppBackFrameSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		AppBackFrameSprite_.spriteName = "unknowncard";

		SetEnable( cardNameLabel_, true );
		cardNameLabel_.text = UnitySingleton<StringManager>.Instance.Get( "UNKNOWN_CARD_NAME", "Default" );
	}

	/// <summary>
	/// Returns false when the original-frame atlas holds a sprite named after the item's icon file.
	/// The name drops the extension and is upper-cased, so "items/Bat_01.png" looks up "BAT_01",
	/// and the caller then draws normally. Otherwise it draws a reduced card with the plain back
	/// frame and no original art, and returns true so the caller stops.
	/// </summary>
	private bool UpdateImageItemExceptionFrame(ref ItemCardBase pCard, ref ItemCard card)
	{
		SetEnable( backFrameForNoUniformSprite_, false );
		
		string atlasNameOriginal = CardObjectUtil.GetAtlasNameFrameOriginal( pCard.index, 0 );
		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasNameOriginal );
		if (atlasPrefab != null)
		{
			UIAtlas atlas = atlasPrefab.GetComponent<UIAtlas>();
			string iconFileName = System.IO.Path.GetFileNameWithoutExtension(pCard.iconFileName).ToUpper();

			UISpriteData spriteData = atlas.GetSprite( iconFileName );
			
			if ( spriteData != null )
				return false;
		}

		SetEnable( backFrameForNoUniformSprite_, true );
		SetEnable( OriginalBackFrameSprite_, false );

		UpdateImageItemCardFrameApp( ref pCard, ref card );
		UpdateImageItemCardCount( ref pCard, ref card );
		UpdateImageItemUse( ref card );
		UpdateTextItemCardName( ref pCard, ref card );

		return true;
	}

	private void UpdateImageItemCard()
	{
		SetActiveAllObject( false );

		// This lookup ignores the owned card, so a table entry alone is enough to draw the item.
		ItemCardBase pCard = UnitySingleton<TableManager>.Instance.GetItemCardInfoAll(_cardIndex);

		if (pCard == null)
		{
			UpdateImageItemException(_cardIndex);
			return;
		}

		// Null when no slot card was resolved or the slot card is not an item. Count and "in use"
		// markers are then hidden.
		ItemCard card = _card as ItemCard;

		if ( UpdateImageItemExceptionFrame( ref pCard, ref card ) )
			return;

		UpdateImageItemCardFrameOriginal( ref pCard, ref card );
		UpdateImageItemCardFrameApp( ref pCard, ref card );
		UpdateImageItemCardCount( ref pCard, ref card );
		UpdateImageItemUse( ref card );
		UpdateTextItemCardName( ref pCard, ref card );
	}

	private void UpdateImageItemCardFrameOriginal( ref ItemCardBase pCard, ref ItemCard card )
	{
		if ( OriginalBackFrameSprite_  == null )
			return;

		string atlasName = CardObjectUtil.GetAtlasNameFrameOriginal( _cardIndex, 0 );
		if (atlasName.Length == 0)
		{
			SetEnable( OriginalBackFrameSprite_, false );
			return;
		}

		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if ( atlasPrefab == null )
		{
			SetEnable( OriginalBackFrameSprite_, false );
			return;
		}

		SetEnable( OriginalBackFrameSprite_, true );
		OriginalBackFrameSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		OriginalBackFrameSprite_.spriteName = System.IO.Path.GetFileNameWithoutExtension(pCard.iconFileName).ToUpper();
	}

	private void UpdateImageItemCardFrameApp( ref ItemCardBase pCard, ref ItemCard card )
	{
		if ( AppBackFrameSprite_  == null )
			return;

		string atlasName = CardObjectUtil.GetAtlasNameFrameApp(_cardIndex);
		if (atlasName.Length == 0)
		{
			SetEnable( AppBackFrameSprite_, false );
			return;
		}

		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if ( atlasPrefab == null )
		{
			SetEnable( AppBackFrameSprite_, false );
			return;
		}

		// When the table says a count is shown, the "_N" variant of the frame sprite is used, so
		// the atlas must carry both names.
		string countString = string.Empty;
		if (TableManager.isShowItemCardCountText( ref pCard ))
			countString = "_N";

		string spriteName = CardObjectUtil.GetSpriteNameItemFrameApp( pCard );
		if (spriteName.Length == 0)
		{
			SetEnable( AppBackFrameSprite_, false );
			return;
		}

		SetEnable( AppBackFrameSprite_, true );
		AppBackFrameSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		AppBackFrameSprite_.spriteName = spriteName + countString;
	}

	private void UpdateImageItemCardCount( ref ItemCardBase pCard, ref ItemCard card )
	{
		if ( card == null )
		{
			SetEnable( cardCount_, false );
			return;
		}

		if (pCard == null)
		{
			SetEnable( cardCount_, false );
			return;
		}

		// Shows the remaining count only when there is an owned card, a table entry, and
		// CardObjectUtil allows a visible count for this item.
		if (!CardObjectUtil.IsVisibleCount( pCard ))
		{
			SetEnable( cardCount_, false );
			return;
		}

		SetEnable( cardCount_, true );
		cardCount_.text = card.countRemain.ToString();
	}
	
	private void UpdateTextItemCardName( ref ItemCardBase pCard, ref ItemCard card )
	{
		if (pCard.displayName.Length == 0)
		{
			SetEnable( cardNameLabel_, false );
			return;
		}

		// The label is laid out 80×15 and centred at (-19, -46), the same box used for centred
		// player names, before the text is set.
		cardNameLabel_.overflowMethod = UILabel.Overflow.ShrinkContent;
		cardNameLabel_.pivot = UIWidget.Pivot.Center;
		cardNameLabel_.width = 80;
		cardNameLabel_.height = 15;
		cardNameLabel_.transform.localPosition = new Vector3( -19, -46, 0.0f );
		cardNameLabel_.ProcessText();
		cardNameLabel_.text = pCard.displayName;
		SetEnable(cardNameLabel_, true);
	}

	private void UpdateImageItemUse( ref ItemCard card )
	{
		if (card == null)
		{
			SetEnable( cardUseSprite_, false );
			return;
		}

		// Whether the "in use" marker shows depends only on the owned card's slot index.
		bool isShow = CardObjectUtil.IsShowItemUsingText(card.slotIdx);
		SetEnable( cardUseSprite_, isShow );
	}

	/// <summary>
	/// Unlike the item path, this does not hide every widget first; each step below switches its
	/// own widget on or off, which overwrites anything left from the previous card. The unique id
	/// comes from the owned card when one exists, else from _UID (0 unless a prospect setter stored
	/// one).
	/// </summary>
	private void UpdateImagePlayerCard()
	{
		SetEnable( cardUseSprite_, false );
		SetEnable( cardCount_, false );

		PlayerCardInfo pCard = UnitySingleton<TableManager>.Instance.GetCardInfo(_cardIndex, _card != null ? _card.uniqueId : _UID);
		if (pCard == null)
		{
			// A missing table entry for a prospect index gets the rookie frame; any other missing
			// entry gets the unknown-card frame.
			if(TableManager.IsProspectCardIndex(_cardIndex))
			{
				UpdateImageProspectException(_cardIndex);
			}
			else
			{
				UpdateImagePlayerException(_cardIndex);
			}
			return;
		}

		// True means the reduced fallback card is already drawn, so the layered steps must not
		// run.
		if ( UpdateImagePlayerExceptionFrame( ref pCard, ref _card ) )
			return;
		
		UpdateImageFrameOriginal( ref pCard, ref _card );
		UpdateImageFrameApp( ref pCard, ref _card );
		UpdateImageEye( ref pCard, ref _card );
		UpdateImageBeard( ref pCard, ref _card );
		UpdateImageWeather( ref pCard, ref _card );
		UpdateImageWeatherVeteran( ref pCard, ref _card );
		UpdateImageWeatherVeteranBlackFrame( ref pCard, ref _card );
		UpdateImageCap( ref pCard, ref _card );
		UpdateImageGlass( ref pCard, ref _card );
		UpdateImageHair( ref pCard, ref _card );
		// UpdateImageUniform runs after the skin step and sets both widgets' depths, so their
		// stacking is decided there.
		UpdateImageSkin( ref pCard, ref _card );
		UpdateImageUniform( ref pCard, ref _card );
		UpdateTextPlayerCardName( ref pCard, ref _card );
		UpdateImagePosition( ref pCard, ref _card );
		UpdateLevel( ref pCard, ref _card );
		UpdateProspectLevel( ref pCard, ref _card );
		UpdateImageETC( ref pCard, ref _card);
		UpdateImageEffects( ref _card );
	}

	/// <summary>
	/// Hides every widget except the background, then shows the "unknowncard" sprite and the
	/// localized unknown name. If the atlas is missing, only the background remains.
	/// </summary>
	private void UpdateImagePlayerException(int cardIndex)
	{
		SetActiveAllObject( false );

		string atlasName = CardObjectUtil.GetAtlasNameFrameApp(cardIndex);
		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if ( atlasPrefab == null )
			return;

		SetEnable( AppBackFrameSprite_, true );
		AppBackFrameSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		AppBackFrameSprite_.spriteName = "unknowncard";

		SetEnable( cardNameLabel_, true );
		cardNameLabel_.text = UnitySingleton<StringManager>.Instance.Get( "UNKNOWN_CARD_NAME", "Default" );
	}

	private void UpdateImageProspectException(int cardIndex)
	{
		// Does nothing for non-prospect indices or while _UID is 0, leaving the widgets as they
		// were.
		if(!TableManager.IsProspectCardIndex(cardIndex))
		{
			return;
		}

		if(_UID == 0)
		{
			return;
		}

		SetEnable(OriginalBackFrameSprite_, true);
		// Both the original and app frames are taken from the app-frame atlas for this index, with
		// the "rookie_b" and "Card_Player_Rookie" sprites.
		string atlasNameOriginal = CardObjectUtil.GetAtlasNameFrameApp(cardIndex);
		GameObject atlasPrefab = ResourceLoader.Load<GameObject>(atlasNameOriginal);
		if (atlasPrefab == null)
		{
			SetEnable(OriginalBackFrameSprite_, false);
			return;
		}
		SetEnable(OriginalBackFrameSprite_, true);
		OriginalBackFrameSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		OriginalBackFrameSprite_.spriteName = "rookie_b";

		if ( AppBackFrameSprite_  == null )
			return;

		string atlasName = CardObjectUtil.GetAtlasNameFrameApp(cardIndex);
		atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if ( atlasPrefab == null )
		{
			SetEnable( AppBackFrameSprite_, false );
			return;
		}

		SetEnable( AppBackFrameSprite_, true );
		AppBackFrameSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		AppBackFrameSprite_.spriteName = "Card_Player_Rookie";
		SetEnable(cardNameLabel_, true);
		// The name is resolved from UID, index and _newNameIndex instead of the table record,
		// because this path has no record.
		cardNameLabel_.text = UnitySingleton<TableManager>.Instance.GetCardName(_UID, cardIndex, _newNameIndex);
	}

	/// <summary>
	/// Same step order as UpdateImagePlayerCard but without the fallback-frame check, and fed the
	/// temporary card built by ProspectUtil instead of _card.
	/// </summary>
	private void UpdateImageProspectExceptionBatter(ref PlayerCardInfo pCard, ref Card card)
	{
		UpdateImageFrameOriginal(ref pCard, ref card);
		UpdateImageFrameApp(ref pCard, ref card);
		UpdateImageEye(ref pCard, ref card);
		UpdateImageBeard(ref pCard, ref card);
		UpdateImageWeather(ref pCard, ref card);
		UpdateImageWeatherVeteran(ref pCard, ref card);
		UpdateImageWeatherVeteranBlackFrame(ref pCard, ref card);
		UpdateImageCap(ref pCard, ref card);
		UpdateImageGlass(ref pCard, ref card);
		UpdateImageHair(ref pCard, ref card);
		UpdateImageSkin(ref pCard, ref card);
		UpdateImageUniform(ref pCard, ref card);
		UpdateTextPlayerCardName(ref pCard, ref card);
		UpdateImagePosition(ref pCard, ref card);
		UpdateLevel(ref pCard, ref card);
		UpdateProspectLevel(ref pCard, ref card);
		UpdateImageETC(ref pCard, ref card);
		UpdateImageEffects(ref card);
	}

	/// <summary>
	/// Decides whether the card's art exists. Levels that are not combination images are checked
	/// against the whole-card original frame sprite; combination (layered) levels are checked
	/// against the uniform sprite. If the sprite is found, or the card is a live card, it returns
	/// false and the full draw runs.
	/// </summary>
	private bool UpdateImagePlayerExceptionFrame(ref PlayerCardInfo pCard, ref Card card)
	{
		SetEnable( backFrameForNoUniformSprite_, false );

		string atlasName;
		string spriteName;

		if ( !CardObjectUtil.IsCombinationPlayerCardImage( pCard.basic.lv ) )
		{
			atlasName = CardObjectUtil.GetAtlasNameFrameOriginal( pCard );
			spriteName = CardObjectUtil.GetSpriteNamePlayerFrameOriginal( pCard );
		}
		else
		{
			atlasName = CardObjectUtil.GetAtlasNameUniform( pCard );
			spriteName = CardObjectUtil.GetSpriteNameUniform( pCard );
		}
		
		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if (atlasPrefab != null)
		{
			UIAtlas atlas = atlasPrefab.GetComponent<UIAtlas>();

			UISpriteData spriteData = atlas.GetSprite( spriteName );
			
			if ( spriteData != null || LiveCardUtil.IsLiveCard(pCard))
				return false;
		}

		// Fallback: all face and body layers are hidden and the plain back frame is shown, then
		// only frame, weather, name, position, level and badge steps are drawn. These use the
		// _card field; the only caller passes _card as card.
		SetEnable( OriginalBackFrameSprite_ , false );
		SetEnable( uniformSprite_ , false );
		SetEnable( raceSkinSprite_, false );
		SetEnable( eyeSprite_, false );
		SetEnable( capSprite_, false );
		SetEnable( hairSprite_, false );
		SetEnable( beardSprite_, false );
		SetEnable( glassSprite_, false );
		SetEnable( backFrameForNoUniformSprite_, true );

		UpdateImageFrameApp( ref pCard, ref _card );
		UpdateImageWeather( ref pCard, ref _card );
		UpdateImageWeatherVeteran( ref pCard, ref _card );
		UpdateImageWeatherVeteranBlackFrame( ref pCard, ref _card );
		UpdateTextPlayerCardName( ref pCard, ref _card );
		UpdateImagePosition( ref pCard, ref _card );
		UpdateLevel( ref pCard, ref _card );
		UpdateProspectLevel( ref pCard, ref _card );
		UpdateImageETC( ref pCard, ref _card);
		UpdateImageEffects( ref _card );

		return true;
	}

	public void UpdateImageFrameOriginal( ref PlayerCardInfo pCard, ref Card card )
	{
		if ( OriginalBackFrameSprite_  == null )
			return;

		string atlasName = CardObjectUtil.GetAtlasNameFrameOriginal( pCard );
		if (atlasName.Length == 0)
		{
			SetEnable( OriginalBackFrameSprite_, false );
			return;
		}

		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if ( atlasPrefab == null )
		{
			SetEnable( OriginalBackFrameSprite_, false );
			return;
		}

		string spriteName = CardObjectUtil.GetSpriteNamePlayerFrameOriginal( pCard );
		if ( spriteName.Length == 0 )
		{
			SetEnable( OriginalBackFrameSprite_, false );
			return;
		}

		SetEnable( OriginalBackFrameSprite_, true );
		OriginalBackFrameSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		OriginalBackFrameSprite_.spriteName = spriteName;
	}

	public void UpdateImageFrameApp( ref PlayerCardInfo pCard, ref Card card )
	{
		if ( AppBackFrameSprite_  == null )
			return;

		// The atlas is chosen by _cardIndex while the sprite name depends on the record and the
		// owned card, so the same atlas can show different frames per card.
		string atlasName = CardObjectUtil.GetAtlasNameFrameApp(_cardIndex);
		if (atlasName.Length == 0)
		{
			SetEnable( AppBackFrameSprite_, false );
			return;
		}

		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if ( atlasPrefab == null )
		{
			SetEnable( AppBackFrameSprite_, false );
			return;
		}

		string spriteName = CardObjectUtil.GetSpriteNamePlayerFrameApp( pCard, card );
		if (spriteName.Length == 0)
		{
			SetEnable( AppBackFrameSprite_, false );
			return;
		}

		SetEnable( AppBackFrameSprite_, true );
		AppBackFrameSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		AppBackFrameSprite_.spriteName = spriteName;
	}

	public void UpdateImageEye( ref PlayerCardInfo pCard, ref Card card )
	{
		if ( eyeSprite_  == null )
			return;

		// Face parts are drawn only for combination-image levels; other levels have the face baked
		// into the original frame art.
		if ( !CardObjectUtil.IsCombinationPlayerCardImage( pCard.basic.lv ) )
		{
			SetEnable( eyeSprite_, false );
			return;
		}

		// eyeType 0 means the card has no separate eye layer.
		if ( pCard.basic.eyeType == 0 )
		{
			SetEnable( eyeSprite_, false );
			return;
		}
	
		string atlasName = CardObjectUtil.GetAtlasNameEye( _cardIndex );
		if (atlasName.Length == 0)
		{
			SetEnable( eyeSprite_, false );
			return;
		}

		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if ( atlasPrefab == null )
		{
			SetEnable( eyeSprite_, false );
			return;
		}
		
		string spriteName = CardObjectUtil.GetSpriteNameEye( pCard );
		if (spriteName.Length == 0)
		{
			SetEnable( eyeSprite_, false );
			return;
		}

		SetEnable( eyeSprite_, true );
		eyeSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		eyeSprite_.spriteName = spriteName;
	}

	public void UpdateImageUniform( ref PlayerCardInfo pCard, ref Card card )
	{
		if ( uniformSprite_  == null )
			return;

		if ( !CardObjectUtil.IsCombinationPlayerCardImage( pCard.basic.lv ) )
		{
			SetEnable( uniformSprite_, false );
			return;
		}

		string atlasName = CardObjectUtil.GetAtlasNameUniform( pCard );
		if (atlasName.Length == 0)
		{
			SetEnable( uniformSprite_, false );
			return;
		}

		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if ( atlasPrefab == null )
		{
			SetEnable( uniformSprite_, false );
			return;
		}
		
		string spriteName = CardObjectUtil.GetSpriteNameUniform( pCard );
		if (spriteName.Length == 0)
		{
			SetEnable( uniformSprite_, false );
			return;
		}

		SetEnable( uniformSprite_, true );
		uniformSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		uniformSprite_.spriteName = spriteName;

		// The skin and uniform depths are swapped by category. For categories 1, 2, 9 and 36 the
		// skin (1020) draws over the uniform (1010); for 71, 72 and 81 the uniform draws on top.
		// Any other category hides the uniform after it was assigned. raceSkinSprite_ is written
		// here without a null check.
		int category = TableManager.ExtractCategoryFromIndex(_cardIndex);
		switch (category)
		{
			case 1:
			case 2:
			case 9:
            case 36:
				{
					uniformSprite_.depth = 1010;
					raceSkinSprite_.depth = 1020;
					break;
				}
			case 71:
			case 72:
			case 81:
				{
					uniformSprite_.depth = 1020;
					raceSkinSprite_.depth = 1010;
					break;
				}
			default:
				{
					SetEnable(uniformSprite_, false);
					break;
				}
		}
	}

	public void UpdateImageSkin( ref PlayerCardInfo pCard, ref Card card )
	{
		if (raceSkinSprite_ == null)
			return;

		if (!CardObjectUtil.IsCombinationPlayerCardImage(pCard.basic.lv))
		{
			SetEnable(raceSkinSprite_, false);
			return;
		}

		// Skin, glass, hair and beard follow the same pattern: combination levels only, atlas by
		// card index, sprite by record, and hidden whenever any of these is empty or missing.
		string atlasName = CardObjectUtil.GetAtlasNameSkin(_cardIndex);
		if (atlasName.Length == 0)
		{
			SetEnable(raceSkinSprite_, false);
			return;
		}

		GameObject atlasPrefab = ResourceLoader.Load<GameObject>(atlasName);
		if (atlasPrefab == null)
		{
			SetEnable(raceSkinSprite_, false);
			return;
		}

		string spriteName = CardObjectUtil.GetSpriteNameSkin(pCard);
		if (spriteName.Length == 0)
		{
			SetEnable(raceSkinSprite_, false);
			return;
		}

		SetEnable(raceSkinSprite_, true);
		raceSkinSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		raceSkinSprite_.spriteName = spriteName;
	}

	public void UpdateImageGlass( ref PlayerCardInfo pCard, ref Card card )
	{
		if ( glassSprite_  == null )
			return;

		if ( !CardObjectUtil.IsCombinationPlayerCardImage( pCard.basic.lv ) )
		{
			SetEnable( glassSprite_, false );
			return;
		}

		string atlasName = CardObjectUtil.GetAtlasNameGlass( _cardIndex );
		if (atlasName.Length == 0)
		{
			SetEnable( glassSprite_, false );
			return;
		}

		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if ( atlasPrefab == null )
		{
			SetEnable( glassSprite_, false );
			return;
		}
		
		string spriteName = CardObjectUtil.GetSpriteNameGlass( pCard );
		if (spriteName.Length == 0)
		{
			SetEnable( glassSprite_, false );
			return;
		}

		SetEnable( glassSprite_, true );
		glassSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		glassSprite_.spriteName = spriteName;
	}

	public void UpdateImageHair( ref PlayerCardInfo pCard, ref Card card )
	{
		if ( hairSprite_  == null )
			return;

		if ( !CardObjectUtil.IsCombinationPlayerCardImage( pCard.basic.lv ) )
		{
			SetEnable( hairSprite_, false );
			return;
		}

		string atlasName = CardObjectUtil.GetAtlasNameHair( _cardIndex );
		if (atlasName.Length == 0)
		{
			SetEnable( hairSprite_, false );
			return;
		}

		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if ( atlasPrefab == null )
		{
			SetEnable( hairSprite_, false );
			return;
		}

		string spriteName = CardObjectUtil.GetSpriteNameHair( pCard );
		if (spriteName.Length == 0)
		{
			SetEnable( hairSprite_, false );
			return;
		}

		SetEnable( hairSprite_, true );
		hairSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		hairSprite_.spriteName = spriteName;
	}

	public void UpdateImageBeard( ref PlayerCardInfo pCard, ref Card card )
	{
		if ( beardSprite_  == null )
			return;

		if ( !CardObjectUtil.IsCombinationPlayerCardImage( pCard.basic.lv ) )
		{
			SetEnable( beardSprite_, false );
			return;
		}

		string atlasName = CardObjectUtil.GetAtlasNameBeard( _cardIndex );
		if (atlasName.Length == 0)
		{
			SetEnable( beardSprite_, false );
			return;
		}

		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if ( atlasPrefab == null )
		{
			SetEnable( beardSprite_, false );
			return;
		}

		string spriteName = CardObjectUtil.GetSpriteNameBeard( pCard );
		if (spriteName.Length == 0)
		{
			SetEnable( beardSprite_, false );
			return;
		}

		SetEnable( beardSprite_, true );
		beardSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		beardSprite_.spriteName = spriteName;
	}

	public void UpdateImageCap( ref PlayerCardInfo pCard, ref Card card )
	{
		if ( capSprite_  == null )
			return;

		// Unlike the other face parts, the cap has no combination-level check, so it can also show
		// on whole-art cards.
		string atlasName = CardObjectUtil.GetAtlasNameCap( _cardIndex );
		if (atlasName.Length == 0)
		{
			SetEnable( capSprite_, false );
			return;
		}

		GameObject atlasPrefab = ResourceLoader.Load<GameObject>( atlasName );
		if ( atlasPrefab == null )
		{
			SetEnable( capSprite_, false );
			return;
		}

		string spriteName = CardObjectUtil.GetSpriteNameCap( pCard );
		if (spriteName.Length == 0)
		{
			SetEnable( capSprite_, false );
			return;
		}

		SetEnable( capSprite_, true );
		capSprite_.atlas = atlasPrefab.GetComponent<UIAtlas>();
		capSprite_.spriteName = spriteName;
	}

	public void UpdateImageWeather( ref PlayerCardInfo pCard, ref Card card )
	{
		if ( weatherSprite_  == null )
			return;

		// No atlas is loaded; the sprite name is looked up in whatever atlas the widget already
		// holds.
		string spriteName = CardObjectUtil.GetSpriteNameWeather( pCard );
		if (spriteName.Length == 0)
		{
			SetEnable( weatherSprite_, false );
			return;
		}

		SetEnable( weatherSprite_, true );
		weatherSprite_.spriteName = spriteName;
	}

	public void UpdateImageWeatherVeteran( ref PlayerCardInfo pCard, ref Card card )
	{
		if ( weatherVeteranSprite_  == null )
			return;

		// The second-weather mark applies only to owned player cards flagged veteran. Any weather2
		// value outside the five listed hides it.
		PlayerCard pPlayerCard = card as PlayerCard;
		
		if ( pPlayerCard == null ) 
		{
			SetEnable( weatherVeteranSprite_, false );
			return;
		}

		if ( !pPlayerCard.IsVeteran ) 
		{
			SetEnable( weatherVeteranSprite_, false );
			return;
		}
		
		switch ( pCard.basic.weather2 )
		{
			case ( int )eCardWeather.CardWeather_RAIN:
				SetEnable( weatherVeteranSprite_, true );
				weatherVeteranSprite_.spriteName = "Card_W_Rain";
				break;
				
			case ( int )eCardWeather.CardWeather_SUNNY:
				SetEnable( weatherVeteranSprite_, true );
				weatherVeteranSprite_.spriteName = "Card_W_Sun";
				break;
				
			case ( int )eCardWeather.CardWeather_CLOUDY:
				SetEnable( weatherVeteranSprite_, true );
				weatherVeteranSprite_.spriteName = "Card_W_Cloud";
				break;
				
			case ( int )eCardWeather.CardWeather_SNOW:
				SetEnable( weatherVeteranSprite_, true );
				weatherVeteranSprite_.spriteName = "Card_W_Snow";
				break;
				
			case ( int )eCardWeather.CardWeather_DONTCARE:
				SetEnable( weatherVeteranSprite_, true );
				weatherVeteranSprite_.spriteName = "Card_W_None";
				break;
				
			default:
				SetEnable( weatherVeteranSprite_, false );
				break;
		}
	}

	public void UpdateImageWeatherVeteranBlackFrame( ref PlayerCardInfo pCard, ref Card card )
	{
		if ( weatherVeteranBlackFrameSprite_ == null )
			return ;

		PlayerCard pPlayerCard = card as PlayerCard;
		if ( pPlayerCard  == null )
		{
			SetEnable( weatherVeteranBlackFrameSprite_ , false );
			return;
		}

		if ( !pPlayerCard.IsVeteran )
		{
			SetEnable( weatherVeteranBlackFrameSprite_, false );
			return;
		}

		// The black veteran frame needs all three: an owned player card, veteran status and the
		// Black grade.
		if ( pPlayerCard.Grade != Card.eGrade.Black )
		{
			SetEnable( weatherVeteranBlackFrameSprite_, false );
			return;
		}

		SetEnable( weatherVeteranBlackFrameSprite_, true );
	}
	
	public void UpdateTextPlayerCardName( ref PlayerCardInfo pCard, ref Card card )
	{
		if (pCard.basic.name.Length == 0)
		{
			SetEnable( blackCardWingLeftSprite_, false );
			SetEnable( blackCardWingRightSprite_, false );
			SetEnable( cardNameLabel_, false );
			return;
		}

		SetEnable( cardNameLabel_, true );
		cardNameLabel_.text = pCard.basic.name;

		// 레어/레전드/레드 카드명 셋팅
		if (TableManager.IsBlackCard(pCard.basic.lv) || TableManager.IsLegendCard(pCard.basic.lv))
		{
            // Black and legend names are centred. ResizeFreely plus ProcessText first measures the
            // text's natural width; the label is then switched back to ShrinkContent at height 15
            // so later width caps shrink the text instead of clipping it.
            cardNameLabel_.pivot = UIWidget.Pivot.Center;
			cardNameLabel_.overflowMethod = UILabel.Overflow.ResizeFreely;
			cardNameLabel_.ProcessText();
			cardNameLabel_.overflowMethod = UILabel.Overflow.ShrinkContent;
			cardNameLabel_.height = 15;
			cardNameLabel_.transform.localPosition = new Vector3(-19, -46, 0.0f);
			cardNameLabel_.ProcessText();

			// 레드 카드는 좌우에 날개를 달자.
			if (TableManager.IsBlackCard(pCard.basic.lv))
			{
				SetEnable(blackCardWingLeftSprite_, true);
				SetEnable(blackCardWingRightSprite_, true);

				// Black cards cap the name at 56 wide to leave room for the wings. Legend cards
				// cap it at 80.
				if (cardNameLabel_.width > 56)
				{
					cardNameLabel_.overflowMethod = UILabel.Overflow.ShrinkContent;
					cardNameLabel_.width = 56;
					cardNameLabel_.height = 15;
					cardNameLabel_.transform.localPosition = new Vector3(-19f, -46, 0.0f);
					cardNameLabel_.ProcessText();
				}

				// Wing offsets come from the label's world x and use integer halves of the widths.
				// For a 56-wide label and 20-wide wings, the left wing sits at x − 20 − 28 − 9 = x
				// − 57 and the right wing at x + (28 − 10 − 5) = x + 13. Both offsets use the left
				// wing's width.
				blackCardWingLeftSprite_.transform.localPosition = new Vector3(cardNameLabel_.transform.position.x - blackCardWingLeftSprite_.width - cardNameLabel_.width / 2 - 9f, blackCardWingLeftSprite_.transform.localPosition.y, blackCardWingLeftSprite_.transform.localPosition.z);
				blackCardWingRightSprite_.transform.localPosition = new Vector3(cardNameLabel_.transform.position.x + (cardNameLabel_.width / 2 - blackCardWingLeftSprite_.width / 2 - 5),
																						blackCardWingRightSprite_.transform.localPosition.y, blackCardWingRightSprite_.transform.localPosition.z);
			}
			else
			{
				if (cardNameLabel_.width > 80)
				{
					cardNameLabel_.overflowMethod = UILabel.Overflow.ShrinkContent;
					cardNameLabel_.width = 80;
					cardNameLabel_.height = 15;
					cardNameLabel_.transform.localPosition = new Vector3(-19f, -46, 0.0f);
					cardNameLabel_.ProcessText();
				}

				SetEnable(blackCardWingLeftSprite_, false);
				SetEnable(blackCardWingRightSprite_, false);
			}
		}
		else
		{
			SetEnable( blackCardWingLeftSprite_, false );
			SetEnable( blackCardWingRightSprite_, false );
			// Other grades are left-aligned at x = −59, which is −19 − 80/2, so the left edge
			// matches the centred 80-wide box.
			cardNameLabel_.width = 80;
			cardNameLabel_.height = 15;
			cardNameLabel_.overflowMethod = UILabel.Overflow.ShrinkContent;
			cardNameLabel_.pivot = UIWidget.Pivot.Left;
			cardNameLabel_.transform.localPosition = new Vector3(-59, -46, 0.0f);
		}
	}
	
	public void UpdateImagePosition( ref PlayerCardInfo pCard, ref Card card )
	{
		if (pCard == null)
		{
			SetEnable(positionLabel_, false);
			SetEnable(positionLabel2_, false);
			SetEnable(dualPosFrameSprite_, false);
			return;
		}

		positionLabel_.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		// The enum name plus "_SHORT" is the string key, and the English table is always used, so
		// position abbreviations do not follow the UI language.
		positionLabel_.text = UnitySingleton<StringManager>.Instance.Get(((eCardPosition)pCard.basic.position).ToString() + "_SHORT", "English");
		SetEnable(positionLabel_, true);
		
		if ( card == null )
		{
			SetEnable(dualPosFrameSprite_, false);
			SetEnable(positionLabel2_, false);
			return;
		}

		DualPositionUtil.eTrainingResult result = DualPositionUtil.GetTrainingResult(card as PlayerCard);
		// Dual position needs training at TRAINING_SUCCESS or better (by enum order), a second
		// position between 1 and 12, and a non-empty frame grade for the level. Any failure leaves
		// only the primary label showing.
		if ((int)result < (int)DualPositionUtil.eTrainingResult.TRAINING_SUCCESS)
		{
			SetEnable( dualPosFrameSprite_, false );
			SetEnable( positionLabel2_, false );
			return;
		}
		
		if ( pCard.basic.position2 == 0 || pCard.basic.position2 > 12 )
		{
			SetEnable( dualPosFrameSprite_, false );
			SetEnable( positionLabel2_, false );
			return;
		}

		string grade = DualPositionUtil.GetPosFrameFromGrade( pCard.basic.lv );

		if ( grade.Length == 0 )
		{
			SetEnable( dualPosFrameSprite_, false );
			SetEnable( positionLabel2_, false );
			return;
		}

		// 퍼팩 트레이닝은 노란색 프레임을 사용한다.
		if (result == DualPositionUtil.eTrainingResult.TRAINING_PERFECT)
		{
			positionLabel_.color = new Color( 255.0f / 255.0f, 168.0f / 255.0f, 0.0f / 255.0f, 1.0f );
			positionLabel2_.color = new Color( 255.0f / 255.0f, 168.0f / 255.0f, 0.0f / 255.0f, 1.0f );
		}
		else
		{
			positionLabel2_.color = new Color( 1.0f, 1.0f, 1.0f, 1.0f );
		}

		PlayerCard player = card as PlayerCard;


		SetEnable( dualPosFrameSprite_, true );
		if (player.IsVeteran &&
			(player.Grade == Card.eGrade.Rare || player.Grade == Card.eGrade.Legend))
		{
			// E.g. grade "X" gives "Card_Player_X_DP", or "Card_Player_X_DP_V" for a veteran rare
			// or legend.
			dualPosFrameSprite_.spriteName = "Card_Player_" + grade + "_DP_V";
		}
		else
		{
			dualPosFrameSprite_.spriteName = "Card_Player_" + grade + "_DP";
		}

		// Once the dual frame shows, the labels swap: the first label shows the second position
		// and the second label shows the primary one.
		positionLabel_.text = UnitySingleton<StringManager>.Instance.Get(((eCardPosition)pCard.basic.position2).ToString() + "_SHORT", "English");
		positionLabel2_.text = UnitySingleton<StringManager>.Instance.Get(((eCardPosition)pCard.basic.position).ToString() + "_SHORT", "English");

		SetEnable( positionLabel2_, true );

		// 블랙 카드 듀얼 포지션 조정
		if (!TableManager.IsBlackCard(pCard.basic.lv))
		{
			// The dual frame is 24×20 at (-1.9, -25.5) on most cards and 32×25 at (-3.0, -24.2) on
			// black cards, matching their larger frame art.
			dualPosFrameSprite_.width = 24;
			dualPosFrameSprite_.height = 20;
			dualPosFrameSprite_.transform.localPosition = new Vector3(-1.9f, -25.5f, 0.0f);
		}
		else
		{
			dualPosFrameSprite_.width = 32;
			dualPosFrameSprite_.height = 25;
			dualPosFrameSprite_.transform.localPosition = new Vector3(-3.0f, -24.2f, 0.0f);
		}
	}
	
	public void UpdateLevel( ref PlayerCardInfo pCard, ref Card card )
	{
		// Both level sprites start hidden so a level from the previously shown card never lingers.
		SetEnable( levelTextSprite_ , false );
		SetEnable( levelNumberSprite_, false );

		if ( card == null )
			return;

		switch (card.type)
		{
			case CardType.Batter:
			case CardType.Pitcher:
				{
					var level = ( card as PlayerCard ).enchant.level;
					// Players show their enchant level directly: level 3 gives "cardlevel_3", and
					// level 0 shows nothing.
					if ( level > 0 )
					{
						SetEnable( levelTextSprite_, true );
						SetEnable( levelNumberSprite_, true);
						levelNumberSprite_.spriteName = "cardlevel_" + level;
					}
					break;
				}

			case CardType.Coach:
				{
					var level = ( card as CoachCard ).enchant.level;
					// Coach levels are shown one lower: level 1 shows nothing and level 4 gives
					// "cardlevel_3".
					if ( level > 1 )
					{
						SetEnable( levelTextSprite_, true );
						SetEnable( levelNumberSprite_, true );
						levelNumberSprite_.spriteName = "cardlevel_" + ( ( level - 1 ).ToString() );
					}
					break;
				}

			default:
				SetEnable( levelTextSprite_, false );
				SetEnable( levelNumberSprite_, false );
				break;
		}
	}

	/// <summary>
	/// Shares the level sprites with UpdateLevel and runs after it, so for prospect cards it
	/// overrides them. For any other card type it returns with only the perfect marker hidden,
	/// keeping UpdateLevel's result.
	/// </summary>
	public void UpdateProspectLevel( ref PlayerCardInfo pCard, ref Card card )
	{
		SetEnable( prospectPerfectLevelSprite_, false );

		if ( card == null )
			return;

		int level = 0;
		int perfectCount = 0;

		switch( card.type )
		{
		case CardType.ProBatter:
			 var batter = ( card as ProspectBatterCard );
			 level = batter.expandInfo.m_growthLv;
			 perfectCount = batter.GetPerfectCount();
			 break;

		case CardType.ProPitcher:
			var pitcher = ( card as ProspectPitcherCard );
			level = pitcher.expandInfo.m_growthLv;
			perfectCount = pitcher.GetPerfectCount();
			break;

		default :
			return;
		}
		
		if ( level > 0 )
		{
			SetEnable( levelTextSprite_, true );
			SetEnable( levelNumberSprite_, true );
			levelNumberSprite_.spriteName = "cardlevel_" + level;
		}
		else
		{
			SetEnable( levelTextSprite_, false );
			SetEnable( levelNumberSprite_, false );
		}

		SetEnable( prospectPerfectLevelSprite_, true );
		// E.g. 2 perfect growths gives "rookie_2". MakePixelPerfect resizes the widget to that
		// sprite's native size, since the counts can differ in size.
		prospectPerfectLevelSprite_.spriteName = "rookie_" + perfectCount;
		prospectPerfectLevelSprite_.MakePixelPerfect();
	}

	public void UpdateImageETC( ref PlayerCardInfo pCard, ref Card card )
	{
		string allstarSpriteName = CardObjectUtil.GetSpriteNameAllstar(pCard);
		// In the Taiwan build the regional badge name replaces the default one.
		if (AppManager.IsTaiwan)
		{
			allstarSpriteName = CardObjectUtil.GetSpriteNameAllstar_TW(pCard);
		}
		
		if (allstarSpriteName.Length != 0)
		{
			SetEnable(allStarSprite_, true);
			allStarSprite_.spriteName = allstarSpriteName;
			// The badge position depends on the name: "livecard" goes to (-34, -20), "mvp" to
			// (-34, -25), anything else to (-29, -22). A name containing both substrings takes the
			// livecard position.
			if (allstarSpriteName.Contains("livecard"))
			{
				allStarSprite_.transform.localPosition = new Vector3(-34f, -20f);
			}
			else if (allstarSpriteName.Contains("mvp"))
			{
				allStarSprite_.transform.localPosition = new Vector3(-34f, -25f);
			}
			else
			{
				allStarSprite_.transform.localPosition = new Vector3(-29f, -22f, 0.0f);
			}
			allStarSprite_.MakePixelPerfect();
		}
		else
		{
			SetEnable(allStarSprite_, false);
		}

		// 파트너 카드가 프리에리트 여부를 체크해야할 경우 조건도 추가해준다.
		if (_checkFreeEliteSpr == true && (pCard != null) && (pCard.basic.lv == 40))
		{
			SetEnable(freeEliteSprite_, true);
		}
		else
		{
			SetEnable(freeEliteSprite_, false);
		}

        if (LiveCardUtil.IsLiveCard(pCard))
        {
            SetEnable(liveCardSprite_, true);
        }
        else
        {
            SetEnable(liveCardSprite_, false);
        }

		if (card == null)
		{
			SetEnable(basicSprite_, false);
			SetEnable(scoutSprite_, false);
			return;
		}

		// Basic marker follows the owned card's IsDefault. The scout marker shows only for batters
		// and pitchers whose recruitment succeeded.
		if (card.IsDefault)
		{
			SetEnable(basicSprite_, true);
		}
		else
		{
			SetEnable(basicSprite_, false);
		}

		if (card.type == CardType.Batter
			||
			card.type == CardType.Pitcher)
		{
			PlayerCard playerTemp = card as PlayerCard;
			if (playerTemp.isRecruitSuccess)
			{
				SetEnable(scoutSprite_, true);
			}
			else
			{
				SetEnable(scoutSprite_, false);
			}
		}
		else
		{
			SetEnable(scoutSprite_, false);
		}
	}

	private void UpdateImageEffects( ref Card card )
	{
		// Veteran effects need an owned player card.
		PlayerCard playerCard = card as PlayerCard;
        if (playerCard == null)
        {
            SetEnable(veteranAnimation_, false);
            SetEnable(veteranBlackAnimation_, false);
            return;
        }

        if ( playerCard.IsVeteran )
		{
			// Black veterans get the black animation and rare, legend or elite veterans the normal
			// one. A veteran of any other grade matches neither branch, so both animations keep
			// their previous state.
			if ( TableManager.IsBlackCard( playerCard.basicInfo.lv ) )
			{
				SetEnable( veteranAnimation_, false );
				SetEnable( veteranBlackAnimation_, true );
			}
			else if (TableManager.IsRareCard(playerCard.basicInfo.lv) ||
					TableManager.IsLegendCard(playerCard.basicInfo.lv) ||
					TableManager.IsEliteCard(playerCard.basicInfo.lv))
			{
				SetEnable( veteranAnimation_, true );
				SetEnable( veteranBlackAnimation_, false );
			}
		}
		else
		{
			SetEnable( veteranAnimation_, false );
			SetEnable( veteranBlackAnimation_, false );
		}
	}

	public void SetOverlayImage(CardObjectUtil.eOverlayImage value)
	{
		// The value returned here is used as the sprite name. If the sprite name, the text or the
		// colour is missing, the whole overlay group is hidden.
		string atlasName = CardObjectUtil.GetSpriteNameOverlay(value);
		if (atlasName.Length == 0)
		{
			overlayObjectParent_.gameObject.SetActive(false);
			return;
		}

		string text = CardObjectUtil.GetOverlayLabelText(value);
		if (text.Length == 0)
		{
			overlayObjectParent_.gameObject.SetActive(false);
			return;
		}

		eOverlayTextColor color = CardObjectUtil.GetOverlayLabelColor(value);
		if (color == eOverlayTextColor.COLOR_MAX)
		{
			overlayObjectParent_.gameObject.SetActive(false);
			return;
		}

		overlayObjectParent_.gameObject.SetActive(true);
		overlaySprite_.spriteName = atlasName;
		overlayLabel_.text = text;
		// E.g. COLOR_VIOLET (4) picks the last array entry; COLOR_MAX was rejected above, so the
		// index stays between 0 and 4.
		overlayLabel_.color = overlayTextClor[(int)color];
	}

	public void Clear()
	{
		// Resets only card state. Widgets, _guny, _slotIndex and the free-elite flag keep their
		// values, and nothing is redrawn.
		_card = null;
		_cardIndex = 0;
		_UID = 0;
		_newNameIndex = 0;
	}

	private void SetActiveAllObject(bool value)
	{
		SetEnable( backgroundSprite_ , true );		//Spec Down 작업 backround size 변환에 의해 true 처리
		// Every widget listed here is passed to SetEnable or SetActive without a null check, so
		// all of them must be assigned.
		SetEnable( backFrameForNoUniformSprite_, value );
		SetEnable( OriginalBackFrameSprite_, value );
		SetEnable( AppBackFrameSprite_, value );
		SetEnable( uniformSprite_, value );
		SetEnable( raceSkinSprite_, value );
		SetEnable( eyeSprite_, value );
		SetEnable( glassSprite_, value );
		SetEnable( beardSprite_, value );
		SetEnable( hairSprite_, value );
		SetEnable( capSprite_, value );
		SetEnable( weatherSprite_, value );
		SetEnable( weatherVeteranSprite_, value );
		SetEnable( weatherVeteranBlackFrameSprite_, value);
        SetEnable( levelTextSprite_ , value );
		SetEnable( levelNumberSprite_, value);
		SetEnable( basicSprite_, value );
		SetEnable( scoutSprite_, value );
		SetEnable( dualPosFrameSprite_, value );
		SetEnable( allStarSprite_, value );
		SetEnable( blackCardWingLeftSprite_, value );
		SetEnable( blackCardWingRightSprite_, value);
		SetEnable( cardNameLabel_, value );
		SetEnable( positionLabel_, value );
		SetEnable( positionLabel2_, value);
		SetEnable( cardCount_, value );
		// The overlay field is already a GameObject, so it is switched directly rather than
		// through SetEnable.
		overlayObjectParent_.SetActive(value);
		SetEnable( prospectPerfectLevelSprite_, value );
		SetEnable( cardUseSprite_, value );
		SetEnable( veteranAnimation_, value );
		SetEnable( veteranBlackAnimation_, value );
		SetEnable( freeEliteSprite_, value );
        SetEnable(liveCardSprite_, value);
	}
}
