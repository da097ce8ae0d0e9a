/*
 * Loads and saves card table rows, choosing the field layout from the category that TableManager
 * extracts from the card's index. PlayerCardInfo reads the index first, then hands off to one of
 * three layouts: batter and pitcher cards, manager and coach cards, or cheer cards. Any other
 * category loads only the index and writes nothing. Each layout is read two ways: by a
 * string-column parser that steps over some columns, and by a TableElementSerializer reader that
 * binds fields in the same order as the matching Serialize method. Loading a player card through
 * the serializer also consults TableManager's stuff and pose lookups to reorder pitch slots and
 * fill appearance fields.
 */
using System;
using System.Collections.Generic;
using MaGuClientEnums;

/// <summary>
/// One card row split into parts by role, and the category in basic.index decides which parts a
/// load fills. Player cards fill batter and pitcher. Manager and coach cards fill staff and
/// staffHistory. Cheer cards fill cheer and staffHistory. Every layout fills basic.
/// </summary>
public class PlayerCardInfo : TableElement
{
    /// <summary>
    /// Shared identity and appearance fields. Its index drives every Is* check and the layout
    /// choice in Serialize and in both Deserialize overloads.
    /// </summary>
    public CardBasicInfo basic;
    public BatterStatus batter;
    public PitcherStatus pitcher;
    public StaffStatus staff;
    public StaffHistory staffHistory;
    public CheerleaderStatus cheer;

    /// <summary>
    /// Creates every part up front, because the Bind and TrySetValue calls write through ref and
    /// out into fields of these parts and would fail on a null part.
    /// </summary>
    public PlayerCardInfo()
    {
        basic = new CardBasicInfo();
        pitcher = new PitcherStatus();
        batter = new BatterStatus();
        staff = new StaffStatus();
        staffHistory = new StaffHistory();
        cheer = new CheerleaderStatus();
    }

    /// <summary>
    /// Builds each part with that part's own copy constructor from rvalue's matching part, so the
    /// new card holds new part objects. rvalue itself must not be null.
    /// </summary>
    public PlayerCardInfo(PlayerCardInfo rvalue)
    {
        basic = new CardBasicInfo(rvalue.basic);
        pitcher = new PitcherStatus(rvalue.pitcher);
        batter = new BatterStatus(rvalue.batter);
        staff = new StaffStatus(rvalue.staff);
        staffHistory = new StaffHistory(rvalue.staffHistory);
        cheer = new CheerleaderStatus(rvalue.cheer);
    }

    /// <summary>
    /// Resets each part through its Clear method but keeps the part objects. basic therefore stays
    /// non-null, and the Is* checks keep delegating to TableManager.
    /// </summary>
    public void clear()
    {
        basic.Clear();
        pitcher.Clear();
        batter.Clear();
        cheer.Clear();
        staffHistory.Clear();
        staff.Clear();
    }

    /// <summary>
    /// Each Is* check returns false when basic is null and otherwise passes basic.index to the
    /// matching TableManager static test. The constructors always assign basic, so the null branch
    /// is reached only if a caller has set basic to null.
    /// </summary>
    public bool IsProspectCard()
    {
        if (basic == null)
        {
            return false;
        }

        return TableManager.IsProspectCardIndex(basic.index);
    }

    public bool IsRareCard()
    {
        if (basic == null)
        {
            return false;
        }

        return TableManager.IsRareCard(basic.index);
    }

    public bool IsEliteCard()
    {
        if (basic == null)
        {
            return false;
        }

        return TableManager.IsEliteCard(basic.index);
    }

    public bool IsLegendCard()
    {
        if (basic == null)
        {
            return false;
        }

        return TableManager.IsLegendCard(basic.index);
    }

    public bool IsSpecialCard()
    {
        if (basic == null)
        {
            return false;
        }

        return TableManager.IsSpecialCard(basic.index);
    }

    public bool IsStaffCard()
    {
        if (basic == null)
        {
            return false;
        }

        return TableManager.IsStaffCard(basic.index);
    }

    public bool IsCheerCard()
    {
        if (basic == null)
        {
            return false;
        }

        return TableManager.IsCheerCard(basic.index);
    }
    public bool IsManagerCard()
    {
        if (basic == null)
        {
            return false;
        }

        return TableManager.IsManagerCard(basic.index);
    }                
    public bool IsBatterCard()
    {
        if (basic == null)
        {
            return false;
        }

        return TableManager.IsBatterCard(basic.index);
    }

    public bool IsPitcherCard()
    {
        if (basic == null)
        {
            return false;
        }

        return TableManager.IsPitcherCard(basic.index);
    }

    /// <summary>
    /// Writes the card in the layout picked from the category in basic.index. Coach and manager
    /// share one layout, as do batter and pitcher. A category that matches no case falls through
    /// the switch and writes nothing.
    /// </summary>
    public override void Serialize(TableElementSerializer helper)
    {
        eCardCategory category = (eCardCategory)TableManager.ExtractCategoryFromIndex(basic.index);
        switch (category)
        {
            case eCardCategory.Category_Batter:
            case eCardCategory.Category_Pitcher:
                SerializePlayerCard(helper);
                break;
            case eCardCategory.Category_Staff_Manager:
            case eCardCategory.Category_Staff_Coach:
                SerializeManagerCard(helper);
                break;
            case eCardCategory.Category_Staff_Cheer:
                SerializeCheerCard(helper);
                break;
        }
    }

    /// <summary>
    /// Binds basic.index first, so that Deserialize(TableElementSerializer) can read the index,
    /// pick this same layout, and continue in DeserializePlayerCard(helper) from sindex onward.
    /// Keep the two sequences in step field for field.
    /// </summary>
    public void SerializePlayerCard(TableElementSerializer helper)
    {
        helper.Bind(ref basic.index);
        helper.Bind(ref basic.sindex);
        helper.Bind(ref basic.name);
        helper.Bind(ref basic.eName);
        // imageName follows eName directly in the stream, whereas the text row has one skipped
        // column between them and another after imageName. Stream positions therefore do not line
        // up with text column numbers.
        helper.Bind(ref basic.imageName);
        helper.Bind(ref basic.position);
        helper.Bind(ref basic.lv);
        helper.Bind(ref basic.weather);
        helper.Bind(ref basic.feature);
        helper.Bind(ref basic.mainBats);
        helper.Bind(ref basic.subBats);

        helper.Bind(ref batter.power);
        helper.Bind(ref batter.contact);
        helper.Bind(ref batter.speed);
        helper.Bind(ref batter.thro);
        helper.Bind(ref batter.defense);
        helper.Bind(ref batter.mean, false);

        helper.Bind(ref pitcher.stamina);
        helper.Bind(ref pitcher.cont);
        // Two values per pitch slot, index then status, for every slot in pitcher.stuff. The
        // reader binds exactly pitcher.stuff.Length such pairs.
        for (int i = 0; i < pitcher.stuff.Length; i++)
        {
            helper.Bind(ref pitcher.stuff[i].index);
            helper.Bind(ref pitcher.stuff[i].status);
        }
        // After the pitch pairs, the stream continues directly with pitcher.mean. The text row has
        // an extra column at this point, which its parser steps over.
        helper.Bind(ref pitcher.mean, false);
        helper.Bind(ref basic.teamIndex);
        helper.Bind(ref basic.year);
        helper.Bind(ref basic.enchantType);
        helper.Bind(ref basic.uniform);
        helper.Bind(ref basic.dontShow);
        helper.Bind(ref basic.leagueCode);
        helper.Bind(ref basic.haveDetailInfoFrame);
        // One value per entry of basic.potential, in array order. The reader loops over the same
        // array length.
        for (int i = 0; i < basic.potential.Length; i++)
        {
            helper.Bind(ref basic.potential[i]);
        }

        helper.Bind(ref basic.allstar);
        helper.Bind(ref basic.isRecruit);
        helper.Bind(ref basic.position2);
        helper.Bind(ref basic.nationality);
        helper.Bind(ref basic.teamLine);
        helper.Bind(ref basic.leagueCode2);
        helper.Bind(ref basic.logo);
        helper.Bind(ref basic.weather2);
        helper.Bind(ref basic.potential2);
    }

    /// <summary>
    /// Manager and coach layout. Four leadership values and the staffHistory block take the place
    /// of batter and pitcher stats. Appearance fields from race to cap are stored directly in the
    /// stream, ending with pose. The order matches DeserializeManagerCard(TableElementSerializer).
    /// </summary>
    public void SerializeManagerCard(TableElementSerializer helper)
    {
        helper.Bind(ref basic.index);
        helper.Bind(ref basic.sindex);
        helper.Bind(ref basic.name);
        helper.Bind(ref basic.eName);
        helper.Bind(ref basic.teamIndex);
        helper.Bind(ref basic.lv);
        helper.Bind(ref basic.position);

        // Exactly four leadership entries, slots 0 to 3, so staff.leadership must have at least
        // four elements.
        helper.Bind(ref staff.leadership[0]);
        helper.Bind(ref staff.leadership[1]);
        helper.Bind(ref staff.leadership[2]);
        helper.Bind(ref staff.leadership[3]);

        helper.Bind(ref staffHistory.totalGames);
        helper.Bind(ref staffHistory.win);
        helper.Bind(ref staffHistory.lose);
        helper.Bind(ref staffHistory.draw);
        helper.Bind(ref staffHistory.winPoint, false);
        helper.Bind(ref staffHistory.ranking);
        helper.Bind(ref staffHistory.postseason);
        helper.Bind(ref basic.year);
        helper.Bind(ref basic.leagueCode);
        helper.Bind(ref basic.haveDetailInfoFrame);
        helper.Bind(ref basic.race);
        helper.Bind(ref basic.eyeType);
        helper.Bind(ref basic.eyeColor);
        helper.Bind(ref basic.beardType);
        helper.Bind(ref basic.beardColor);
        helper.Bind(ref basic.glass);
        helper.Bind(ref basic.hair);
        helper.Bind(ref basic.cap);
        helper.Bind(ref basic.uniform);
        helper.Bind(ref basic.dontShow);
        helper.Bind(ref basic.allstar);
        helper.Bind(ref basic.logo);
        helper.Bind(ref basic.pose);
    }

    /// <summary>
    /// Cheer layout. The identity fields and the history and appearance tail follow the manager
    /// layout, but batter and pitcher bonus stats sit where the leadership values would be.
    /// cheer.speed is inserted between allstar and logo.
    /// </summary>
    public void SerializeCheerCard(TableElementSerializer helper)
    {
        helper.Bind(ref basic.index);
        helper.Bind(ref basic.sindex);
        helper.Bind(ref basic.name);
        helper.Bind(ref basic.eName);
        helper.Bind(ref basic.teamIndex);
        helper.Bind(ref basic.lv);
        helper.Bind(ref basic.position);

        helper.Bind(ref cheer.batterBonus.power);
        helper.Bind(ref cheer.batterBonus.contact);
        helper.Bind(ref cheer.batterBonus.speed);
        helper.Bind(ref cheer.batterBonus.thro);
        helper.Bind(ref cheer.batterBonus.defense);

        helper.Bind(ref cheer.pitcherBonus.stamina);
        helper.Bind(ref cheer.pitcherBonus.cont);
        // Bonus pitch slots are written for the length of cheer.pitcherBonus.stuff, with two
        // values each.
        for (int i = 0; i < cheer.pitcherBonus.stuff.Length; i++)
        {
            helper.Bind(ref cheer.pitcherBonus.stuff[i].index);
            helper.Bind(ref cheer.pitcherBonus.stuff[i].status);
        }

        helper.Bind(ref staffHistory.totalGames);
        helper.Bind(ref staffHistory.win);
        helper.Bind(ref staffHistory.lose);
        helper.Bind(ref staffHistory.draw);
        helper.Bind(ref staffHistory.winPoint, false);
        helper.Bind(ref staffHistory.ranking);
        helper.Bind(ref staffHistory.postseason);
        helper.Bind(ref basic.year);
        helper.Bind(ref basic.leagueCode);
        helper.Bind(ref basic.haveDetailInfoFrame);
        helper.Bind(ref basic.race);
        helper.Bind(ref basic.eyeType);
        helper.Bind(ref basic.eyeColor);
        helper.Bind(ref basic.beardType);
        helper.Bind(ref basic.beardColor);
        helper.Bind(ref basic.glass);
        helper.Bind(ref basic.hair);
        helper.Bind(ref basic.cap);
        helper.Bind(ref basic.uniform);
        helper.Bind(ref basic.dontShow);
        helper.Bind(ref basic.allstar);
        helper.Bind(ref cheer.speed);
        helper.Bind(ref basic.logo);

        helper.Bind(ref basic.pose);
    }

    /// <summary>
    /// Text-row entry point. Column 0 is always the card index and is parsed before anything else,
    /// because its category decides which column parser reads the rest. Each parser starts at
    /// column 1. A category with no case leaves every field except basic.index as it was.
    /// </summary>
    public override void Deserialize(params string[] args)
    {
        TrySetValue(args[0], out basic.index);
        eCardCategory category = (eCardCategory)TableManager.ExtractCategoryFromIndex(basic.index);
        switch (category)
        {
            case eCardCategory.Category_Batter:
            case eCardCategory.Category_Pitcher:
                DeserializePlayerCard(args);
                break;
            case eCardCategory.Category_Staff_Manager:
            case eCardCategory.Category_Staff_Coach:
                DeserializeManagerCard(args);
                break;
            case eCardCategory.Category_Staff_Cheer:
                DeserializeCheerCard(args);
                break;
        }
    }

    /// <summary>
    /// Reads a batter or pitcher row by walking a column cursor, where each bare ++argc steps over
    /// a column that is not stored. With the cursor starting at 1, sindex, name and eName come from
    /// columns 1 to 3, column 4 is skipped, imageName is column 5, column 6 is skipped, and
    /// position is column 7. args must hold every column the cursor reaches, or indexing throws
    /// IndexOutOfRangeException.
    /// </summary>
    void DeserializePlayerCard(params string[] args)
    {
        int argc = 1;
        TrySetValue(args[argc++], out basic.sindex);
        TrySetValue(args[argc++], out basic.name);
        TrySetValue(args[argc++], out basic.eName);
        ++argc;
        TrySetValue(args[argc++], out basic.imageName);
        ++argc;
        TrySetValue(args[argc++], out basic.position);
        TrySetValue(args[argc++], out basic.lv);
        TrySetValue(args[argc++], out basic.weather);
        TrySetValue(args[argc++], out basic.feature);
        TrySetValue(args[argc++], out basic.mainBats);
        TrySetValue(args[argc++], out basic.subBats);

        // Continuing the count, batter stats are columns 13 to 17 and batter.mean is column 18.
        // Pitcher stamina and cont follow in columns 19 and 20.
        TrySetValue(args[argc++], out batter.power);
        TrySetValue(args[argc++], out batter.contact);
        TrySetValue(args[argc++], out batter.speed);
        TrySetValue(args[argc++], out batter.thro);
        TrySetValue(args[argc++], out batter.defense);
        TrySetValue(args[argc++], out batter.mean);

        TrySetValue(args[argc++], out pitcher.stamina);
        TrySetValue(args[argc++], out pitcher.cont);
        // Each pitch slot takes three columns: index, one skipped column, then status. Later
        // columns therefore shift by three per slot. With two slots, for example, the slots use
        // columns 21 to 26, column 27 is skipped just after the loop, and pitcher.mean is column
        // 28.
        for (int i = 0; i < pitcher.stuff.Length; i++)
        {
            TrySetValue(args[argc++], out pitcher.stuff[i].index);
            ++argc;
            TrySetValue(args[argc++], out pitcher.stuff[i].status);
        }
        ++argc;
        TrySetValue(args[argc++], out pitcher.mean);
        TrySetValue(args[argc++], out basic.teamIndex);
        TrySetValue(args[argc++], out basic.year);
        TrySetValue(args[argc++], out basic.enchantType);
        TrySetValue(args[argc++], out basic.uniform);
        TrySetValue(args[argc++], out basic.dontShow);
        TrySetValue(args[argc++], out basic.leagueCode);
        TrySetValue(args[argc++], out basic.haveDetailInfoFrame);
        // Consumes one column per basic.potential entry, so the positions of allstar and every
        // later column shift with that array's length.
        for (int i = 0; i < basic.potential.Length; i++)
        {
            TrySetValue(args[argc++], out basic.potential[i]);
        }
        TrySetValue(args[argc++], out basic.allstar);
        TrySetValue(args[argc++], out basic.isRecruit);
        TrySetValue(args[argc++], out basic.position2);
        TrySetValue(args[argc++], out basic.nationality);
        TrySetValue(args[argc++], out basic.teamLine);
        TrySetValue(args[argc++], out basic.leagueCode2);
        TrySetValue(args[argc++], out basic.logo);
        TrySetValue(args[argc++], out basic.weather2);
        TrySetValue(args[argc++], out basic.potential2);
    }

    /// <summary>
    /// Manager and coach rows have a fixed width. Columns 1 to 6 hold identity fields, 7 to 10 the
    /// four leadership values, and 11 to 17 staffHistory. The remaining fields run from year at
    /// column 18 to pose at column 36, so args needs at least 37 entries.
    /// </summary>
    void DeserializeManagerCard(params string[] args)
    {
        int argc = 1;
        TrySetValue(args[argc++], out basic.sindex);
        TrySetValue(args[argc++], out basic.name);
        TrySetValue(args[argc++], out basic.eName);
        TrySetValue(args[argc++], out basic.teamIndex);
        TrySetValue(args[argc++], out basic.lv);
        TrySetValue(args[argc++], out basic.position);
        
        TrySetValue(args[argc++], out staff.leadership[0]);
        TrySetValue(args[argc++], out staff.leadership[1]);
        TrySetValue(args[argc++], out staff.leadership[2]);
        TrySetValue(args[argc++], out staff.leadership[3]);
        
        TrySetValue(args[argc++], out staffHistory.totalGames);
        TrySetValue(args[argc++], out staffHistory.win);
        TrySetValue(args[argc++], out staffHistory.lose);
        TrySetValue(args[argc++], out staffHistory.draw);
        TrySetValue(args[argc++], out staffHistory.winPoint);
        TrySetValue(args[argc++], out staffHistory.ranking);
        TrySetValue(args[argc++], out staffHistory.postseason);
        TrySetValue(args[argc++], out basic.year);
        TrySetValue(args[argc++], out basic.leagueCode);
        TrySetValue(args[argc++], out basic.haveDetailInfoFrame);
        TrySetValue(args[argc++], out basic.race);
        TrySetValue(args[argc++], out basic.eyeType);
        TrySetValue(args[argc++], out basic.eyeColor);
        TrySetValue(args[argc++], out basic.beardType);
        TrySetValue(args[argc++], out basic.beardColor);
        TrySetValue(args[argc++], out basic.glass);
        TrySetValue(args[argc++], out basic.hair);
        TrySetValue(args[argc++], out basic.cap);
        TrySetValue(args[argc++], out basic.uniform);
        // Column 30, between uniform and dontShow, is not stored.
        ++argc;
        TrySetValue(args[argc++], out basic.dontShow);
        TrySetValue(args[argc++], out basic.allstar);
        // Columns 33 and 34, between allstar and logo, are not stored.
        ++argc;
        ++argc;
        TrySetValue(args[argc++], out basic.logo);
        TrySetValue(args[argc++], out basic.pose);
    }

    /// <summary>
    /// Cheer rows put five batter bonus columns (7 to 11) after the identity fields, then bonus
    /// stamina and cont (12 and 13). Each bonus pitch slot then takes three columns with the middle
    /// one skipped. From staffHistory on, the row mirrors the manager row.
    /// </summary>
    void DeserializeCheerCard(params string[] args)
    {
        int argc = 1;
        TrySetValue(args[argc++], out basic.sindex);
        TrySetValue(args[argc++], out basic.name);
        TrySetValue(args[argc++], out basic.eName);
        TrySetValue(args[argc++], out basic.teamIndex);
        TrySetValue(args[argc++], out basic.lv);
        TrySetValue(args[argc++], out basic.position);

        TrySetValue(args[argc++], out cheer.batterBonus.power);
        TrySetValue(args[argc++], out cheer.batterBonus.contact);
        TrySetValue(args[argc++], out cheer.batterBonus.speed);
        TrySetValue(args[argc++], out cheer.batterBonus.thro);
        TrySetValue(args[argc++], out cheer.batterBonus.defense);

        TrySetValue(args[argc++], out cheer.pitcherBonus.stamina);
        TrySetValue(args[argc++], out cheer.pitcherBonus.cont);
        for (int i = 0; i < cheer.pitcherBonus.stuff.Length; i++)
        {
            TrySetValue(args[argc++], out cheer.pitcherBonus.stuff[i].index);
            ++argc;
            TrySetValue(args[argc++], out cheer.pitcherBonus.stuff[i].status);
        }
        // Two columns after the last bonus pitch slot are not stored, and staffHistory starts
        // right after them.
        ++argc;
        ++argc;

        TrySetValue(args[argc++], out staffHistory.totalGames);
        TrySetValue(args[argc++], out staffHistory.win);
        TrySetValue(args[argc++], out staffHistory.lose);
        TrySetValue(args[argc++], out staffHistory.draw);
        TrySetValue(args[argc++], out staffHistory.winPoint);
        TrySetValue(args[argc++], out staffHistory.ranking);
        TrySetValue(args[argc++], out staffHistory.postseason);
        TrySetValue(args[argc++], out basic.year);
        TrySetValue(args[argc++], out basic.leagueCode);
        TrySetValue(args[argc++], out basic.haveDetailInfoFrame);
        TrySetValue(args[argc++], out basic.race);
        TrySetValue(args[argc++], out basic.eyeType);
        TrySetValue(args[argc++], out basic.eyeColor);
        TrySetValue(args[argc++], out basic.beardType);
        TrySetValue(args[argc++], out basic.beardColor);
        TrySetValue(args[argc++], out basic.glass);
        TrySetValue(args[argc++], out basic.hair);
        TrySetValue(args[argc++], out basic.cap);
        TrySetValue(args[argc++], out basic.uniform);
        // The same skipped column as in the manager row, between uniform and dontShow.
        ++argc;
        TrySetValue(args[argc++], out basic.dontShow);
        TrySetValue(args[argc++], out basic.allstar);
        // Two skipped columns after allstar, as in the manager row. Here cheer.speed comes next,
        // followed by logo and pose.
        ++argc;
        ++argc;
        TrySetValue(args[argc++], out cheer.speed);
        TrySetValue(args[argc++], out basic.logo);
        TrySetValue(args[argc++], out basic.pose);
    }

    /// <summary>
    /// Serializer entry point. It binds the index first and dispatches on its category the same way
    /// as Deserialize(params string[]), so the stream must begin with the index, which is how each
    /// Serialize layout writes it.
    /// </summary>
    public override void Deserialize(TableElementSerializer helper)
    {
        helper.Bind(ref basic.index);
        eCardCategory category = (eCardCategory)TableManager.ExtractCategoryFromIndex(basic.index);
        switch (category)
        {
            case eCardCategory.Category_Batter:
            case eCardCategory.Category_Pitcher:
                DeserializePlayerCard(helper);
                break;
            case eCardCategory.Category_Staff_Manager:
            case eCardCategory.Category_Staff_Coach:
                DeserializeManagerCard(helper);
                break;
            case eCardCategory.Category_Staff_Cheer:
                DeserializeCheerCard(helper);
                break;
        }
    }

    /// <summary>
    /// Reads the player layout after the index. Unlike the text parser, it also reorders the pitch
    /// slots, and it fills the appearance fields, which this layout does not carry, from
    /// TableManager's pose lookup.
    /// </summary>
    public void DeserializePlayerCard(TableElementSerializer helper)
    {
        helper.Bind(ref basic.sindex);
        helper.Bind(ref basic.name);
        helper.Bind(ref basic.eName);
        helper.Bind(ref basic.imageName);
        helper.Bind(ref basic.position);
        helper.Bind(ref basic.lv);
        helper.Bind(ref basic.weather);
        helper.Bind(ref basic.feature);
        helper.Bind(ref basic.mainBats);
        helper.Bind(ref basic.subBats);

        helper.Bind(ref batter.power);
        helper.Bind(ref batter.contact);
        helper.Bind(ref batter.speed);
        helper.Bind(ref batter.thro);
        helper.Bind(ref batter.defense);
        helper.Bind(ref batter.mean, false);

        helper.Bind(ref pitcher.stamina);
        helper.Bind(ref pitcher.cont);

        // Collects pitch slots keyed by the stuff table's key, so that duplicate keys can be
        // dropped and the result comes out ordered by key. Each value is the (index, status) pair
        // read from the stream.
        SortedDictionary
            <MaGuPacketLib.Enum.eStuffKey, KeyValuePair<int, int>>
            stuffInfo = new SortedDictionary<MaGuPacketLib.Enum.eStuffKey, KeyValuePair<int, int>>();

        // Reads each pair into locals so that a slot can be discarded. Both Binds run before any
        // continue, which keeps the stream aligned at pitcher.stuff.Length pairs no matter how
        // many are dropped.
        for (int i = 0; i < pitcher.stuff.Length; i++)
        {
            int index = 0;
            int status = 0;

            helper.Bind(ref index);
            helper.Bind(ref status);

            var stuff = UnitySingleton<TableManager>.Instance.GetStuffInfo(index);
            // An index with no stuff table entry is dropped.
            if (stuff == null)
                continue;

            // When two slots share a key, the first one read is kept and later ones are dropped.
            if (stuffInfo.ContainsKey(stuff.key))
                continue;

            stuffInfo.Add(stuff.key, new KeyValuePair<int, int>(index, status));
        }
        
        // Packs the kept pairs into pitcher.stuff from slot 0 in ascending key order, using the
        // enum's underlying value. Pairs whose index is 0 are skipped. j cannot exceed the array
        // length, because no more pairs than that were added. Slots past the last one written keep
        // their prior values. Example with three slots: (12, 5) key K3, (7, 2) key K1 and (20, 9)
        // key K3 give slot 0 = (7, 2) and slot 1 = (12, 5). (20, 9) is dropped as a second K3, and
        // slot 2 is left untouched.
        int j = 0;
        foreach(var kv in stuffInfo)
        {
            if (kv.Value.Key == 0) 
                continue;

            pitcher.stuff[j].index = kv.Value.Key;
            pitcher.stuff[j].status = kv.Value.Value;
            j++;
        }
        
        // The remaining fields follow in the same order as the tail of SerializePlayerCard.
        helper.Bind(ref pitcher.mean, false);
        helper.Bind(ref basic.teamIndex);
        helper.Bind(ref basic.year);
        helper.Bind(ref basic.enchantType);
        helper.Bind(ref basic.uniform);
        helper.Bind(ref basic.dontShow);
        helper.Bind(ref basic.leagueCode);
        helper.Bind(ref basic.haveDetailInfoFrame);
        for (int i = 0; i < basic.potential.Length; i++)
        {
            helper.Bind(ref basic.potential[i]);
        }

        helper.Bind(ref basic.allstar);
        helper.Bind(ref basic.isRecruit);
        helper.Bind(ref basic.position2);
        helper.Bind(ref basic.nationality);
        helper.Bind(ref basic.teamLine);
        helper.Bind(ref basic.leagueCode2);
        helper.Bind(ref basic.logo);
        helper.Bind(ref basic.weather2);
        helper.Bind(ref basic.potential2);

        // Looks up the appearance row for this index and sindex. When there is none, the method
        // returns here, so the appearance fields keep their prior values and the name is not
        // trimmed.
        var poseInfo = UnitySingleton<TableManager>.Instance.GetPlayerPoseInfo(basic.index, basic.sindex);
        if (poseInfo == null)
            return;

        basic.pose = poseInfo.pose;
        basic.race = poseInfo.race;
        basic.eyeType = poseInfo.eyeType;
        basic.eyeColor = poseInfo.eyeColor;
        basic.beardType = poseInfo.beardType;
        basic.beardColor = poseInfo.beardColor;
        basic.glass = poseInfo.glass;
        basic.hair = poseInfo.hair;

        // Both checks take basic.lv. When either passes, the first three characters of the name
        // are removed, so a seven-character name keeps its last four. The name must then be at
        // least three characters long, or Substring throws ArgumentOutOfRangeException.
        if (TableManager.IsBlackCard(basic.lv) || TableManager.IsLegendCard(basic.lv))
        {
            basic.name = basic.name.Substring(3);
        }
    }

    /// <summary>
    /// Reads the manager and coach layout after the index, in the same field order as
    /// SerializeManagerCard from sindex onward. Unlike the player layout, the appearance fields
    /// here come from the stream itself.
    /// </summary>
    public void DeserializeManagerCard(TableElementSerializer helper)
    {
        helper.Bind(ref basic.sindex);
        helper.Bind(ref basic.name);
        helper.Bind(ref basic.eName);
        helper.Bind(ref basic.teamIndex);
        helper.Bind(ref basic.lv);
        helper.Bind(ref basic.position);

        helper.Bind(ref staff.leadership[0]);
        helper.Bind(ref staff.leadership[1]);
        helper.Bind(ref staff.leadership[2]);
        helper.Bind(ref staff.leadership[3]);

        helper.Bind(ref staffHistory.totalGames);
        helper.Bind(ref staffHistory.win);
        helper.Bind(ref staffHistory.lose);
        helper.Bind(ref staffHistory.draw);
        helper.Bind(ref staffHistory.winPoint, false);
        helper.Bind(ref staffHistory.ranking);
        helper.Bind(ref staffHistory.postseason);
        helper.Bind(ref basic.year);
        helper.Bind(ref basic.leagueCode);
        helper.Bind(ref basic.haveDetailInfoFrame);
        helper.Bind(ref basic.race);
        helper.Bind(ref basic.eyeType);
        helper.Bind(ref basic.eyeColor);
        helper.Bind(ref basic.beardType);
        helper.Bind(ref basic.beardColor);
        helper.Bind(ref basic.glass);
        helper.Bind(ref basic.hair);
        helper.Bind(ref basic.cap);
        helper.Bind(ref basic.uniform);
        helper.Bind(ref basic.dontShow);
        helper.Bind(ref basic.allstar);
        helper.Bind(ref basic.logo);
        helper.Bind(ref basic.pose);
    }

    /// <summary>
    /// Reads the cheer layout after the index, in the same field order as SerializeCheerCard from
    /// sindex onward, including cheer.speed between allstar and logo.
    /// </summary>
    public void DeserializeCheerCard(TableElementSerializer helper)
    {
        helper.Bind(ref basic.sindex);
        helper.Bind(ref basic.name);
        helper.Bind(ref basic.eName);
        helper.Bind(ref basic.teamIndex);
        helper.Bind(ref basic.lv);
        helper.Bind(ref basic.position);

        helper.Bind(ref cheer.batterBonus.power);
        helper.Bind(ref cheer.batterBonus.contact);
        helper.Bind(ref cheer.batterBonus.speed);
        helper.Bind(ref cheer.batterBonus.thro);
        helper.Bind(ref cheer.batterBonus.defense);

        helper.Bind(ref cheer.pitcherBonus.stamina);
        helper.Bind(ref cheer.pitcherBonus.cont);
        for (int i = 0; i < pitcher.stuff.Length; i++)
        {
            helper.Bind(ref cheer.pitcherBonus.stuff[i].index);
            helper.Bind(ref cheer.pitcherBonus.stuff[i].status);
        }

        helper.Bind(ref staffHistory.totalGames);
        helper.Bind(ref staffHistory.win);
        helper.Bind(ref staffHistory.lose);
        helper.Bind(ref staffHistory.draw);
        helper.Bind(ref staffHistory.winPoint, false);
        helper.Bind(ref staffHistory.ranking);
        helper.Bind(ref staffHistory.postseason);
        helper.Bind(ref basic.year);
        helper.Bind(ref basic.leagueCode);
        helper.Bind(ref basic.haveDetailInfoFrame);
        helper.Bind(ref basic.race);
        helper.Bind(ref basic.eyeType);
        helper.Bind(ref basic.eyeColor);
        helper.Bind(ref basic.beardType);
        helper.Bind(ref basic.beardColor);
        helper.Bind(ref basic.glass);
        helper.Bind(ref basic.hair);
        helper.Bind(ref basic.cap);
        helper.Bind(ref basic.uniform);
        helper.Bind(ref basic.dontShow);
        helper.Bind(ref basic.allstar);
        helper.Bind(ref cheer.speed);
        helper.Bind(ref basic.logo);
        helper.Bind(ref basic.pose);
    }
}

/// <summary>
/// Appearance row of plain int fields. The default constructor and Clear set every field to 0.
/// </summary>
public class PlayerPoseInfo : TableElement
{
    public int sindex;
    public int pose;
    public int race;
    public int eyeColor;
    public int eyeType;
    public int beardColor;
    public int beardType;
    /// <summary>
    /// Reset and copied along with the other fields, but neither Serialize nor either Deserialize
    /// overload reads or writes it.
    /// </summary>
    public int capType;
    public int glass;
    public int hair;

    public PlayerPoseInfo()
    {
        this.Clear();
    }

    public PlayerPoseInfo(PlayerPoseInfo rvalue)
    {
        this.sindex = rvalue.sindex;
        this.pose = rvalue.pose;
        this.race = rvalue.race;
        this.eyeColor = rvalue.eyeColor;
        this.eyeType = rvalue.eyeType;
        this.beardColor = rvalue.beardColor;
        this.beardType = rvalue.beardType;
        this.capType = rvalue.capType;
        this.glass = rvalue.glass;
        this.hair = rvalue.hair;
    }

    public void Clear()
    {
        sindex = 0;
        pose = 0;
        race = 0;
        eyeColor = 0;
        eyeType = 0;
        beardColor = 0;
        beardType = 0;
        capType = 0;
        glass = 0;
        hair = 0;
    }

    /// <summary>
    /// Binds nine fields with eyeType before eyeColor and beardType before beardColor, which
    /// differs from the declaration order. Only the order of these calls sets the stream layout,
    /// and the serializer reader below uses the same order.
    /// </summary>
    public override void Serialize(TableElementSerializer helper)
    {
        helper.Bind(ref sindex);
        helper.Bind(ref pose);
        helper.Bind(ref race);
        helper.Bind(ref eyeType);
        helper.Bind(ref eyeColor);
        helper.Bind(ref beardType);
        helper.Bind(ref beardColor);
        helper.Bind(ref glass);
        helper.Bind(ref hair);
    }

    /// <summary>
    /// Unlike PlayerCardInfo, this row starts at column 0 with sindex. It reads columns 0 to 8 in
    /// the same order as Serialize, so args needs at least nine entries.
    /// </summary>
    public override void Deserialize(params string[] args)
    {
        int argc = 0;
        TrySetValue(args[argc++], out sindex);
        TrySetValue(args[argc++], out pose);
        TrySetValue(args[argc++], out race);
        TrySetValue(args[argc++], out eyeType);
        TrySetValue(args[argc++], out eyeColor);
        TrySetValue(args[argc++], out beardType);
        TrySetValue(args[argc++], out beardColor);
        TrySetValue(args[argc++], out glass);
        TrySetValue(args[argc++], out hair);
    }

    public override void Deserialize(TableElementSerializer helper)
    {
        helper.Bind(ref sindex);
        helper.Bind(ref pose);
        helper.Bind(ref race);
        helper.Bind(ref eyeType);
        helper.Bind(ref eyeColor);
        helper.Bind(ref beardType);
        helper.Bind(ref beardColor);
        helper.Bind(ref glass);
        helper.Bind(ref hair);
    }
}

/// <summary>
/// Value type of nine int stats. Copying through the constructor gives the same result as plain
/// assignment, since every field is a plain value.
/// </summary>
public struct potentialAbility
{
    public int power;
    public int contact;
    public int speed;
    public int thro;
    public int stamina;
    public int control;
    public int defense;
    public int fastball;
    public int curvball;

    public potentialAbility(potentialAbility rvalue)
    {
        power = rvalue.power;
        contact = rvalue.contact;
        speed = rvalue.speed;
        thro = rvalue.thro;
        stamina = rvalue.stamina;
        control = rvalue.control;
        defense = rvalue.defense;
        fastball = rvalue.fastball;
        curvball = rvalue.curvball;
    }

    /// <summary>
    /// Zeroes the fields in place. Called on a copy, such as a value returned from a property or
    /// held in a readonly field, it changes only that copy.
    /// </summary>
    public void Clear()
    {
        power = 0;
        contact = 0;
        speed = 0;
        thro = 0;
        stamina = 0;
        control = 0;
        defense = 0;
        fastball = 0;
        curvball = 0;
    }
}

/// <summary>
/// Float counterpart holding six values, with the same copy-constructor and Clear behavior as
/// potentialAbility.
/// </summary>
public struct potentialVar
{
    public float movement;
    public float pitchPenalty;
    public float defenseRange;
    public float staminaConsume;
    public float weatherParam;
    public float hitProb;

    public potentialVar(potentialVar rvalue)
    {
        movement = rvalue.movement;
        pitchPenalty = rvalue.pitchPenalty;
        defenseRange = rvalue.defenseRange;
        staminaConsume = rvalue.staminaConsume;
        weatherParam = rvalue.weatherParam;
        hitProb = rvalue.hitProb;
    }

    public void Clear()
    {
        movement = 0;
        pitchPenalty = 0;
        defenseRange = 0;
        staminaConsume = 0;
        weatherParam = 0;
        hitProb = 0;
    }
}
