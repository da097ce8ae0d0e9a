/*
 * Defines value types, plus one class, that hold user, score, ability and gift fields.
 * ITEM_ABILITY and CHEER_ABILITY combine field by field with +, passing each int sum through
 * Convert.ToInt16, which throws OverflowException rather than wrapping when a sum leaves
 * −32768..32767. The structs that reset do so either by assigning a new default instance to this
 * or by zeroing each field. GIFT's constructor sets all seven card lists to null, so the lists
 * getGiftCount reads must be assigned before it is called. Because these are structs, they are
 * copied on assignment, and resetting a copy leaves the original unchanged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using MaGuPacketLib.Enum;
using MaGuPacketLib.Content;

namespace MaGuPacketLib.PktStruct {
  public class BasicTeam {
	public int team;
	public int index;
	public int line;
	public int position;
  }
  public struct BASIC_USERINFO
  {
      public uint gameMoney;
      public uint cashMoney;
      public bool tutorialDone;
      public uint blockedUntilTick;
      public bool blockedReason;//0:EscapePenalty, 1:Block
	  public byte recreateCnt;
	  
	  /// <summary>
	  /// Sets all six fields to zero or false, which is the same state as default(BASIC_USERINFO).
	  /// </summary>
	  public void setDefault()
      {
          gameMoney = 0;
          cashMoney = 0;
          tutorialDone = false;
          blockedReason = false;
          blockedUntilTick = 0;
		  recreateCnt = 0;
      }
  }


  public struct GAME_SCORE_INFO
  {
      public uint nDate;
      public byte nIsHome;
      public string sOppTeamName;
      public byte nChannelType;
      public byte nIsGiveUp;
      public uint nLadderPoint;

      public byte nHomeScore;
      public byte nAwayScore;

      public uint nWinPitcher;
      public System.Int64 nWinUID;
      
      public uint nSavePitcher;
      public System.Int64 nSaveUID;

      public uint nLosePitcher;
      public System.Int64 nLoseUID;

      public byte nBatter_HR;
      public byte nBatter_Hit;
      public byte nBatter_BB;
      public byte nBatter_SO;
      public byte nBatter_ERR;
      public byte nBatter_RUN;
      public byte nBatter_SB;
      public byte nBatter_HD;
      public byte nBatter_SV;
      public byte nBatter_TPA;

      public byte nPitcher_HR;
      public byte nPitcher_Hit;
      public byte nPitcher_BB;
      public byte nPitcher_SO;
      public byte nPitcher_ERR;
      public byte nPitcher_HLD;
      public byte nPitcher_SV;
      
      /// <summary>
      /// Assigning a fresh instance to this zeroes every number and sets sOppTeamName to null.
      /// </summary>
      private void clear()
      {
          this = new GAME_SCORE_INFO();
      }

      /// <summary>
      /// Each of these setters writes a pitcher index together with its Int64 uid in one call, so
      /// the two fields of a pair change together.
      /// </summary>
      public void setWinPitcher(uint index, System.Int64 uid)
      {
          nWinPitcher = index;
          nWinUID = uid;
      }

      public void setLosePitcher(uint index, System.Int64 uid)
      {
          nLosePitcher = index;
          nLoseUID = uid;
      }

      public void setSavePitcher(uint index, System.Int64 uid)
      {
          nSavePitcher = index;
          nSaveUID = uid;
      }
  }

  public struct ITEM_ABILITY
  {
    public short power;
    public short contact;
    public short speed;
    public short toss;
    public short stamina;
    public short control;
    public short defense;
    public short fastball;
    public short curvball;

    /// <summary>
    /// The arguments map one-to-one onto the fields in declaration order, and every field is
    /// assigned, as a struct constructor requires.
    /// </summary>
    public ITEM_ABILITY(short pow, short ctct, short sp, short tos, short stam, short ctrl, short def, short fball, short cball) {
      power = pow;
      contact = ctct;
      speed = sp;
      toss = tos;
      stamina = stam;
      control = ctrl;
      defense = def;
      fastball = fball;
      curvball = cball;
    }

    public void clear() {
      this = new ITEM_ABILITY();
    }
    /// <summary>
    /// Each pair of shorts is added as an int and then narrowed back; for example, power 30000 +
    /// 5000 = 35000 exceeds 32767, so Convert.ToInt16 throws OverflowException instead of returning
    /// a wrapped value.
    /// </summary>
    public static ITEM_ABILITY operator +(ITEM_ABILITY l, ITEM_ABILITY r) {
      ITEM_ABILITY rst;
      rst.power = Convert.ToInt16(l.power + r.power);
      rst.contact = Convert.ToInt16(l.contact + r.contact);
      rst.speed = Convert.ToInt16(l.speed + r.speed);
      rst.toss = Convert.ToInt16(l.toss + r.toss);
      rst.stamina = Convert.ToInt16(l.stamina + r.stamina);
      rst.control = Convert.ToInt16(l.control + r.control);
      rst.defense = Convert.ToInt16(l.defense + r.defense);
      rst.fastball = Convert.ToInt16(l.fastball + r.fastball);
      rst.curvball = Convert.ToInt16(l.curvball + r.curvball);
      return rst;
    }
  }


  public struct CHEER_ABILITY
  {
    public byte position;
    public short power;
    public short contact;
    public short speed;
    public short toss;
    public short defense;
    public short stamina;
    public short control;

    public void clear()
    {
        this = new CHEER_ABILITY();
    }
    /// <summary>
    /// position is copied from the left operand only, so a + b keeps a.position and ignores
    /// b.position; the seven short stats add with the same overflow check as ITEM_ABILITY.
    /// </summary>
    public static CHEER_ABILITY operator +(CHEER_ABILITY l, CHEER_ABILITY r)
    {
        CHEER_ABILITY rst;
        rst.position = l.position;
        rst.power = Convert.ToInt16(l.power + r.power);
        rst.contact = Convert.ToInt16(l.contact + r.contact);
        rst.speed = Convert.ToInt16(l.speed + r.speed);
        rst.toss = Convert.ToInt16(l.toss + r.toss);
        rst.defense = Convert.ToInt16(l.defense + r.defense);

        rst.stamina = Convert.ToInt16(l.stamina + r.stamina);
        rst.control = Convert.ToInt16(l.control + r.control);
        return rst;
    }
  }

  public struct GIFT
  {
      public uint SeqID;
      public eGiftType Type;
      public string FromMasterName;
      public string FromTeamName;

      public uint GameMoney;
      public uint GemMoney;
      public List<BATTER_CARD> batterCards;
      public List<PITCHER_CARD> pitcherCards;
      public List<COACH_CARD> coachCards;
      public List<CHEER_CARD> cheerCards;
      public List<CASH_CARD> cashCards;
      public List<PACK_CARD> packCards;
      public List<ITEM_CARD> itemCards;

      /// <summary>
      /// SeqID and both money fields start at 0, and every card list starts at null.
      /// </summary>
      public GIFT(eGiftType giftype, string mastername, string teamname){
          this.SeqID = 0;
          this.Type = giftype;
          this.FromMasterName = mastername;
          this.FromTeamName = teamname;

          this.GameMoney = 0;
          this.GemMoney = 0;

          this.batterCards = null;
          this.pitcherCards = null;
          this.coachCards = null;
          this.cashCards = null;

          this.cheerCards = null;
          this.packCards = null;
          this.itemCards = null;
      }

      /// <summary>
      /// Counts only cashCards, packCards and itemCards; batter, pitcher, coach and cheer cards are
      /// left out. For example, 2 cash, 1 pack and 0 item cards give 3. If any of those three lists
      /// is null, this throws NullReferenceException.
      /// </summary>
      public int getGiftCount()
      {
          return cashCards.Count + packCards.Count + itemCards.Count;
      }
  }
}
