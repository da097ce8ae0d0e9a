/*
 * Loads the setdeck tables into memory and answers lookups that turn a team, a year, a set of
 * teams, a set of players, or a coach and entertainer pair into a setdeck record. Every lookup
 * ends in _setdeckInfoMap, which is keyed by record index and filled from the player and staff
 * tables; the custom tables only map groups to an index in it. LoadTable must run first, since all
 * collections start empty. Year-based lookups return fresh copies, while index-based ones return
 * the stored record, so changes to that record affect the table.
 */
using UnityEngine;
using System.Collections.Generic;


public class SetdeckTable
{
    /// <summary>
    /// Player and staff records share this map, keyed by their index field.
    /// </summary>
    Dictionary<int, SetdeckInfoBase> _setdeckInfoMap = new Dictionary<int, SetdeckInfoBase>();

    /// <summary>
    /// Every row from the team-custom and staff-line tables, in load order, including rows whose
    /// teamList stays empty.
    /// </summary>
    List<TeamCustomSetdeckInfo> _teamCustomSetdeckList = new List<TeamCustomSetdeckInfo>();
    /// <summary>
    /// One entry per setdeckIndex: the first row loaded for that index, whose teamList holds every
    /// team grouped under it.
    /// </summary>
    Dictionary<int, TeamCustomSetdeckInfo> _teamCustomSetdeckMap = new Dictionary<int, TeamCustomSetdeckInfo>();
    /// <summary>
    /// Same grouping as _teamCustomSetdeckMap, but built only from the staff custom table.
    /// </summary>
    Dictionary<int, TeamCustomSetdeckInfo> _teamCustomFullSetdeckMap = new Dictionary<int, TeamCustomSetdeckInfo>();
    Dictionary<int, CustomSetdeckInfo> _customSetdeckMap = new Dictionary<int, CustomSetdeckInfo>();

    List<EntertainerCustomSetdeck> _entertainerCustomSetdeckList = new List<EntertainerCustomSetdeck>();

    List<CustomSetdeckInfo> _customUniformSetdeckList = new List<CustomSetdeckInfo>();
    Dictionary<int, CustomSetdeckInfo> _customUniformSetdeckMap = new Dictionary<int, CustomSetdeckInfo>();

    public SetdeckTable()
    {
    }

    /// <summary>
    /// The loaders run in a fixed order. Team-custom rows load before staff-line rows, so for a
    /// shared setdeckIndex the team-custom row heads the group. Each loader shown returns true, so
    /// the early returns are not reached as the code stands.
    /// </summary>
    public bool LoadTable()
    {
        bool isLoad = LoadSetdeckTable();
        if (!isLoad)
            return false;

        isLoad = LoadTeamCustomSetdeckTable();
        if (!isLoad)
            return false;

        isLoad = LoadTeamCustomFullSetdeckTable();
        if (!isLoad)
            return false;

        isLoad = LoadStaffLineCustomSetdeckTable();
        if (!isLoad)
            return false;

        isLoad = LoadUniformCustomSetdeckTable();
        if (!isLoad)
            return false;

        return true;
    }

    /// <summary>
    /// Returns a copy of the first record, in dictionary enumeration order, whose teamIndex matches
    /// and whose year is 7777; returns null if there is none.
    /// </summary>
    public SetdeckInfoBase GetAllstarSetdeck(int teamIndex)
    {
        foreach (KeyValuePair<int, SetdeckInfoBase> each in _setdeckInfoMap)
        {
            if (each.Value.teamIndex != teamIndex)
                continue;

            if (each.Value.year != 7777)
                continue;

            // isStaff is false for every player record and true for every staff record, so the
            // as-cast here matches the stored type.
            if (!each.Value.isStaff)
                return new SetdeckInfoPlayer(each.Value as SetdeckInfoPlayer);
            else
                return new SetdeckInfoStaff(each.Value as SetdeckInfoStaff);
        }
        return null;
    }

    /// <summary>
    /// Years 77 and 7777 go to GetAllstarSetdeck before any two-digit expansion, so 77 is never
    /// read as 1977.
    /// </summary>
    public SetdeckInfoBase GetSetdeckInfo(int year, int teamIndex)
    {
        if (year == 77 || year == 7777)
        {
            return GetAllstarSetdeck(teamIndex);
        }

        int utilYear = year;

        // Two-digit years are expanded: below 50 into the 2000s, and 50 to 99 into the 1900s. For
        // example, 15 becomes 2015 and 85 becomes 1985.
        if (utilYear < 100)
        {
            if (utilYear < 50)
            {
                utilYear += 2000;
            }
            else
            {
                utilYear += 1900;
            }
        }

        foreach (KeyValuePair<int, SetdeckInfoBase> each in _setdeckInfoMap)
        {
            if (each.Value.teamIndex != teamIndex)
                continue;

            if (each.Value.year != utilYear)
                continue;

            if (!each.Value.isStaff)
                return new SetdeckInfoPlayer(each.Value as SetdeckInfoPlayer);
            else
                return new SetdeckInfoStaff(each.Value as SetdeckInfoStaff);
        }

        return null;
    }

    /// <summary>
    /// Expands two-digit years as GetSetdeckInfo does, then maps 1982 to 2019 onto one key per
    /// decade before searching by team.
    /// </summary>
    public SetdeckInfoBase GetSetDeckInfoYearsTeam(int year, int teamIndex)
    {
         int utilYear = year;

        if (utilYear < 100)
        {
            if (utilYear < 50)
            {
                utilYear += 2000;
            }
            else
            {
                utilYear += 1900;
            }
        }

        // Decade keys: 1982 to 1989 map to 6668, the 1990s to 6669, the 2000s to 6670 and the
        // 2010s to 6671. Any other year, such as 2020 or 1981, is searched unchanged. For example,
        // 95 becomes 1995 and then 6669.
        if(utilYear >= 1982 && utilYear <= 1989 )
        {
            utilYear = 6668;
        }
        else if(utilYear >= 1990 && utilYear <= 1999 )
        {
            utilYear = 6669;
        }
        else if(utilYear >= 2000 && utilYear <= 2009 )
        {
            utilYear = 6670;
        }
        else if(utilYear >= 2010 && utilYear <= 2019 )
        {
            utilYear = 6671;
        }

        foreach (KeyValuePair<int, SetdeckInfoBase> each in _setdeckInfoMap)
        {
            if (each.Value.teamIndex != teamIndex)
                continue;

            if (each.Value.year != utilYear)
                continue;

            if (!each.Value.isStaff)
                return new SetdeckInfoPlayer(each.Value as SetdeckInfoPlayer);
            else
                return new SetdeckInfoStaff(each.Value as SetdeckInfoStaff);
        }
        return null;
    }

    /// <summary>
    /// Returns null for an empty list. Otherwise it finds a team-custom group that covers every
    /// team in teamList, then looks for a record of team teamLine with the year mapped to a decade
    /// key (6672 to 6675, same ranges). Unlike GetSetDeckInfoYearsTeam, two-digit years are not
    /// expanded, so 95 stays 95.
    /// </summary>
    public SetdeckInfoBase GetTeamCustomSetDeckWithYearsTeams(ref List<int> teamList, int year, int teamLine)
    {
        if (teamList.Count == 0)
            return null;

         foreach (KeyValuePair<int, TeamCustomSetdeckInfo> each in _teamCustomSetdeckMap)
        {
            TeamCustomSetdeckInfo data = each.Value;

            if (data == null)
                continue;

            // teamList[0] is tested first to skip non-matching groups quickly; the loop below
            // checks the rest.
            if (!data.teamList.Contains(teamList[0]))
                continue;

            int loop = 1;
            for (; loop < teamList.Count; loop++)
            {
                if (!data.teamList.Contains(teamList[loop]))
                    break;
            }

            // loop reaches Count only if no team was missing; a break leaves it smaller.
            if (teamList.Count == loop)
            {
                int utilYear = year;
                if(utilYear >= 1982 && utilYear <= 1989 )
                {
                    utilYear = 6672;
                }
                else if(utilYear >= 1990 && utilYear <= 1999 )
                {
                    utilYear = 6673;
                }
                else if(utilYear >= 2000 && utilYear <= 2009 )
                {
                    utilYear = 6674;
                }
                else if(utilYear >= 2010 && utilYear <= 2019 )
                {
                    utilYear = 6675;
                }

                 // This search uses only teamLine and utilYear, not the matched group. If it finds
                 // nothing, the next covering group repeats the same search.
                 foreach (KeyValuePair<int, SetdeckInfoBase> each1 in _setdeckInfoMap)
                {                    
                    if (each1.Value.teamIndex != teamLine)
                        continue;

                    if (each1.Value.year != utilYear)
                        continue;

                    if (!each1.Value.isStaff)
                        return new SetdeckInfoPlayer(each1.Value as SetdeckInfoPlayer);
                    else
                        return new SetdeckInfoStaff(each1.Value as SetdeckInfoStaff);
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the stored record itself, not a copy, or null when the index is absent.
    /// </summary>
    public SetdeckInfoBase GetSetdeckInfo(int setdeckIndex)
    {
        SetdeckInfoBase setdeckInfo = null;

        if (_setdeckInfoMap.TryGetValue(setdeckIndex, out setdeckInfo))
        {
            return setdeckInfo;
        }
        return null;
    }

    /// <summary>
    /// Scans rows in load order, including rows that are not group heads, and returns the
    /// teamLineageIndex of the first row for teamIndex. Returns 0 when no row matches.
    /// </summary>
    public int GetLineageIndex(int teamIndex)
    {
        //team lineage info
        for (int i = 0; i < _teamCustomSetdeckList.Count; i++)
        {
            TeamCustomSetdeckInfo data = _teamCustomSetdeckList[i];

            if (data == null)
                continue;

            if (data.teamIndex != teamIndex)
                continue;

            return data.teamLineageIndex;
        }
        return 0;
    }

    /// <summary>
    /// A group matches when its teamList contains every id in teamList, in any order, with extra
    /// teams allowed; for example, teams [3,1] match a group [1,2,3]. Returns the stored record for
    /// the first match in enumeration order, or null for an empty list or no match.
    /// </summary>
    public SetdeckInfoBase GetTeamCustomSetdeckWithTeams(ref List<int> teamList)
    {
        if (teamList.Count == 0)
            return null;

        foreach (KeyValuePair<int, TeamCustomSetdeckInfo> each in _teamCustomSetdeckMap)
        {
            TeamCustomSetdeckInfo data = each.Value;

            if (data == null)
                continue;

            if (!data.teamList.Contains(teamList[0]))
                continue;

            int loop = 1;
            for (; loop < teamList.Count; loop++)
            {
                if (!data.teamList.Contains(teamList[loop]))
                    break;
            }
            if (loop == teamList.Count)
            {
                return GetSetdeckInfo(data.setdeckIndex);
            }
        }
        return null;
    }

    /// <summary>
    /// Matches the first group that holds both teams. When both arguments are equal, any group
    /// containing that team matches.
    /// </summary>
    public SetdeckInfoBase GetTeamCustomSetdeckWithTeams(int playerTeam, int staffTeam)
    {
        foreach (KeyValuePair<int, TeamCustomSetdeckInfo> each in _teamCustomSetdeckMap)
        {
            TeamCustomSetdeckInfo data = each.Value;

            if (data == null)
                continue;

            if (!data.teamList.Contains(playerTeam))
                continue;

            if (!data.teamList.Contains(staffTeam))
                continue;

            return GetSetdeckInfo(data.setdeckIndex);
        }

        return null;
    }

    /// <summary>
    /// Returns the setdeck for source alone, but only if source and target together are still
    /// covered by one group; otherwise it returns null. source is extended in place: each target id
    /// not already in it is appended, so source [1] with target [2,1] leaves the caller holding
    /// [1,2]. An empty target skips the second check.
    /// </summary>
    public SetdeckInfoBase ArrangementCustomTeams(List<int> source, List<int> target)
    {
        if (source.Count == 0)
            return null;

        SetdeckInfoBase setdeckInfo = GetTeamCustomSetdeckWithTeams(ref source);

        if (target.Count == 0)
            return setdeckInfo;

        for (int i = 0; i < target.Count; i++)
        {
            bool exist = source.Contains(target[i]);
            if (!exist)
            {
                source.Add(target[i]);
            }
        }
        SetdeckInfoBase temp = GetTeamCustomSetdeckWithTeams(ref source);

        if (temp == null)
            return null;

        return setdeckInfo;
    }

    /// <summary>
    /// Same pair test as the two-team GetTeamCustomSetdeckWithTeams, run over the staff custom
    /// groups.
    /// </summary>
    public SetdeckInfoBase GetTeamCustomFullSetdeckWithTeams(int playerTeam, int staffTeam)
    {
        foreach (KeyValuePair<int, TeamCustomSetdeckInfo> each in _teamCustomFullSetdeckMap)
        {
            TeamCustomSetdeckInfo data = each.Value;

            if (data == null)
                continue;

            if (!data.teamList.Contains(playerTeam))
                continue;

            if (!data.teamList.Contains(staffTeam))
                continue;

            return GetSetdeckInfo(data.setdeckIndex);
        }

        return null;
    }

    /// <summary>
    /// Matches the first group whose memberList contains every id in playerList. There is no
    /// empty-list check: an empty list leaves loop at 0, which equals Count, so the first non-null
    /// group matches.
    /// </summary>
    public SetdeckInfoBase GetCustomSetdeckWithPlayers(ref List<int> playerList)
    {
        foreach (KeyValuePair<int, CustomSetdeckInfo> each in _customSetdeckMap)
        {
            CustomSetdeckInfo data = each.Value;

            if (data == null)
                continue;

            int loop = 0;
            for (; loop < playerList.Count; loop++)
            {
                if (!data.memberList.Contains(playerList[loop]))
                    break;
            }
            if (loop == playerList.Count)
            {
                return GetSetdeckInfo(data.setdeckIndex);
            }
        }
        return null;
    }

    /// <summary>
    /// Linear scan in load order. Returns the stored record for the first row whose coach and
    /// entertainer indices both match, or null.
    /// </summary>
    public SetdeckInfoBase GetEntertainerCustomSetdeckInfo(int coachIndex, int cheerIndex)
    {
        for (int i = 0; i < _entertainerCustomSetdeckList.Count; i++)
        {
            EntertainerCustomSetdeck data = _entertainerCustomSetdeckList[i];

            if (data == null)
                continue;

            if (data.coachIndex != coachIndex)
                continue;

            if (data.EntertainerIndex != cheerIndex)
                continue;

            return GetSetdeckInfo(data.setdeckIndex);
        }
        return null;
    }

    /// <summary>
    /// Player records load first, and any player whose index is already present is skipped. Staff
    /// records are then added to the same map by index.
    /// </summary>
    private bool LoadSetdeckTable()
    {
        TableUtil<SetdeckInfoPlayer>.Load( 
            "SetdeckTable", 
            delegate (int i, SetdeckInfoPlayer data)
            {
				if(!_setdeckInfoMap.ContainsKey(data.index))
				{
					_setdeckInfoMap.Add(data.index, data);
				}
            }
        );

		TableUtil<SetdeckInfoStaff>.Load( 
			"StaffSetdeckTable", 
			delegate (int i, SetdeckInfoStaff data)
			{
				_setdeckInfoMap.Add(data.index, data);
			}
		);
		return true;
    }

	/// <summary>
	/// The first row for a setdeckIndex becomes the group head and puts its own teamIndex in
	/// teamList. Later rows add their teamIndex to the head's list unless it is already there. For
	/// example, rows (5, team 1), (5, team 3), (5, team 1) give map[5].teamList = [1, 3]. Every row
	/// is also kept in the list for GetLineageIndex.
	/// </summary>
	private bool LoadTeamCustomSetdeckTable()
	{
        TableUtil<TeamCustomSetdeckInfo>.Load( 
            "TeamCustomSetdeckTable", 
            delegate (int i, TeamCustomSetdeckInfo data)
            {
                _teamCustomSetdeckList.Add(data);

                if (!_teamCustomSetdeckMap.ContainsKey(data.setdeckIndex ))
                {
                    data.teamList.Add(data.teamIndex);
                    _teamCustomSetdeckMap.Add(data.setdeckIndex, data);
                }
                else
                {
                    if (!_teamCustomSetdeckMap[data.setdeckIndex].teamList.Contains(data.teamIndex))
                    {                        
                        _teamCustomSetdeckMap[data.setdeckIndex].teamList.Add(data.teamIndex );
                    }
                }
            }
        );
        return true;
    }

	/// <summary>
	/// Groups rows by setdeckIndex the same way, collecting playerIndex into the head row's
	/// memberList.
	/// </summary>
	private bool LoadUniformCustomSetdeckTable()
	{
        TableUtil<CustomSetdeckInfo>.Load( 
            "UniformCustomSetdeckInfo", 
            delegate (int i, CustomSetdeckInfo data)
            {
                _customUniformSetdeckList.Add(data);

                if (!_customUniformSetdeckMap.ContainsKey(data.setdeckIndex ))
                {
                    data.memberList.Add(data.playerIndex);
                    _customUniformSetdeckMap.Add(data.setdeckIndex, data);
                }
                else
                {
                    if (!_customUniformSetdeckMap[data.setdeckIndex].memberList.Contains(data.playerIndex))
                    {                        
                        _customUniformSetdeckMap[data.setdeckIndex].memberList.Add(data.playerIndex );
                    }
                }
            }
        );
        return true;
    }

	/// <summary>
	/// Builds the staff groups with the same head-row rule but keeps no row list.
	/// </summary>
	private bool LoadTeamCustomFullSetdeckTable()
	{
        TableUtil<TeamCustomSetdeckInfo>.Load( 
            "StaffCustomSetdeckTable", 
            delegate (int i, TeamCustomSetdeckInfo data)
            {
                if (!_teamCustomFullSetdeckMap.ContainsKey(data.setdeckIndex ))
                {
                    data.teamList.Add(data.teamIndex);
                    _teamCustomFullSetdeckMap.Add(data.setdeckIndex, data);
                }
                else
                {
                    if (!_teamCustomFullSetdeckMap[data.setdeckIndex].teamList.Contains(data.teamIndex))
                    {                        
                        _teamCustomFullSetdeckMap[data.setdeckIndex].teamList.Add(data.teamIndex );
                    }
                }
            }
        );
        return true;
    }

	/// <summary>
	/// Merges into the same list and map as the team-custom table, so a setdeckIndex used in both
	/// tables forms a single group.
	/// </summary>
	private bool LoadStaffLineCustomSetdeckTable()
	{
        TableUtil<TeamCustomSetdeckInfo>.Load( 
            "StaffLineCustomSetdeckTable", 
            delegate (int i, TeamCustomSetdeckInfo data)
            {
                _teamCustomSetdeckList.Add(data);

                if (!_teamCustomSetdeckMap.ContainsKey(data.setdeckIndex ))
                {
                    data.teamList.Add(data.teamIndex);
                    _teamCustomSetdeckMap.Add(data.setdeckIndex, data);
                }
                else
                {
                    if (!_teamCustomSetdeckMap[data.setdeckIndex].teamList.Contains(data.teamIndex))
                    {                        
                        _teamCustomSetdeckMap[data.setdeckIndex].teamList.Add(data.teamIndex );
                    }
                }
            }
        );
        return true;
    }


    /// <summary>
    /// Fills the player groups that GetCustomSetdeckWithPlayers reads, using the head-row rule.
    /// </summary>
    private bool LoadCustomSetdeckTable()
    {
        TableUtil<CustomSetdeckInfo>.Load( 
            "CustomSetdeckTable", 
            delegate (int i, CustomSetdeckInfo data)
            {
                if (!_customSetdeckMap.ContainsKey(data.setdeckIndex ))
                {
                    data.memberList.Add(data.playerIndex);
                    _customSetdeckMap.Add(data.setdeckIndex, data);
                }
                else
                {
                    if (!_customSetdeckMap[data.setdeckIndex].memberList.Contains(data.playerIndex))
                    {                        
                        _customSetdeckMap[data.setdeckIndex].memberList.Add(data.playerIndex );
                    }
                }
            }
        );
        return true;
    }

    /// <summary>
    /// Keeps every row in load order; GetEntertainerCustomSetdeckInfo returns the first match.
    /// </summary>
    private bool LoadEntertainerCustomSetdeckTable()
    {
        TableUtil<EntertainerCustomSetdeck>.Load(
            "EntertainerCustomSetdeckTable",
            delegate (int i, EntertainerCustomSetdeck data)
            {
                _entertainerCustomSetdeckList.Add(data);
            }
        );
        return true;
    }
}
