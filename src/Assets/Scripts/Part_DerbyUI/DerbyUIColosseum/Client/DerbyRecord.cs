/*
 * Holds the fields of one DERBY_RECORD packet entry as plain public values. The packet constructor
 * copies each field across, and the default constructor starts from Clear's zeroed state.
 */
using MaGuPacketLib.PktStruct;

public class DerbyRecord
{
    public string teamName;
    public string clubName;
    public ushort rank;
    public uint cardIndex;
    public ushort homerunCount;
    public float flyDistance;
    public byte ground;
    public ushort seasonNo;
    public ulong uid;
    /// <summary>
    /// Filled from the packet's etc_info field, not from a field of the same name.
    /// </summary>
    public ushort newNameIndex;
    /// <summary>
    /// Built from the packet's etc_extend value through ProspectUtil.GetExtendInfo rather than
    /// copied directly.
    /// </summary>
    public PROSPECT_BATTER_EXTEND_INFO extendInfo;

    public DerbyRecord()
    {
        Clear();
    }
    
    public DerbyRecord(DERBY_RECORD param)
    {
        this.teamName = param.TeamName;
        this.clubName = param.ClubName;
        this.rank = param.Rank;
        this.cardIndex = param.CardIndex;
        this.homerunCount = param.HomerunCount;
        this.flyDistance = param.FlyDistance;
        this.ground = param.Ground;
        this.seasonNo = param.SeasonNo;
        this.uid = param.Uid;
        this.newNameIndex = param.etc_info;
        this.extendInfo = ProspectUtil.GetExtendInfo(param.etc_extend);
    }

    /// <summary>
    /// Strings become empty rather than null and every number becomes zero. Each extendInfo member
    /// is zeroed one by one instead of extendInfo being given a new value.
    /// </summary>
    public void Clear()
    {
        this.teamName = string.Empty;
        this.clubName = string.Empty;
        this.rank = (ushort) 0;
        this.cardIndex = 0U;
        this.homerunCount = (ushort) 0;
        this.flyDistance = 0.0f;
        this.ground = (byte) 0;
        this.seasonNo = (ushort) 0;
        this.uid = 0UL;
        this.newNameIndex = (ushort) 0;
        this.extendInfo.m_hair            = 0;
        this.extendInfo.m_eyeType         = 0;
        this.extendInfo.m_eyeColor        = 0;
        this.extendInfo.m_beardType       = 0;
        this.extendInfo.m_beardColor      = 0;
        this.extendInfo.m_glasses         = 0;
        this.extendInfo.m_pose            = 0;
        this.extendInfo.m_skin            = 0;
        this.extendInfo.m_weather         = 0;
        this.extendInfo.m_bats      = 0;
        this.extendInfo.m_subBats           = 0;
    }
}
