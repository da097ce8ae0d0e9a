/*
 * Static derby helpers that read TableManager tables. They build rank image names, count and look
 * up derby maps by their position in a filtered map list, resolve uniform indexes for batter and
 * pitcher, and pick random derby pitchers. Each GetMapCountForDerby overload and the matching
 * GetMapIndexByOrder overload use the same derbyUse and league filters, so order N names the N-th
 * map (zero-based) that the count includes. The name and logo lookups resolve their index through
 * GetMapIndexByOrder, and the uniform helpers read the logged-in user from the Session singleton.
 */
using UnityEngine;
using System.IO;
using MaGuPacketLib.Enum;

public class DerbyUtils
{
	#region data

	/// <summary>
	/// Length of the array from GetDerbyPitchersRandom: slot 0 comes from the rare list and slot 1
	/// from the legend list.
	/// </summary>
	public const int DERBY_PITCHER_COUNT = 2;

	#endregion

	public static string GetDerbyGradeImageFileName(int seasonGrade, bool isSmall)
	{
		DerbyRankInfo grade = UnitySingleton<TableManager>.Instance.GetDerbyRankInfo(seasonGrade);
		if(grade == null)
		{
			return string.Empty;
		}

		// The suffix is added before lowercasing, so imageName "RankA" with isSmall becomes
		// "ranka_s"; an unknown grade returns an empty string.
		return string.Format("{0}{1}", grade.imageName, (isSmall ? "_s" : string.Empty)).ToLower();
	}

	//derbyUse가 0이 아닌 맵 카운트
	public static int GetMapCountForDerby(bool isRoom)
	{
		// Null rows are skipped, and outside a room Beginner-league maps are left out as well.
		int mapCnt = 0;

		for(int i=0; i<UnitySingleton<TableManager>.Instance.MapInfoList.Count; i++)
		{
			MapInfo mapInfo = UnitySingleton<TableManager>.Instance.MapInfoList[i];
			if(mapInfo == null)
			{
				continue;
			}

			if(mapInfo.derbyUse == 0)
			{
				continue;
			}

			if(!isRoom)
			{
				if(mapInfo.league == (int)eCardLeague.League_Beginner)
				{
					continue;
				}
			}

			mapCnt++;
		}

		return mapCnt;
	}
	
	public static int GetMapCountForDerby(eCardLeague league)
	{
		int mapCnt = 0;

		for(int i=0; i<UnitySingleton<TableManager>.Instance.MapInfoList.Count; i++)
		{
			MapInfo mapInfo = UnitySingleton<TableManager>.Instance.MapInfoList[i];
			if(mapInfo == null)
			{
				continue;
			}

			if(mapInfo.derbyUse == 0)
			{
				continue;
			}

			// Passing League_Beginner turns off the league filter, so every derby map counts; any
			// other league counts only the derby maps of that league.
			if(league != eCardLeague.League_Beginner)
			{
				if(mapInfo.league != (int)league)
				{
					continue;
				}
			}

			mapCnt++;
		}

		return mapCnt;
	}

	public static bool IsDerbyGroundForMobile(int index)
	{
		MapInfo mapInfo = UnitySingleton<TableManager>.Instance.GetMapInfo(index);
		if(mapInfo == null)
		{
			return false;
		}
		
		// Unlike the counters, which accept any non-zero derbyUse, this requires exactly
		// DERBY_USE_FOR_MOBILE; IsMobileOnlyDerbyMap applies the same test.
		if(mapInfo.derbyUse != MapInfo.DERBY_USE_FOR_MOBILE)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Without useDerby, order is a direct position in the full map list. With it, settingOrder
	/// advances only on maps that pass the filters. For example, derbyUse values [0, 1, 2] with
	/// isRoom true send order 0 to the second row and order 1 to the third. An order past the last
	/// match returns 0.
	/// </summary>
	public static int GetMapIndexByOrder(int order, bool useDerby, bool isRoom)
	{
		int totalCnt = UnitySingleton<TableManager>.Instance.MapInfoList.Count;
		if(useDerby == false)
		{
			if(order < totalCnt)
			{
				return UnitySingleton<TableManager>.Instance.MapInfoList[order].index;
			}
		}
		else
		{
			int settingOrder = 0;
			for(int i=0; i<UnitySingleton<TableManager>.Instance.MapInfoList.Count; i++)
			{
				MapInfo mapInfo = UnitySingleton<TableManager>.Instance.MapInfoList[i];
				if(mapInfo.derbyUse == 0)
				{
					continue;
				}

				if(!isRoom)
				{
					if(mapInfo.league == (int)eCardLeague.League_Beginner)
					{
						continue;
					}
				}
				
				if(settingOrder == order)
				{
					return mapInfo.index;
				}

				settingOrder++;
			}
		}

		return 0;
	}

	/// <summary>
	/// Same walk as the isRoom overload, with the league rule of the matching GetMapCountForDerby
	/// overload.
	/// </summary>
	public static int GetMapIndexByOrder(int order, bool useDerby, eCardLeague league)
	{
		int totalCnt = UnitySingleton<TableManager>.Instance.MapInfoList.Count;
		if(useDerby == false)
		{
			if(order < totalCnt)
			{
				return UnitySingleton<TableManager>.Instance.MapInfoList[order].index;
			}
		}
		else
		{
			int settingOrder = 0;
			for(int i=0; i<UnitySingleton<TableManager>.Instance.MapInfoList.Count; i++)
			{
				MapInfo mapInfo = UnitySingleton<TableManager>.Instance.MapInfoList[i];
				if(mapInfo.derbyUse == 0)
				{
					continue;
				}

				if(league != eCardLeague.League_Beginner)
				{
					if(mapInfo.league != (int)league)
					{
						continue;
					}
				}

				if(settingOrder == order)
				{
					return mapInfo.index;
				}
				
				settingOrder++;
			}
		}
		
		return 0;
	}

	public static string GetMapNameByOrder(int order, bool useDerby, bool isRoom)
	{
		int mapIndex = GetMapIndexByOrder(order, useDerby, isRoom);
		// A 0 from a failed order lookup goes into GetMapInfo like any index, and a missing row
		// gives an empty name.
		MapInfo mapInfo = UnitySingleton<TableManager>.Instance.GetMapInfo(mapIndex);
		if(mapInfo == null)
		{
			return string.Empty;
		}
		return mapInfo.name;
	}

	public static string GetMapNameByOrder(int order, bool useDerby, eCardLeague league)
	{
		int mapIndex = GetMapIndexByOrder(order, useDerby, league);
		MapInfo mapInfo = UnitySingleton<TableManager>.Instance.GetMapInfo(mapIndex);
		if(mapInfo == null)
		{
			return string.Empty;
		}
		return mapInfo.name;
	}

	public static string GetMapLogoFileNameByOrder(int order, bool useDerby, bool isRoom)
	{
		int mapIndex = GetMapIndexByOrder(order, useDerby, isRoom);
		MapInfo mapInfo = UnitySingleton<TableManager>.Instance.GetMapInfo(mapIndex);
		if(mapInfo == null)
		{
			return string.Empty;
		}
		string fileNameExtension = mapInfo.stadiumLogo;
		string extension = Path.GetExtension(fileNameExtension);
		// Removes the extension, so "logo_01.png" becomes "logo_01"; Path.GetExtension returns an
		// empty string when there is none, which leaves the name whole.
		string fileName = fileNameExtension.Substring(0, fileNameExtension.Length - extension.Length);
		return fileName;
	}

	public static string GetMapLogoFileNameByOrder(int order, bool useDerby, eCardLeague league)
	{
		int mapIndex = GetMapIndexByOrder(order, useDerby, league);
		MapInfo mapInfo = UnitySingleton<TableManager>.Instance.GetMapInfo(mapIndex);
		if(mapInfo == null)
		{
			return string.Empty;
		}
		string fileNameExtension = mapInfo.stadiumLogo;
		string extension = Path.GetExtension(fileNameExtension);
		string fileName = fileNameExtension.Substring(0, fileNameExtension.Length - extension.Length);
		return fileName;
	}

	public static bool IsMobileOnlyDerbyMap(int mapIndex)
	{
		MapInfo mapInfo = UnitySingleton<TableManager>.Instance.GetMapInfo(mapIndex);
		if(mapInfo == null)
		{
			return false;
		}
		
		if(mapInfo.derbyUse != (int)MapInfo.DERBY_USE_FOR_MOBILE)
		{
			return false;
		}
		return true;
	}

	#region uniform

	public static int GetBatterUniformIdx()
	{
		// The batter never uses the away uniform, and the setdeck index stays 0 when the user's
		// deck has no SetdeckInfoPlayer row.
		eCardTeam baseTeamIndex = (eCardTeam)UnitySingleton<Session>.Instance.LoginUser.teamCareer.mBaseTeam;
		eUniform selectedUniformIndex = (eUniform)UnitySingleton<Session>.Instance.LoginUser.uniform;
		int setdeckIdx = SetdeckUtil.GetSetdeckIndex((int)UnitySingleton<Session>.Instance.LoginUser.deckNo);
		int selectedSetdeckIndex = 0;
		SetdeckInfoPlayer setdeckInfo = UnitySingleton<TableManager>.Instance.setdeckTable.GetSetdeckInfo(setdeckIdx) as SetdeckInfoPlayer;
		if(setdeckInfo != null)
		{
			selectedSetdeckIndex = setdeckInfo.index;
		}
		return GetSelectedUniformIndex(selectedUniformIndex, baseTeamIndex, false, selectedSetdeckIndex);
	}
	public static int GetPithcerUniformIdx(int cardIndex)
	{
		// The batter's uniform is the fallback when the pitcher card or its team row is missing;
		// otherwise the pitcher wears that team's basic uniform.
		int batterIdx = GetBatterUniformIdx();
		PlayerCardInfo playerInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex, 0);
		if(playerInfo == null)
		{
			return batterIdx;
		}

		BasicTeamItem teamItem = UnitySingleton<TableManager>.Instance.GetBasicTeamItem(playerInfo.basic.teamIndex);
		if(teamItem == null)
		{
			return batterIdx;
		}
		return teamItem.uniform;
	}

	public static int GetSelectedUniformIndex(eUniform uniformType, eCardTeam basicTeam, bool isAwayTeam, int setdeckIndex)
	{
		// Starts from the base team's default uniform; only the Uniform_Setdeck choice replaces
		// it, using the home or away item of the setdeck row when that row exists.
		int uniform = UnitySingleton<TableManager>.Instance.GetBasicTeamItem((int)basicTeam).uniform;

		switch(uniformType)
		{
		case eUniform.Uniform_Setdeck:
			SetdeckInfoBase setdeck = UnitySingleton<TableManager>.Instance.setdeckTable.GetSetdeckInfo(setdeckIndex);
			if(setdeck != null)
			{
				if(isAwayTeam == true)
				{
					uniform = setdeck.itemIndexUniformAway;
				}
				else
				{
					uniform = setdeck.itemIndexUniform;
				}
			}
			break;			
		}

		//setdeckIndex가  0이 되었을 경우 예외처리 (PITCHER_ASSIST_MISS)
		if(uniform <= 0)
		{
			// This constant replaces any result that is zero or negative.
			uniform = 410032;
		}

		return uniform;
	}
	#endregion

	#region
	public static uint[] GetDerbyPitchersRandom()
	{
		uint[] pithcers = new uint[DERBY_PITCHER_COUNT];
		int cnt = UnitySingleton<TableManager>.Instance.derbyPitcherRareCardsList.Count;

		// Random.Range with int arguments excludes the upper bound, so the index falls in [0,
		// cnt); each list must be non-empty or the indexing throws.
		pithcers[0] = (uint)UnitySingleton<TableManager>.Instance.derbyPitcherRareCardsList[Random.Range(0, cnt)];
		
		cnt = UnitySingleton<TableManager>.Instance.derbyPitcherLegendCardsList.Count;

		pithcers[1] = (uint)UnitySingleton<TableManager>.Instance.derbyPitcherLegendCardsList[Random.Range(0, cnt)];

		return pithcers;
	}
	#endregion
}
