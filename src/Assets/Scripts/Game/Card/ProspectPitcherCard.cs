/*
 * Adds growth state to a pitcher card through expandInfo. Whether potential is enabled depends on
 * the growth level. Seven per-step perfect flags can be counted or queried by step number.
 * IsGrowthEnable compares the growth points with a threshold set by the current growth level.
 */
using MaGuPacketLib.Enum;
using MaGuPacketLib.PktStruct;

public class ProspectPitcherCard : PitcherCard
{
	public byte aniType;

	public PROSPECT_PITCHER_EXPAND_INFO expandInfo;

	public override bool isPotentialEnabled
	{
		get
		{
			return AbilityUtil.IsProspectPotenEnableLV(this.expandInfo.m_growthLv);
		}
	}

	public ProspectPitcherCard(byte _type = 8) : base(_type)
	{
	}

	public int GetPerfectCount()
	{
		// Adds one for each of the seven perfect flags that is set, so the result ranges from 0 to
		// 7.
		return ((!this.expandInfo.m_Is1Step_Perfect) ? 0 : 1) + ((!this.expandInfo.m_Is2Step_Perfect) ? 0 : 1) + ((!this.expandInfo.m_Is3Step_Perfect) ? 0 : 1) + ((!this.expandInfo.m_Is4Step_Perfect) ? 0 : 1) + ((!this.expandInfo.m_Is5Step_Perfect) ? 0 : 1) + ((!this.expandInfo.m_Is6Step_Perfect) ? 0 : 1) + ((!this.expandInfo.m_Is7Step_Perfect) ? 0 : 1);
	}

	public bool IsGrowthPerfect(int level)
	{
		// Only steps 1 to 7 map to a flag; 0, negatives and anything above 7 return false.
		switch (level)
		{
		case 1:
			return this.expandInfo.m_Is1Step_Perfect;
		case 2:
			return this.expandInfo.m_Is2Step_Perfect;
		case 3:
			return this.expandInfo.m_Is3Step_Perfect;
		case 4:
			return this.expandInfo.m_Is4Step_Perfect;
		case 5:
			return this.expandInfo.m_Is5Step_Perfect;
		case 6:
			return this.expandInfo.m_Is6Step_Perfect;
		case 7:
			return this.expandInfo.m_Is7Step_Perfect;
		default:
			return false;
		}
	}

	public bool IsGrowthEnable()
	{
		// Thresholds are 20 points at level 0, 30 at 1, 50 at 2, 70 at 3, and 100 at levels 4 to
		// 6; any other level returns false. For example, level 2 with 45 points gives false and
		// with 50 gives true.
		switch (this.expandInfo.m_growthLv)
		{
		case 0:
			if (this.expandInfo.m_growthPoint >= 0x14)
			{
				return true;
			}
			break;
		case 1:
			if (this.expandInfo.m_growthPoint >= 0x1E)
			{
				return true;
			}
			break;
		case 2:
			if (this.expandInfo.m_growthPoint >= 0x32)
			{
				return true;
			}
			break;
		case 3:
			if (this.expandInfo.m_growthPoint >= 0x46)
			{
				return true;
			}
			break;
		case 4:
			if (this.expandInfo.m_growthPoint >= 0x64)
			{
				return true;
			}
			break;
		case 5:
			if (this.expandInfo.m_growthPoint >= 0x64)
			{
				return true;
			}
			break;
		case 6:
			if (this.expandInfo.m_growthPoint >= 0x64)
			{
				return true;
			}
			break;
		}
		return false;
	}

	public override int GetActivePotenIndex()
	{
		// Uses the first potential slot of basicInfo.
		return this.basicInfo.potential[0];
	}
}
