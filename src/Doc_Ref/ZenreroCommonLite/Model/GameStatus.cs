/*
 * Plain data holders for status records: stuff entries, pitcher values with six stuff slots, staff
 * leadership, cheerleader bonuses, staff history and card basic info. Each class follows one
 * pattern: the default constructor calls Clear to reset values to zero or empty, a copy
 * constructor builds a fresh object from another instance, and Clear resets it in place.
 * PitcherStatus scans its slots in order and answers lookups from the first match, resolving keys
 * through TableManager's StuffInfo. When nothing matches, it returns zero or false.
 */
using System;
using System.Collections.Generic;
using MaGuPacketLib.Enum;
using UnityEngine;
/// <summary>
/// An index and status pair. PitcherStatus holds six of these and matches them by index, or by the
/// key of the table entry for that index.
/// </summary>
public class StuffStatus
{
    public int index;
    public int status;

    public StuffStatus()
    {
        Clear();
    }

    /// <summary>
    /// Copies both values, so rvalue must not be null.
    /// </summary>
    public StuffStatus(StuffStatus rvalue)
    {
        index = rvalue.index;
        status = rvalue.status;
    }

    public void Clear()
    {
        index = 0;
        status = 0;
    }
}

public class PitcherStatus
{
    public int stamina;
    public int cont;
    public float mean;
    /// <summary>
    /// Both constructors leave this array at exactly six entries, and every lookup below returns
    /// the first slot that qualifies.
    /// </summary>
    public StuffStatus[] stuff;

    public PitcherStatus()
    {
        stuff = new StuffStatus[6];
        for (int i = 0; i < this.stuff.Length; i++)
        {
            stuff[i] = new StuffStatus();
        }

        // Clear runs after the loop because it calls Clear on each existing entry, so reordering
        // these steps would hit null slots.
        Clear();
    }

    public PitcherStatus(PitcherStatus rvalue)
    {
        stamina = rvalue.stamina;
        cont = rvalue.cont;
        mean = rvalue.mean;
        stuff = rvalue.stuff;
        // A fresh array of new entries means the copy shares no StuffStatus objects with rvalue,
        // and rvalue.stuff needs at least six entries.
        stuff = new StuffStatus[6];
        for (int i = 0; i < stuff.Length; i++)
        {
            stuff[i] = new StuffStatus(rvalue.stuff[i]);
        }
    }

    /// <summary>
    /// Resets the six entries in place rather than replacing them, so any outside references to the
    /// entries see the zeroed values.
    /// </summary>
    public void Clear()
    {
        stamina = 0;
        cont = 0;
        mean = 0f;
        for (int i = 0; i < stuff.Length; i++)
        {
            stuff[i].Clear();
        }
    }

    /// <summary>
    /// Returns the status of the first slot whose index equals stuffIndex, or zero when none does.
    /// For example, with slot indices {12, 0, 0, ...}, asking for 12 gives slot 0's status. Asking
    /// for 0 gives the status of slot 1, a cleared slot.
    /// </summary>
    public int GetStuffStat(int stuffIndex)
    {
        for (int i = 0; i < stuff.Length; i++)
        {
            if (stuffIndex != stuff[i].index)
            {
                continue;
            }
            return stuff[i].status;
        }
        return 0;
    }

    /// <summary>
    /// The Invalid and MAX sentinels return zero at once. Any other key is compared against each
    /// slot's table entry, and slots with no entry in TableManager are skipped.
    /// </summary>
    public int GetStuffStatByKey(eStuffKey key)
    {
        if (key == eStuffKey.StuffKey_Invalid || key == eStuffKey.StuffKey_MAX)
        {
            return 0;
        }
        for (int i = 0; i < this.stuff.Length; i++)
        {
            StuffInfo stuffInfo = UnitySingleton<TableManager>.Instance.GetStuffInfo(stuff[i].index);
            if (stuffInfo == null)
            {
                continue;
            }
            if (stuffInfo.key != key)
            {
                continue;
            }
            return stuff[i].status;
        }
        return 0;
    }

    /// <summary>
    /// A slot counts as special when its index is 30 or more, and there is no upper bound here.
    /// Slot indices {5, 45, 210} give slot 1's status, and {5, 12} give zero.
    /// </summary>
    public int GetSpecialStuffStat()
    {
        for (int i = 0; i < stuff.Length; i++)
        {
            if (stuff[i].index < 30)
            {
                continue;
            }
            return stuff[i].status;
        }
        return 0;
    }

    /// <summary>
    /// Unlike GetSpecialStuffStat, only indices from 30 to 199 are considered before the table key
    /// is checked. An index of 30 is checked, while 29 and 200 are skipped.
    /// </summary>
    public bool HasSpecialStuffByKey(eStuffKey key)
    {
        if (key == eStuffKey.StuffKey_Invalid || key == eStuffKey.StuffKey_MAX)
        {
            return false;
        }
        for (int i = 0; i < this.stuff.Length; i++)
        {
            if (this.stuff[i].index < 30 || this.stuff[i].index >= 200)
            {
                continue;
            }
            StuffInfo stuffInfo = UnitySingleton<TableManager>.Instance.GetStuffInfo(stuff[i].index);
            if (stuffInfo == null)
            {
                continue;
            }
            if (stuffInfo.key != key)
            {
                continue;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks every slot regardless of index range and returns true on the first table entry whose
    /// key matches. Slots without a table entry are ignored.
    /// </summary>
    public bool HasStuffByKey(eStuffKey key)
    {
        if (key == eStuffKey.StuffKey_MAX)
        {
            return false;
        }
        if (key == eStuffKey.StuffKey_Invalid)
        {
            return false;
        }
        for (int i = 0; i < stuff.Length; i++)
        {
            StuffInfo stuffInfo = UnitySingleton<TableManager>.Instance.GetStuffInfo(stuff[i].index);
            if (stuffInfo == null)
            {
                continue;
            }
            if (stuffInfo.key == key)
            {
                return true;
            }
        }
        return false;
    }
}

public class StaffStatus
{
    /// <summary>
    /// Four leadership values. The copy constructor copies them into this instance's own array, so
    /// copies never share it.
    /// </summary>
    public int[] leadership = new int[4];
    /// <summary>
    /// Private and only written by the copy constructor and Clear in the code here.
    /// </summary>
    private float mean;

    public StaffStatus()
    {
        Clear();
    }

    public StaffStatus(StaffStatus rvalue)
    {
        mean = rvalue.mean;
        rvalue.leadership.CopyTo(leadership, 0);
    }

    public void Clear()
    {
        mean = 0f;
        for (int i = 0; i < leadership.Length; i++)
        {
            leadership[i] = 0;
        }
    }
}

public class CheerleaderStatus
{
    public BatterStatus batterBonus;
    public PitcherStatus pitcherBonus;
    public int speed;

    public CheerleaderStatus()
    {
        batterBonus = new BatterStatus();
        pitcherBonus = new PitcherStatus();
        Clear();
    }

    /// <summary>
    /// The bonus objects are rebuilt through their own copy constructors, so changing a copy's
    /// bonuses leaves rvalue's untouched.
    /// </summary>
    public CheerleaderStatus(CheerleaderStatus rvalue)
    {
        batterBonus = new BatterStatus(rvalue.batterBonus);
        pitcherBonus = new PitcherStatus(rvalue.pitcherBonus);
        speed = rvalue.speed;
    }

    public void Clear()
    {
        batterBonus.Clear();
        pitcherBonus.Clear();
        speed = 0;
    }
}

public class StaffHistory
{
    public int totalGames;
    public int win;
    public int lose;
    public int draw;
    public float winPoint;
    public int ranking;
    public string postseason = string.Empty;

    public StaffHistory()
    {
        this.Clear();
    }

    public StaffHistory(StaffHistory rvalue)
    {
        totalGames = rvalue.totalGames;
        win = rvalue.win;
        lose = rvalue.lose;
        draw = rvalue.draw;
        winPoint = rvalue.winPoint;
        ranking = rvalue.ranking;
        postseason = rvalue.postseason;
    }

    public void Clear()
    {
        totalGames = 0;
        win = 0;
        lose = 0;
        draw = 0;
        winPoint = 0f;
        ranking = 0;
        postseason = string.Empty;
    }
}

/// <summary>
/// Card description fields. The copy constructor assigns each field individually and copies
/// potential element by element.
/// </summary>
public class CardBasicInfo
{
    public int index;
    public int sindex;
    public string name = string.Empty;
    public string eName = string.Empty;
    public string imageName = string.Empty;
    public int position;
    public int position2;
    public int lv;
    public int weather;
    public int feature;
    public int mainBats;
    public int subBats;
    public int teamIndex;
    public int teamLine;
    public int year;
    public int enchantType;
    public string uniform = string.Empty;
    public int dontShow;
    public int leagueCode;
    public int haveDetailInfoFrame;
    /// <summary>
    /// Three potential values, read by HasPotential and reset one by one in Clear.
    /// </summary>
    public int[] potential = new int[3];
    public int allstar;
    public int isRecruit;
    public int nationality;
    public int leagueCode2;
    public string logo = string.Empty;
    public int weather2;
    public int potential2;
    public int pose;
    public int race;
    public int eyeType;
    public int eyeColor;
    public int beardType;
    public int beardColor;
    public int glass;
    public int hair;
    public int cap;

    public CardBasicInfo()
    {
        Clear();
    }

    public CardBasicInfo(CardBasicInfo rvalue)
    {
        index = rvalue.index;
        sindex = rvalue.sindex;
        name = rvalue.name;
        eName = rvalue.eName;
        imageName = rvalue.imageName;
        position = rvalue.position;
        position2 = rvalue.position2;
        lv = rvalue.lv;
        weather = rvalue.weather;
        feature = rvalue.feature;
        mainBats = rvalue.mainBats;
        subBats = rvalue.subBats;
        teamIndex = rvalue.teamIndex;
        year = rvalue.year;
        enchantType = rvalue.enchantType;
        uniform = rvalue.uniform;
        dontShow = rvalue.dontShow;
        leagueCode = rvalue.leagueCode;
        haveDetailInfoFrame = rvalue.haveDetailInfoFrame;
        // CopyTo writes into the array created by this instance's initializer instead of sharing
        // rvalue's array.
        rvalue.potential.CopyTo(potential, 0);
        allstar = rvalue.allstar;
        isRecruit = rvalue.isRecruit;
        nationality = rvalue.nationality;
        teamLine = rvalue.teamLine;
        leagueCode2 = rvalue.leagueCode2;
        logo = rvalue.logo;
        weather2 = rvalue.weather2;
        potential2 = rvalue.potential2;
        pose = rvalue.pose;
        race = rvalue.race;
        eyeType = rvalue.eyeType;
        eyeColor = rvalue.eyeColor;
        beardType = rvalue.beardType;
        beardColor = rvalue.beardColor;
        glass = rvalue.glass;
        hair = rvalue.hair;
        cap = rvalue.cap;
    }

    public void Clear()
    {
        index = 0;
        sindex = 0;
        name = string.Empty;
        eName = string.Empty;
        imageName = string.Empty;
        position = 0;
        position2 = 0;
        lv = 0;
        weather = 0;
        feature = 0;
        mainBats = 0;
        subBats = 0;
        teamIndex = 0;
        teamLine = 0;
        year = 0;
        enchantType = 0;
        uniform = string.Empty;
        dontShow = 0;
        leagueCode = 0;
        haveDetailInfoFrame = 0;
        // Exactly three slots are written here, which matches the length set in the field
        // initializer.
        potential[0] = 0;
        potential[1] = 0;
        potential[2] = 0;
        allstar = 0;
        isRecruit = 0;
        nationality = 0;
        leagueCode2 = 0;
        logo = string.Empty;
        weather2 = 0;
        potential2 = 0;
        pose = 0;
        race = 0;
        eyeType = 0;
        eyeColor = 0;
        beardType = 0;
        beardColor = 0;
        glass = 0;
        hair = 0;
        cap = 0;
    }

    /// <summary>
    /// A card at lv 5 always has potential. Otherwise every potential entry must be nonzero. For
    /// example, at lv 3, {4, 0, 2} returns false at index 1, while {4, 1, 2} returns true.
    /// </summary>
    public bool HasPotential()
    {
        if (lv == 5)
        {
            return true;
        }
        for (int i = 0; i < potential.Length; i++)
        {
            if (potential[i] == 0)
            {
                return false;
            }
        }
        return true;
    }
}
