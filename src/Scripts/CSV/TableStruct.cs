/*
 * Defines the table row types. Each one reads a text row by fixed column position and binds the
 * same fields to a TableElementSerializer for binary write and read. In each type, Serialize and
 * Deserialize(helper) walk the same field sequence, and the text reader follows the matching
 * column order. ShopListInfo fills its prices from other tables held by TableManager after a
 * binary read. The special form rows choose between a batter layout and a pitcher layout, either
 * by asking TableManager or through the fixed-layout subclasses. StuffInfo stores its two enum
 * fields as plain ints. Runtime flags such as switching and isPitcher are derived only on the
 * binary read path.
 */
using System;
using UnityEngine;
//using MaGuCSVUtil;
using MaGuClientEnums;

/// <summary>
/// One shop row. Only the eight bound fields live in the table; the two prices are not stored in it
/// and are filled in by the binary read path.
/// </summary>
public class ShopListInfo : TableElement
{
	public int index;
	public int category;
	public int subCategory;
	public string name = string.Empty;
	public string desc = string.Empty;
	public string longDesc = string.Empty;
	public int specialType;
	public int useableCoupon;

	public GoodsPrice gamePrice;
	public GoodsPrice cashPrice;

	public ShopListInfo()
	{
		Clear();
	}

	public ShopListInfo(ShopListInfo rvalue)
	{
		index = rvalue.index;
		category = rvalue.category;
		subCategory = rvalue.subCategory;
		name = rvalue.name;
		desc = rvalue.desc;
		longDesc = rvalue.longDesc;

		specialType = rvalue.specialType;
		useableCoupon = rvalue.useableCoupon;

		gamePrice = rvalue.gamePrice;
		cashPrice = rvalue.cashPrice;
	}

	public void Clear()
	{
		index = 0;
		category = 0;
		subCategory = 0;
		name = string.Empty;
		desc = string.Empty;
		longDesc = string.Empty;

		specialType = 0;
		useableCoupon = 0;

		gamePrice.Clear();
		cashPrice.Clear();
	}

	/// <summary>
	/// Field order here must match Deserialize(helper) and the column order used in
	/// Deserialize(args).
	/// </summary>
	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref category);
		helper.Bind(ref subCategory);
		helper.Bind(ref name);
		helper.Bind(ref desc);
		helper.Bind(ref longDesc);
		helper.Bind(ref specialType);
		helper.Bind(ref useableCoupon);
	}

	/// <summary>
	/// Reads columns 0 to 7, so a row with fewer than 8 cells throws IndexOutOfRangeException.
	/// Prices are not set on this path.
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int argIndex = 0;
		TrySetValue(args[argIndex++], out index);
		TrySetValue(args[argIndex++], out category);
		TrySetValue(args[argIndex++], out subCategory);
		TrySetValue(args[argIndex++], out name);
		TrySetValue(args[argIndex++], out desc);
		TrySetValue(args[argIndex++], out longDesc);
		TrySetValue(args[argIndex++], out specialType);
		TrySetValue(args[argIndex++], out useableCoupon);
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref category);
		helper.Bind(ref subCategory);
		helper.Bind(ref name);
		helper.Bind(ref desc);
		helper.Bind(ref longDesc);
		helper.Bind(ref specialType);
		helper.Bind(ref useableCoupon);

		// Prices come from the item or pack card tables, so those must be readable through
		// TableManager here. If the lookup returns null, the prices keep whatever they held. Other
		// categories get no prices.
		eCardCategory cardCategory = (eCardCategory)TableManager.ExtractCategoryFromIndex(index);
		switch (cardCategory)
		{
			case eCardCategory.Category_Item:
			case eCardCategory.Category_CashItem:
				{
					ItemCardInfo itemInfo = UnitySingleton<TableManager>.Instance.GetItemCardInfo(index);
					if (itemInfo == null)
						return;

					// Item cards carry one price per duration; the same five slots are mapped for
					// game money and for cash.
					gamePrice.pInf = itemInfo.gMoneyInf;
					gamePrice.p1 = itemInfo.gMoney1;
					gamePrice.p7 = itemInfo.gMoney7;
					gamePrice.p15 = itemInfo.gMoney15;
					gamePrice.p30 = itemInfo.gMoney30;
					cashPrice.pInf = itemInfo.cashInf;
					cashPrice.p1 = itemInfo.cash1;
					cashPrice.p7 = itemInfo.cash7;
					cashPrice.p15 = itemInfo.cash15;
					cashPrice.p30 = itemInfo.cash30;
				}
				break;
			case eCardCategory.Category_PlayerCardPack:
				{
					PackCardInfo packInfo = UnitySingleton<TableManager>.Instance.GetPackCardInfo(index);
					if (packInfo == null)
						return;

					gamePrice = packInfo.gamePrice;
					cashPrice = packInfo.cashPrice;
				}
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Returns CASH when any cash slot is above zero, otherwise GAME_MONEY. The game-money branch
	/// only sets false, which was already the value, so a row with no prices at all also reports
	/// GAME_MONEY.
	/// </summary>
	public ePayType PayType
	{
		get
		{
			bool isPayCash = false;

			// 1.check cash
			if (cashPrice.pInf > 0)				isPayCash = true;
			else
				if (cashPrice.p30 > 0)			isPayCash = true;
				else
					if (cashPrice.p15 > 0)		isPayCash = true;
					else
						if (cashPrice.p7 > 0)	isPayCash = true;
						else
							if (cashPrice.p1 > 0) isPayCash = true;

			// 2.check game money
			else
				if (gamePrice.pInf > 0)			isPayCash = false;
				else
					if (gamePrice.p30 > 0)		isPayCash = false;
					else
						if (gamePrice.p15 > 0)	isPayCash = false;
						else
							if (gamePrice.p7 > 0)	isPayCash = false;
							else
								if (gamePrice.p1 > 0) isPayCash = false;


			if (isPayCash)			return ePayType.CASH;
			else					return ePayType.GAME_MONEY;
		}
	}

	/// <summary>
	/// Returns the first positive price in the order cash pInf, p30, p15, p7, p1, then game money
	/// in the same order. For example, no cash with game p30 = 500 and p7 = 200 gives 500. Returns
	/// 0 when nothing is set. Because cash is checked first, it agrees with PayType.
	/// </summary>
	public int Price
	{
		get
		{
			int price = 0;
			if (cashPrice.pInf > 0)
				price = cashPrice.pInf;
			else
				if (cashPrice.p30 > 0)
					price = cashPrice.p30;
				else
					if (cashPrice.p15 > 0)
						price = cashPrice.p15;
					else
						if (cashPrice.p7 > 0)
							price = cashPrice.p7;
						else
							if (cashPrice.p1 > 0)
								price = cashPrice.p1;

							else
								if (gamePrice.pInf > 0)
									price = gamePrice.pInf;
								else
									if (gamePrice.p30 > 0)
										price = gamePrice.p30;
									else
										if (gamePrice.p15 > 0)
											price = gamePrice.p15;
										else
											if (gamePrice.p7 > 0)
												price = gamePrice.p7;
											else
												if (gamePrice.p1 > 0)
													price = gamePrice.p1;

			return price;
		}
	}
}

/// <summary>
/// Row for a special form whose column layout depends on whether TableManager treats sindex as a
/// batter card. The Batter and Pitcher subclasses override this with fixed layouts.
/// </summary>
public abstract class SpecialFormInfoBase : TableElement
{
	public int sindex;
	public string name = string.Empty;
	public int findex;
	public int bats;
	public int league;
	public float[] moveXInBatterBox = new float[6];
	/// <summary>
	/// Holds nine slots. The batter layouts use up to nine of them, the pitcher layouts only the
	/// first five or six.
	/// </summary>
	public string[] skinAnimationName = new string[Math.Max(6, 9)];
	public bool switching;
	public bool aniLoaded;
	public bool isPitcher;
	public int pitcherFrame;
	public int runnerOnPitchingFrame;

	public SpecialFormInfoBase()
	{
		Clear();
	}

	/// <summary>
	/// Field initializers give this instance its own arrays, and the loops copy element by element,
	/// so the copy shares no array with rvalue.
	/// </summary>
	public SpecialFormInfoBase(SpecialFormInfoBase rvalue)
	{
		name = rvalue.name;
		sindex = rvalue.sindex;
		findex = rvalue.findex;
		bats = rvalue.bats;
		league = rvalue.league;
		pitcherFrame = rvalue.pitcherFrame;
		runnerOnPitchingFrame = rvalue.runnerOnPitchingFrame;

		for (int i = 0; i < moveXInBatterBox.Length; ++i)
			moveXInBatterBox[i] = rvalue.moveXInBatterBox[i];
		for (int i = 0; i < skinAnimationName.Length; ++i)
			skinAnimationName[i] = rvalue.skinAnimationName[i];
		switching = rvalue.switching;
		isPitcher = rvalue.isPitcher;
		aniLoaded = rvalue.aniLoaded;
	}

	public void Clear()
	{
		name = string.Empty;
		sindex = 0;
		findex = 0;
		bats = 0;
		league = 0;
		pitcherFrame = 0;
		runnerOnPitchingFrame = 0;
		for (int i = 0; i < moveXInBatterBox.Length; ++i)
			moveXInBatterBox[i] = 0f;
		for (int i = 0; i < skinAnimationName.Length; ++i)
			skinAnimationName[i] = string.Empty;
		switching = false;
		aniLoaded = false;
		isPitcher = false;
	}
	/// <summary>
	/// The batter/pitcher choice must come out the same on write and on read, since the two layouts
	/// differ in length and order. Both choices depend on TableManager's state when the call is
	/// made.
	/// </summary>
	public override void Serialize(TableElementSerializer helper)
	{
		if(UnitySingleton<TableManager>.Instance.IsBatterCardBySindex(sindex))
			this.SerializeBatter(helper);
		else
			this.SerializePitcher(helper);
	}

	/// <summary>
	/// Batter layout: sindex, name, bats, findex, eight animation names in slots 0-7, league, then
	/// the six moveX floats.
	/// </summary>
	public void SerializeBatter(TableElementSerializer helper)
	{
		helper.Bind(ref sindex);
		helper.Bind(ref name);
		helper.Bind(ref bats);
		helper.Bind(ref findex);
		for(int i = 0; i < 8; ++i)
			helper.Bind(ref skinAnimationName[i]);
		helper.Bind(ref league);
		for (int i = 0; i < moveXInBatterBox.Length; ++i)
			helper.Bind(ref moveXInBatterBox[i], false);
	}

	/// <summary>
	/// Pitcher layout: sindex, name, bats, findex, five animation names in slots 0-4, the two frame
	/// values, then league.
	/// </summary>
	public void SerializePitcher(TableElementSerializer helper)
	{
		helper.Bind(ref sindex);
		helper.Bind(ref name);
		helper.Bind(ref bats);
		helper.Bind(ref findex);
		for(int i = 9; i < 14; ++i)
			helper.Bind(ref skinAnimationName[i - 9]);
		helper.Bind(ref runnerOnPitchingFrame);
		helper.Bind(ref pitcherFrame);
		helper.Bind(ref league);
	}

	/// <summary>
	/// Column 0 is read first because it decides which layout the rest of the row follows.
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int argIndex = 0;
		TrySetValue(args[argIndex++], out sindex);

		if(UnitySingleton<TableManager>.Instance.IsBatterCardBySindex(sindex))
			DeserializeBatter(args);
		else
			DeserializePitcher(args);
	}

	/// <summary>
	/// A batter row needs 19 cells: 1 + 3 + 8 + 1 + 6.
	/// </summary>
	public void DeserializeBatter(params string[] args)
	{
		int argIndex = 1;	//mIndex를 읽었음으로 1부터 읽는다.
		TrySetValue(args[argIndex++], out name);
		TrySetValue(args[argIndex++], out bats);
		TrySetValue(args[argIndex++], out findex);
		for(int i = 0; i < 8; ++i)
			TrySetValue(args[argIndex++], out skinAnimationName[i]);
		TrySetValue(args[argIndex++], out league);
		for (int i = 0; i < moveXInBatterBox.Length; ++i)
			TrySetValue(args[argIndex++], out moveXInBatterBox[i]);
	}

	/// <summary>
	/// A pitcher row needs 12 cells: 1 + 3 + 5 + 3.
	/// </summary>
	public void DeserializePitcher(params string[] args)
	{
		int argIndex = 1;
		TrySetValue(args[argIndex++], out name);
		TrySetValue(args[argIndex++], out bats);
		TrySetValue(args[argIndex++], out findex);
		for(int i = 9; i < 14; ++i)
			TrySetValue(args[argIndex++], out skinAnimationName[i - 9]);
		TrySetValue(args[argIndex++], out runnerOnPitchingFrame);
		TrySetValue(args[argIndex++], out pitcherFrame);
		TrySetValue(args[argIndex++], out league);
	}

	/// <summary>
	/// The sindex read here picks the layout for the rest of the binary record, just as on the text
	/// path.
	/// </summary>
	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref sindex);
		if(UnitySingleton<TableManager>.Instance.IsBatterCardBySindex(sindex))
			DeserializeBatter(helper);
		else
			DeserializePitcher(helper);
	}

	public void DeserializeBatter(TableElementSerializer helper)
	{
		helper.Bind(ref name);
		helper.Bind(ref bats);
		helper.Bind(ref findex);
		for(int i = 0; i < 8; ++i)
			helper.Bind(ref skinAnimationName[i]);
		helper.Bind(ref league);
		for (int i = 0; i < moveXInBatterBox.Length; ++i)
			helper.Bind(ref moveXInBatterBox[i], false);

		// Runtime flags are set only on the binary read path; the text path leaves them as they
		// were. switching is derived here and is true only when bats is 3.
		aniLoaded = false;
		isPitcher = false;

		if (3 == bats)
			switching = true;
		else
			switching = false;
	}

	public void DeserializePitcher(TableElementSerializer helper)
	{
		helper.Bind(ref name);
		helper.Bind(ref bats);
		helper.Bind(ref findex);
		for(int i = 9; i < 14; ++i)
			helper.Bind(ref skinAnimationName[i - 9]);
		helper.Bind(ref runnerOnPitchingFrame);
		helper.Bind(ref pitcherFrame);
		helper.Bind(ref league);

		aniLoaded = false;
		isPitcher = true;
	}
}

/// <summary>
/// Batter-only row with a fixed layout that uses all nine animation names. A text row therefore has
/// 20 cells (1 + 3 + 9 + 1 + 6), and TableManager is never consulted.
/// </summary>
public class SpecialFormInfoBatter : SpecialFormInfoBase
{
	public SpecialFormInfoBatter()
	{
		Clear();
	}

	public SpecialFormInfoBatter(SpecialFormInfoBatter rvalue)
		: base(rvalue)
	{
	}

	/// <summary>
	/// Hides the base Clear. Construction runs the base Clear through the base constructor, then
	/// this one, which leaves isPitcher false.
	/// </summary>
	public void Clear()
	{
		base.Clear();
		isPitcher = false;
	}

	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref sindex);
		helper.Bind(ref name);
		helper.Bind(ref bats);
		helper.Bind(ref findex);
		for (int i = 0; i < 9; ++i)
			helper.Bind(ref skinAnimationName[i]);
		helper.Bind(ref league);
		for (int i = 0; i < moveXInBatterBox.Length; ++i)
			helper.Bind(ref moveXInBatterBox[i], false);
	}

	public override void Deserialize(params string[] args)
	{
		int argIndex = 0;
		TrySetValue(args[argIndex++], out sindex);
		TrySetValue(args[argIndex++], out name);
		TrySetValue(args[argIndex++], out bats);
		TrySetValue(args[argIndex++], out findex);
		for (int i = 0; i < 9; ++i)
			TrySetValue(args[argIndex++], out skinAnimationName[i]);
		TrySetValue(args[argIndex++], out league);
		for (int i = 0; i < moveXInBatterBox.Length; ++i)
			TrySetValue(args[argIndex++], out moveXInBatterBox[i]);
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref sindex);
		helper.Bind(ref name);
		helper.Bind(ref bats);
		helper.Bind(ref findex);
		for (int i = 0; i < 9; ++i)
			helper.Bind(ref skinAnimationName[i]);
		helper.Bind(ref league);
		for (int i = 0; i < moveXInBatterBox.Length; ++i)
			helper.Bind(ref moveXInBatterBox[i], false);

		// MakeRuntimeData
		aniLoaded = false;
		isPitcher = false;

		if (3 == bats)
			switching = true;
		else
			switching = false;
	}
}

/// <summary>
/// Pitcher-only row. The inclusive bound 9..14 reads six animation names into slots 0-5, so a text
/// row has 13 cells (1 + 3 + 6 + 3).
/// </summary>
public class SpecialFormInfoPitcher : SpecialFormInfoBase
{
	public SpecialFormInfoPitcher()
	{
		Clear();
	}

	public SpecialFormInfoPitcher(SpecialFormInfoPitcher rvalue)
		: base(rvalue)
	{
	}

	/// <summary>
	/// Same as the base Clear, but marks the row as a pitcher.
	/// </summary>
	public void Clear()
	{
		base.Clear();
		isPitcher = true;
	}
	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref sindex);
		helper.Bind(ref name);
		helper.Bind(ref bats);
		helper.Bind(ref findex);
		for (int i = 9; i <= 14; ++i)
			helper.Bind(ref skinAnimationName[i - 9]);
		helper.Bind(ref runnerOnPitchingFrame);
		helper.Bind(ref pitcherFrame);
		helper.Bind(ref league);
	}

	public override void Deserialize(params string[] args)
	{
		int argIndex = 0;
		TrySetValue(args[argIndex++], out sindex);
		TrySetValue(args[argIndex++], out name);
		TrySetValue(args[argIndex++], out bats);
		TrySetValue(args[argIndex++], out findex);
		for (int i = 9; i <= 14; ++i)
			TrySetValue(args[argIndex++], out skinAnimationName[i - 9]);
		TrySetValue(args[argIndex++], out runnerOnPitchingFrame);
		TrySetValue(args[argIndex++], out pitcherFrame);
		TrySetValue(args[argIndex++], out league);
	}

	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref sindex);
		helper.Bind(ref name);
		helper.Bind(ref bats);
		helper.Bind(ref findex);
		for (int i = 9; i <= 14; ++i)
			helper.Bind(ref skinAnimationName[i - 9]);
		helper.Bind(ref runnerOnPitchingFrame);
		helper.Bind(ref pitcherFrame);
		helper.Bind(ref league);

		aniLoaded = false;
		isPitcher = true;
	}
}

/// <summary>
/// A row whose enum fields key and movement are kept as plain ints in both formats. The casts
/// accept any int, even one with no matching enum member.
/// </summary>
public class StuffInfo : TableElement
{
	public int	index;
	public string stuffName = string.Empty;
	public MaGuPacketLib.Enum.eStuffKey key;
	public int funcType;
	public float S_MAX_Allstar;
	public float S_MAX_Pro;
	public float S_MAX_Ama;
	public float S_MAX;
	public float S_MIN;
	public float H_MAX;
	public float H_MIN;
	public float V_MAX;
	public float V_MIN;
	public float D_MAX;
	public float D_MIN;
	public float bigSwing;
	public float smallSwing;
	public float rotX;
	public float rotY;
	public float rotZ;
	public float rotCountMax;
	public float rotCountMin;
	public float startRotX;
	public float startRotY;
	public float startRotZ;
	public float startRotAngle;
	public MaGuPacketLib.Enum.eStuffCategory movement;
	public string playerName = string.Empty;
	public bool isActive;
	public float ignoreSwingDegree;

	public StuffInfo()
	{
		Clear();
	}

	public StuffInfo(StuffInfo rvalue)
	{
		index		= rvalue.index;
		funcType	= rvalue.funcType;

		S_MAX_Allstar = rvalue.S_MAX_Allstar;
		S_MAX_Pro = rvalue.S_MAX_Pro;
		S_MAX_Ama = rvalue.S_MAX_Ama;
		S_MAX		= rvalue.S_MAX;
		S_MIN		= rvalue.S_MIN;
		H_MAX		= rvalue.H_MAX;
		H_MIN		= rvalue.H_MIN;
		V_MAX		= rvalue.V_MAX;
		V_MIN		= rvalue.V_MIN;
		D_MAX		= rvalue.D_MAX;
		D_MIN		= rvalue.D_MIN;
		bigSwing	= rvalue.bigSwing;
		smallSwing	= rvalue.smallSwing;

		key			= rvalue.key;
		rotX		= rvalue.rotX;
		rotY		= rvalue.rotY;
		rotZ		= rvalue.rotZ;
		startRotX = rvalue.startRotX;
		startRotY = rvalue.startRotY;
		startRotZ = rvalue.startRotZ;
		startRotAngle = rvalue.startRotAngle;
		rotCountMax = rvalue.rotCountMax;
		rotCountMin = rvalue.rotCountMin;
		movement	= rvalue.movement;
		stuffName	= rvalue.stuffName;
		playerName = rvalue.playerName;
		isActive	= rvalue.isActive;
		ignoreSwingDegree = rvalue.ignoreSwingDegree;
	}

	public void Clear()
	{
		index	= 0;
		funcType = 0;
		S_MAX_Allstar = 0.0f;
		S_MAX_Pro = 0.0f;
		S_MAX_Ama = 0.0f;
		S_MAX		= 0.0f;
		S_MIN		= 0.0f;
		H_MAX		= 0.0f;
		H_MIN		= 0.0f;
		V_MAX		= 0.0f;
		V_MIN		= 0.0f;
		D_MAX		= 0.0f;
		D_MIN		= 0.0f;
		bigSwing	= 0.0f;
		smallSwing	= 0.0f;

		key			= MaGuPacketLib.Enum.eStuffKey.StuffKey_NONE;
		rotX		= 0.0f;
		rotY		= 0.0f;
		rotZ = 0.0f;
		startRotX = 0.0f;
		startRotY = 0.0f;
		startRotZ = 0.0f;
		startRotAngle = 0.0f;
		rotCountMax = 0.0f;
		rotCountMin = 0.0f;
		movement	= MaGuPacketLib.Enum.eStuffCategory.STUFF_CAT_NONE;
		stuffName	= string.Empty;
		playerName  = string.Empty;
		isActive	= false;
		ignoreSwingDegree = 0f;
	}

	/// <summary>
	/// Maps eight of the keys to their enchant type. Every other key, including StuffKey_NONE,
	/// gives enchantType_None.
	/// </summary>
	public eEnchantType GetEnchatType()
	{
		switch (key)
		{
			case MaGuPacketLib.Enum.eStuffKey.StuffKey_S: return eEnchantType.enchantType_S;
			case MaGuPacketLib.Enum.eStuffKey.StuffKey_A: return eEnchantType.enchantType_A;
			case MaGuPacketLib.Enum.eStuffKey.StuffKey_D: return eEnchantType.enchantType_D;
			case MaGuPacketLib.Enum.eStuffKey.StuffKey_C: return eEnchantType.enchantType_C;
			case MaGuPacketLib.Enum.eStuffKey.StuffKey_X: return eEnchantType.enchantType_X;
			case MaGuPacketLib.Enum.eStuffKey.StuffKey_W: return eEnchantType.enchantType_W;
			case MaGuPacketLib.Enum.eStuffKey.StuffKey_Z: return eEnchantType.enchantType_Z;
			case MaGuPacketLib.Enum.eStuffKey.StuffKey_F: return eEnchantType.enchantType_F;
			default: return eEnchantType.enchantType_None;
		}
	}

	/// <summary>
	/// Order: index, stuffName, key, funcType, the 22 floats from S_MAX_Allstar to startRotAngle,
	/// movement, playerName, isActive, ignoreSwingDegree. Deserialize(helper) must bind the same
	/// sequence.
	/// </summary>
	public override void Serialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref stuffName);
		// The enum is written through a temporary int, so its numeric value is what gets stored.
		int rawInt = (int)key;
		helper.Bind(ref rawInt);
		helper.Bind(ref funcType);
		helper.Bind(ref S_MAX_Allstar, false);
		helper.Bind(ref S_MAX_Pro, false);
		helper.Bind(ref S_MAX_Ama, false);
		helper.Bind(ref S_MAX, false);
		helper.Bind(ref S_MIN, false);
		helper.Bind(ref H_MAX, false);
		helper.Bind(ref H_MIN, false);
		helper.Bind(ref V_MAX, false);
		helper.Bind(ref V_MIN, false);
		helper.Bind(ref D_MAX, false);
		helper.Bind(ref D_MIN, false);
		helper.Bind(ref bigSwing, false);
		helper.Bind(ref smallSwing, false);
		helper.Bind(ref rotX, false);
		helper.Bind(ref rotY, false);
		helper.Bind(ref rotZ, false);
		helper.Bind(ref rotCountMax, false);
		helper.Bind(ref rotCountMin, false);
		helper.Bind(ref startRotX, false);
		helper.Bind(ref startRotY, false);
		helper.Bind(ref startRotZ, false);
		helper.Bind(ref startRotAngle, false);
		rawInt = (int)movement;
		helper.Bind(ref rawInt);
		helper.Bind(ref playerName);
		helper.Bind(ref isActive);
		helper.Bind(ref ignoreSwingDegree, false);
	}

	/// <summary>
	/// Reads 29 cells: 4 leading values, the 22 floats, movement, playerName and the active flag.
	/// ignoreSwingDegree has no column here and keeps its current value, which is 0 for a new row.
	/// </summary>
	public override void Deserialize(params string[] args)
	{
		int argIndex = 0;
		TrySetValue(args[argIndex++], out index);
		TrySetValue(args[argIndex++], out stuffName);
		int temp = 0;
		// A non-numeric key cell becomes 0, because the int overload's failure result is ignored.
		TrySetValue(args[argIndex++], out temp);
		key = (MaGuPacketLib.Enum.eStuffKey)temp;
		TrySetValue(args[argIndex++], out funcType);
		TrySetValue(args[argIndex++], out S_MAX_Allstar);
		TrySetValue(args[argIndex++], out S_MAX_Pro);
		TrySetValue(args[argIndex++], out S_MAX_Ama);
		TrySetValue(args[argIndex++], out S_MAX);
		TrySetValue(args[argIndex++], out S_MIN);
		TrySetValue(args[argIndex++], out H_MAX);
		TrySetValue(args[argIndex++], out H_MIN);
		TrySetValue(args[argIndex++], out V_MAX);
		TrySetValue(args[argIndex++], out V_MIN);
		TrySetValue(args[argIndex++], out D_MAX);
		TrySetValue(args[argIndex++], out D_MIN);
		TrySetValue(args[argIndex++], out bigSwing);
		TrySetValue(args[argIndex++], out smallSwing);
		TrySetValue(args[argIndex++], out rotX);
		TrySetValue(args[argIndex++], out rotY);
		TrySetValue(args[argIndex++], out rotZ);
		TrySetValue(args[argIndex++], out rotCountMax);
		TrySetValue(args[argIndex++], out rotCountMin);
		TrySetValue(args[argIndex++], out startRotX);
		TrySetValue(args[argIndex++], out startRotY);
		TrySetValue(args[argIndex++], out startRotZ);
		TrySetValue(args[argIndex++], out startRotAngle);
		TrySetValue(args[argIndex++], out temp);
		movement = (MaGuPacketLib.Enum.eStuffCategory)temp;
		TrySetValue(args[argIndex++], out playerName);
		// The active flag is read as an int, so only 1 gives true. "0", an empty cell or text such
		// as "true" all give false.
		TrySetValue(args[argIndex++], out temp);
		if (temp == 1)
			isActive = true;
		else
			isActive = false;
	}

	/// <summary>
	/// Mirrors Serialize field for field. Reading the enums through temp keeps unknown numbers as
	/// they are.
	/// </summary>
	public override void Deserialize(TableElementSerializer helper)
	{
		helper.Bind(ref index);
		helper.Bind(ref stuffName);
		int temp = 0;
		helper.Bind(ref temp);
		key = (MaGuPacketLib.Enum.eStuffKey)temp;
		helper.Bind(ref funcType);
		helper.Bind(ref S_MAX_Allstar, false);
		helper.Bind(ref S_MAX_Pro, false);
		helper.Bind(ref S_MAX_Ama, false);
		helper.Bind(ref S_MAX, false);
		helper.Bind(ref S_MIN, false);
		helper.Bind(ref H_MAX, false);
		helper.Bind(ref H_MIN, false);
		helper.Bind(ref V_MAX, false);
		helper.Bind(ref V_MIN, false);
		helper.Bind(ref D_MAX, false);
		helper.Bind(ref D_MIN, false);
		helper.Bind(ref bigSwing, false);
		helper.Bind(ref smallSwing, false);
		helper.Bind(ref rotX, false);
		helper.Bind(ref rotY, false);
		helper.Bind(ref rotZ, false);
		helper.Bind(ref rotCountMax, false);
		helper.Bind(ref rotCountMin, false);
		helper.Bind(ref startRotX, false);
		helper.Bind(ref startRotY, false);
		helper.Bind(ref startRotZ, false);
		helper.Bind(ref startRotAngle, false);
		temp = 0;
		helper.Bind(ref temp);
		movement = (MaGuPacketLib.Enum.eStuffCategory)temp;
		helper.Bind(ref playerName);
		helper.Bind(ref isActive);
		helper.Bind(ref ignoreSwingDegree, false);
	}
}
