/*
 * Drives the card enchant flow on the client. The UI calls a Req_ method, either directly or
 * through SelectItemUsePopup. Each Req_ method stores its callback in a field for that operation
 * and then forwards the request to an EnchantNetManager, whose OnResponse parses the reply and
 * calls the matching Res_ method here. On a success code each Res_ method updates the item count
 * and the card state through AbilityUtil, then invokes the stored callback. Any other code goes to
 * the error callback given at init. InitEnchantDataController must run before any request, and the
 * remaining methods build popup rows, confirm texts and button states from the card grade.
 */
using UnityEngine;
//using Common;
using System;
//using Common.Define;
using MaGuPacketLib;
using MaGuClientEnums;

public class EnchantDataController
{
	#region 변수
	/// <summary>
	/// Callback for item-use operations; the second argument is a type value taken from the reply
	/// (nCashIdx for inject, nType for high and blaster).
	/// </summary>
	public delegate void Res_ItemUse(int result, int type );
	/// <summary>
	/// Each field keeps only the latest callback for its operation, so a second request of the same
	/// kind sent before the reply arrives replaces the first caller's callback.
	/// </summary>
	private Res_ItemUse _delEnchantInject;
	private Res_ItemUse _delEnchantHigh;
	private Res_ItemUse _delEnchantBlaster;

	public delegate void Res_Enchant(int result);
	private Res_Enchant _delEnchantClear;
	private Res_Enchant _delEnchantCard;
	/// <summary>
	/// Shared by all five response handlers for every result code they do not treat as success; set
	/// by InitEnchantDataController and may be null, in which case failures are reported to no one.
	/// </summary>
	private Res_Enchant _delEnchantError;

	private EnchantNetManager _netManager;
	/// <summary>
	/// Captured at init and read by Res_EnchantCard for its enchant level, so it should be the card
	/// that the enchant requests target.
	/// </summary>
	private PlayerCard _playerCard;

	/// <summary>
	/// Count text color for every popup row; nameColor32 below tints only the injection rows 3 to 5
	/// built for the non-Special grades.
	/// </summary>
	Color32 countColor32 = new Color32(223, 142, 000, 255 );
	Color32 nameColor32 = new Color32(255, 69, 69, 255 );
	#endregion

	#region 공통
	/// <summary>
	/// On repeated calls the net manager is reused, but InitEnchantNetManager runs again each time,
	/// and the error callback and card are overwritten.
	/// </summary>
	public void InitEnchantDataController(PlayerCard playerCard, Res_Enchant del = null )
	{
		if (_netManager == null)
		{
			_netManager = new EnchantNetManager(this);
		}
		_netManager.InitEnchantNetManager();

		_delEnchantError = del;

		_playerCard = playerCard;
	}
	
	public void ReleaseEnchantDataController()
	{
		// Relies on InitEnchantDataController having created _netManager.
		_netManager.ReleaseEnchantNetManger();
	}

	/// <summary>
	/// Maps a chosen popup index to a request. For Special cards, indexes 1 and 2 both go to
	/// Req_EnchantHigh with the index itself as the item type, and 3 goes to Req_EnchantBlaster
	/// with type 3. For the other four grades, indexes 1 to 6 map to fixed types; for example, 5
	/// becomes Req_EnchantInject type 2. Any other index or grade sends nothing and stores no
	/// callback.
	/// </summary>
	public void SelectItemUsePopup( Res_ItemUse del, PlayerCard playerCard, int selectIndex )
	{
		switch (playerCard.Grade)
		{
			case Card.eGrade.Special :
				if ((byte)selectIndex == 1 ||
					(byte)selectIndex == 2 )
				{	//7강 도전권 / 스페셜 7강 도전권
					// This branch sends basicInfo.index as the card index, where the other grades
					// send playerCard.index.
					Req_EnchantHigh(del, (uint)playerCard.basicInfo.index, playerCard.slotIdx, (byte)selectIndex);
				}
				else if( (byte)selectIndex == 3 )
				{   //스페셜 서포트 점프
					Req_EnchantBlaster(del, playerCard.index, playerCard.slotIdx, (byte)selectIndex);
				}
				break;
			case Card.eGrade.Rare :
			case Card.eGrade.Legend :
			case Card.eGrade.Elite :
			case Card.eGrade.Black :
				if ((byte)selectIndex == 1)
				{	//7강 도전권
					Req_EnchantHigh(del, playerCard.index, playerCard.slotIdx, 1);
				}
				else if( (byte)selectIndex == 2 )
				{   //5강 서포트 점프
					// Blaster type 2 and type 1 separate the two blaster items offered at indexes
					// 2 and 3.
					Req_EnchantBlaster(del, playerCard.index, playerCard.slotIdx, 2);
				}
				else if ((byte)selectIndex == 3)
				{   //서포트 점프
					Req_EnchantBlaster(del, playerCard.index, playerCard.slotIdx, 1);
				}
				else if ((byte)selectIndex == 4)
				{   //주입제 5강
					// Indexes 4, 5 and 6 become inject types 1, 2 and 3.
					Req_EnchantInject(del, playerCard.index, playerCard.slotIdx, 1);
				}
				else if( (byte)selectIndex == 5)
				{   //주입제 6강
					Req_EnchantInject(del, playerCard.index, playerCard.slotIdx, 2);
				}
				else if ((byte)selectIndex == 6)
				{   //주입제 7강
					Req_EnchantInject(del, playerCard.index, playerCard.slotIdx, 3);
				}
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// The byte item type is sent to the server as nCashIdx.
	/// </summary>
	public void Req_EnchantInject( Res_ItemUse del, uint cardIndex, ushort slotIndex, byte itemType )
	{
		_delEnchantInject = del;
		_netManager.Req_EnchantInject(cardIndex, slotIndex, itemType);
	}

	public void Req_EnchantHigh( Res_ItemUse del, uint cardIndex, ushort slotIndex, byte itemType )
 	{
		_delEnchantHigh = del;
		_netManager.Req_EnchantHigh(cardIndex, slotIndex, itemType);
	}

	public void Req_EnchantBlaster( Res_ItemUse del, uint cardIndex, ushort slotIndex, byte itemType )
	{
		_delEnchantBlaster = del;
		_netManager.Req_EnchantBlaster(cardIndex, slotIndex, itemType);
	}

	/// <summary>
	/// Not reachable through SelectItemUsePopup; callers invoke this and Req_EnchantCard directly.
	/// </summary>
	public void Req_EnchantClear( Res_Enchant del, uint cardIndex, ushort slotIndex, bool isFree )
	{
		_delEnchantClear = del;
		_netManager.Req_EnchantClear(cardIndex, slotIndex, isFree);
	}

	/// <summary>
	/// gameMoney is sent as the expected price of the enchant.
	/// </summary>
	public void Req_EnchantCard( Res_Enchant del, uint cardIndex, ushort slotIndex, uint gameMoney)
	{
		_delEnchantCard = del;
		_netManager.Req_EnchantCard(cardIndex, slotIndex, gameMoney);
	}
	#endregion

	#region 응답
	public void Res_EnchantInject( WebResEnchantInject data )
	{
		// Only code 0 is success here. The used item's count is updated, the card's assign level
		// is set from the reply, and the callback receives nCashIdx as its type.
		if (data.nResultCode == 0)
		{
            UpdateItemCount(data.itemSlotIdx, data.itemRemainCnt);
            AbilityUtil.SetAssignLevel(data.nSlotIdx, data.nCurEnchantLev);

            if ( _delEnchantInject != null )
			{
				_delEnchantInject(data.nResultCode, data.nCashIdx);
			}
		}
		else
		{
			if( _delEnchantError != null )
			{
				_delEnchantError(data.nResultCode);
			}
		}
	}
	
	public void Res_EnchantHigh( WebResEnchantHigh data )
	{
		// Codes 0 and 1 both update the item count and card. Code 0 passes true as the second
		// SetEnchantCard argument and code 1 passes false, while the third is true in both cases.
		if (data.nResultCode == 0 || data.nResultCode == 1)
		{
            UpdateItemCount(data.itemSlotIdx, data.itemRemainCnt);

			if( data.nResultCode == 0 )
			{
				AbilityUtil.SetEnchantCard(data.nSlotIdx, true, true, data.nCurEnchantLev);
            }
            else
			{
				AbilityUtil.SetEnchantCard(data.nSlotIdx, false, true, data.nCurEnchantLev);
            }

			if (_delEnchantHigh != null)
			{
				_delEnchantHigh(data.nResultCode, data.nType);
			}
		}
		else
		{
			if( _delEnchantError != null )
			{
				_delEnchantError(data.nResultCode);
			}
		}
		
	}
	
	public void Res_EnchantBlaster( WebResEnchantBlaster data )
	{
		if (data.nResultCode == 0)
		{
            UpdateItemCount(data.itemSlotIdx, data.itemRemainCnt);
            
            // The reply's nType picks the blaster effect applied to the card in nSlotIdx.
            AbilityUtil.SetBlasterEnchant(data.nSlotIdx, data.nType);

			if (_delEnchantBlaster != null)
			{
				_delEnchantBlaster(data.nResultCode, data.nType);
			}
		}
		else
		{
			if( _delEnchantError != null )
			{
				_delEnchantError(data.nResultCode);
			}
		}
	}
	
	public void Res_EnchantClear( WebResEnchantClear data )
	{
		if (data.nResultCode == 0)
		{
            UpdateItemCount(data.itemSlotIdx, data.itemRemainCnt);

			// The local card in nSlotIdx is cleared only after the server reports code 0.
			AbilityUtil.SetEnchantClear(data.nSlotIdx);

			if (_delEnchantClear != null)
			{
				_delEnchantClear(data.nResultCode);
			}
		}
		else
		{
			if( _delEnchantError != null )
			{
				_delEnchantError(data.nResultCode);
			}
		}
	}
	
	public void Res_EnchantCard( WebResEnchantCard data )
	{
		// Codes 0 and 1 are both handled as a finished attempt.
		if (data.nResultCode == 0 || data.nResultCode == 1 )
		{
			// A zero itemSlotIdx is taken as no item used, so the game money left in the reply is
			// stored instead of an item count.
			if( data.itemSlotIdx != 0 )
			{
	            UpdateItemCount(data.itemSlotIdx, data.itemRemainCnt);
            }
			else
			{
				UnitySingleton<Session>.Instance.LoginUser.UpdateGameMoney(data.nGameMoneyLeft);
            }
			//랭킹
            Singleton<SlidingUserInfo>.Instance.NeedPanelUpdate = true;

			// isComplete reads the level of the card held since init, and the level argument is
			// always 7. For example, a card at level 6 with code 0 gives SetEnchantCard(slot,
			// true, true, 7), while a card at level 3 with code 1 gives (slot, false, false, 7).
			bool isSuccess = (data.nResultCode == 0);
			bool isComplete = (_playerCard.enchant.level == 6 );			

			AbilityUtil.SetEnchantCard(data.nSlotIdx, isSuccess, isComplete, 7);
			
			if( _delEnchantCard != null )
			{
				_delEnchantCard(data.nResultCode);
			}
		}
		else
		{
			if( _delEnchantError != null )
			{
				_delEnchantError(data.nResultCode);
			}
		}
	}

	#endregion

	#region 기타 정보
	/// <summary>
	/// Builds the rows of the item-use popup. Special cards get 3 rows and Rare, Legend, Elite and
	/// Black cards get 6. Any other grade returns null, so callers must handle a null list. Row
	/// positions match the 0-based cases of GetItemUseConfirmMessage.
	/// </summary>
	public ListPopupDataInfo[] GetListPopupDataInfo(PlayerCard playerCard)
	{
		ListPopupDataInfo[] list = null;
		switch (playerCard.Grade)
		{
			case Card.eGrade.Special:
			{
					int arraySize = 3;
					list = new ListPopupDataInfo[arraySize];
					for (int i = 0; i < arraySize; i++)
					{
						list[i] = new ListPopupDataInfo();
					}

					list[0].itemName = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_7_DOJEON", "Default");
					// These fixed item indexes stay in place unless AppManager.IsTaiwan, which
					// replaces all three with lookups by feature.
					list[0].itemIndex = 611947;
					list[0].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.HIGHLEVEL_ENCHANT_COUPON, false);
					list[0].isEnable = AbilityUtil.IsAbleToLevelUpHighLevel(playerCard);
					list[0].countColor = countColor32;

					list[1].itemName = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_7_DOJEON_SPECIAL", "Default");
					list[1].itemIndex = 611986;
					list[1].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.HIGHLEVEL_ENCHANT_COUPON_SPECIAL, false);
					list[1].isEnable = AbilityUtil.IsAbleToLevelUpHighLevelSpecial(playerCard);
					list[1].countColor = countColor32;

					list[2].itemName = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_3_JUMP", "Default");
					list[2].itemIndex = 611283;
					list[2].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ENCHANT_BLASTER_SPECIAL, false);
					list[2].isEnable = AbilityUtil.IsEnchantBlasterEnable(playerCard);
					list[2].countColor = countColor32;

					if( AppManager.IsTaiwan == true )
					{
						// The Special branch looks these up through CardManager, while the other
						// grades use TableManager.
						list[0].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.HIGHLEVEL_ENCHANT_COUPON));
						list[1].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.HIGHLEVEL_ENCHANT_COUPON_SPECIAL));
						list[2].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.ENCHANT_BLASTER_SPECIAL));
					}
				}
				break;
			case Card.eGrade.Rare :
			case Card.eGrade.Legend :
			case Card.eGrade.Elite :
			case Card.eGrade.Black :
				{
					int arraySize = 6;
					list = new ListPopupDataInfo[arraySize];
					for (int i = 0; i < arraySize; i++)
					{
						list[i] = new ListPopupDataInfo();
					}

					list[0].itemName = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_7_DOJEON", "Default");
					list[0].itemIndex = 611947; // 7강 도전권
					list[0].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.HIGHLEVEL_ENCHANT_COUPON, false);
					list[0].isEnable = AbilityUtil.IsAbleToLevelUpHighLevel(playerCard);
					list[0].countColor = countColor32;

					list[1].itemName = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_5_DALSUNG", "Default");
					list[1].itemIndex = 611282; // 5강 서포트 점프
					list[1].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ENCHANT_BLASTER_LEVEL_5, false);
					list[1].isEnable = AbilityUtil.IsEnchantBlasterLevel5Enable(playerCard);
					list[1].countColor = countColor32;

					list[2].itemName = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_3_JUMP", "Default");
					list[2].itemIndex = 611281; // 서포트 점프
					list[2].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ENCHANT_BLASTER, false);
					list[2].isEnable = AbilityUtil.IsEnchantBlasterEnable(playerCard);
					list[2].countColor = countColor32;

					if (AppManager.IsTaiwan == true)
					{
						list[0].itemIndex = Convert.ToInt32(UnitySingleton<TableManager>.Instance.GetItemCardIndex(eItemFeature.HIGHLEVEL_ENCHANT_COUPON)); //	7강 도전권,
						list[1].itemIndex = Convert.ToInt32(UnitySingleton<TableManager>.Instance.GetItemCardIndex(eItemFeature.ENCHANT_BLASTER_LEVEL_5)); //	5강 서포트 점프,
						list[2].itemIndex = Convert.ToInt32(UnitySingleton<TableManager>.Instance.GetItemCardIndex(eItemFeature.ENCHANT_BLASTER)); //	서포트 점프,
					}

					// Rows 3 to 5 get only their name and colors here. Their index, count and
					// enable state come from the grade switch below, each grade using its own
					// ticket features checked against LV5, LV6 and LV7.
					list[3].itemName = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_5_BUYEO", "Default");
					list[3].countColor = countColor32;
					list[3].nameColor = nameColor32;

					list[4].itemName = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_6_BUYEO", "Default");
					list[4].countColor = countColor32;
					list[4].nameColor = nameColor32;

					list[5].itemName = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_7_BUYEO", "Default");
					list[5].countColor = countColor32;
					list[5].nameColor = nameColor32;

					// Repeats the four outer grades so that rows 3 to 5 are filled for each of
					// them.
					switch (playerCard.Grade)
					{
						case Card.eGrade.Rare :
							list[3].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.ASSIGN_RARE_5LEVEL_TICKET));// 레어 주입제
							list[3].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ASSIGN_RARE_5LEVEL_TICKET, false);
							list[3].isEnable = AbilityUtil.IsAssignHighLevel(playerCard, (int)ePotenEnchantMaxLv.LV5);

							list[4].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.ASSIGN_RARE_6LEVEL_TICKET));//	레어 주입제
							list[4].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ASSIGN_RARE_6LEVEL_TICKET, false);
							list[4].isEnable = AbilityUtil.IsAssignHighLevel(playerCard, (int)ePotenEnchantMaxLv.LV6);

							list[5].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.ASSIGN_RARE_7LEVEL_TICKET));//	레어 주입제
							list[5].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ASSIGN_RARE_7LEVEL_TICKET, false);
							list[5].isEnable = AbilityUtil.IsAssignHighLevel(playerCard, (int)ePotenEnchantMaxLv.LV7);
							break;

						case Card.eGrade.Legend :
							list[3].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.ASSIGN_LEGEND_5LEVEL_TICKET));//	레전드 주입제
							list[3].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ASSIGN_LEGEND_5LEVEL_TICKET, false);
							list[3].isEnable = AbilityUtil.IsAssignHighLevel(playerCard, (int)ePotenEnchantMaxLv.LV5);

							list[4].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.ASSIGN_LEGEND_6LEVEL_TICKET)); //레전드 주입제
							list[4].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ASSIGN_LEGEND_6LEVEL_TICKET, false);
							list[4].isEnable = AbilityUtil.IsAssignHighLevel(playerCard, (int)ePotenEnchantMaxLv.LV6);

							list[5].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.ASSIGN_LEGEND_7LEVEL_TICKET )); //레전드 주입제
							list[5].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ASSIGN_LEGEND_7LEVEL_TICKET, false);
							list[5].isEnable = AbilityUtil.IsAssignHighLevel(playerCard, (int)ePotenEnchantMaxLv.LV7);
							break;

						case Card.eGrade.Elite :
							list[3].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.ASSIGN_ELITE_5LEVEL_TICKET)); //고유 주입제
							list[3].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ASSIGN_ELITE_5LEVEL_TICKET, false);
							list[3].isEnable = AbilityUtil.IsAssignHighLevel(playerCard, (int)ePotenEnchantMaxLv.LV5);

							list[4].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.ASSIGN_ELITE_6LEVEL_TICKET)); //고유 주입제
							list[4].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ASSIGN_ELITE_6LEVEL_TICKET, false);
							list[4].isEnable = AbilityUtil.IsAssignHighLevel(playerCard, (int)ePotenEnchantMaxLv.LV6);

							list[5].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.ASSIGN_ELITE_7LEVEL_TICKET)); //고유 주입제
							list[5].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ASSIGN_ELITE_7LEVEL_TICKET, false);
							list[5].isEnable = AbilityUtil.IsAssignHighLevel(playerCard, (int)ePotenEnchantMaxLv.LV7);
							break;

						case Card.eGrade.Black :
							list[3].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.ASSIGN_BLACK_5LEVEL_TICKET)); //블랙 주입제
							list[3].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ASSIGN_BLACK_5LEVEL_TICKET, false);
							list[3].isEnable = AbilityUtil.IsAssignHighLevel(playerCard, (int)ePotenEnchantMaxLv.LV5);

							list[4].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.ASSIGN_BLACK_6LEVEL_TICKET)); //블랙 주입제
							list[4].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ASSIGN_BLACK_6LEVEL_TICKET, false);
							list[4].isEnable = AbilityUtil.IsAssignHighLevel(playerCard, (int)ePotenEnchantMaxLv.LV6);

							list[5].itemIndex = Convert.ToInt32(UnitySingleton<CardManager>.Instance.GetItemCardIndex(eItemFeature.ASSIGN_BLACK_7LEVEL_TICKET )); //블랙 주입제
							list[5].itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.ASSIGN_BLACK_7LEVEL_TICKET, false);
							list[5].isEnable = AbilityUtil.IsAssignHighLevel(playerCard, (int)ePotenEnchantMaxLv.LV7);
							break;
					}
				}
				break;
		}

		return list;
	}
	
	/// <summary>
	/// Returns an empty string for any grade or index without a case, for example index 3 on a
	/// Special card.
	/// </summary>
	public string GetItemUseConfirmMessage( PlayerCard playerCard, int selectIndex)
	{
		string message = string.Empty;
		switch (playerCard.Grade)
		{
			case Card.eGrade.Special :
				switch (selectIndex)
				{
					case 0:
						message = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_7_DOJEON_DESC", "Default");
						break;
					case 1:
						message = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_7_DOJEON_SPECIAL_DESC", "Default");
						break;
					case 2:
						message = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_3_JUMP_DESC", "Default");
						break;
				}
				break;
			case Card.eGrade.Rare :
			case Card.eGrade.Legend :
			case Card.eGrade.Elite :
			case Card.eGrade.Black :
				switch (selectIndex)
				{
					case 0:
						message = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_7_DOJEON_DESC", "Default");
						break;
					case 1:
						message = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_5_DALSUNG_DESC", "Default");
						break;
					case 2:
						message = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_3_JUMP_DESC", "Default");
						break;
					case 3:
						message = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_5_BUYEO_DESC", "Default");
						break;
					case 4:
						message = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_6_BUYEO_DESC", "Default");
						break;
					case 5:
						message = UnitySingleton<StringManager>.Instance.Get("CARDINFO_POPUP_ENCHANT_7_BUYEO_DESC", "Default");
						break;
				}
				break;
		}

		return message;
	}
	
	/// <summary>
	/// Pitcher cards resolve the ability value through the stuff table and return an empty string
	/// when no entry is found. Other cards use the value's text as a string key. stuffIndex must be
	/// a valid position in enchant.ability.
	/// </summary>
	public string GetStuffName(PlayerCard playerCard, int stuffIndex )
	{
		if (playerCard.isPitcherCard)
		{
			StuffInfo stuffInfo = UnitySingleton<TableManager>.Instance.GetStuffInfo((int)playerCard.enchant.ability[stuffIndex]);
			if (stuffInfo != null)
			{
				return stuffInfo.stuffName;
			}
		}
		else
		{
			return UnitySingleton<StringManager>.Instance.Get(playerCard.enchant.ability[stuffIndex].ToString(), "Default");
		}

		return string.Empty;
	}	

	/// <summary>
	/// True only for Rare cards while at least one RARE_ENCHANT_COUPON remains.
	/// </summary>
	public bool GetIsEnableRareCardEnchantCoupon(PlayerCard playerCard)
	{
		if( playerCard.Grade != Card.eGrade.Rare )
			return false;

		int itemCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount(eItemFeature.RARE_ENCHANT_COUPON, false);

		return (itemCount > 0);
	}

	public bool IsItemUseBtnEnable(PlayerCard playerCard)
	{
		// Returns false while enchanting is inactive. Cards in inventory slots also get false
		// before the AbilityUtil check runs.
		if (ActiveManager.isEnchant == false)
		{
			return ActiveManager.isEnchant;
		}

		if (TableManager.IsInvenSlotIndex(playerCard.slotIdx) == true)
		{
			return false;
		}

		return AbilityUtil.IsEnableEnchantItemButton(playerCard.slotIdx);
    }

    /// <summary>
    /// Uses the same gating as IsItemUseBtnEnable but finishes with the clear check.
    /// </summary>
    public bool isEnchantClearBtnEnable(PlayerCard playerCard)
	{
		if (ActiveManager.isEnchant == false)
		{
			return ActiveManager.isEnchant;
		}

		if (TableManager.IsInvenSlotIndex(playerCard.slotIdx) == true)
		{
			return false;
		}

		return AbilityUtil.IsEnchantClearEnable(playerCard);
    }

    /// <summary>
    /// Uses the same gating again, ending with the level-up check.
    /// </summary>
    public bool isEnchantCardBtnEnable(PlayerCard playerCard)
	{
		if (ActiveManager.isEnchant == false)
		{
			return ActiveManager.isEnchant;
		}

		if (TableManager.IsInvenSlotIndex(playerCard.slotIdx) == true)
		{
			return false;
		}

		return AbilityUtil.IsAbleToLevelUp(playerCard);
    }

	#endregion

	#region private
    /// <summary>
    /// Applies the server's remaining count to the reserved item card in the given slot. If no card
    /// is in that slot, nothing changes.
    /// </summary>
    private void UpdateItemCount(int itemSlotIndex, int itemReaminCount)
	{
		ItemCard itemCard = UnitySingleton<CardManager>.Instance.GetReserveItemCardFromSlotIndex(itemSlotIndex);
		if (itemCard == null)
		{
			return;
		}
        // 현재 수량 구하기
        ItemCardInfo cardInfo = itemCard.itemCardInfo as ItemCardInfo;
		int beforeCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount((MaGuClientEnums.eItemFeature)cardInfo.feature, false);

		// A remaining count of zero removes the item card instead of keeping an entry with no
		// uses.
		if (itemReaminCount == 0)
		{
			UnitySingleton<CardManager>.Instance.RemoveCard(itemSlotIndex);
		}
		else
		{
			UnitySingleton<CardManager>.Instance.UpdateItemCardRemain(itemSlotIndex, itemReaminCount);
		}
        int afterCount = UnitySingleton<CardManager>.Instance.GetItemRemainCount((MaGuClientEnums.eItemFeature)cardInfo.feature, false);
	}
	#endregion
}
