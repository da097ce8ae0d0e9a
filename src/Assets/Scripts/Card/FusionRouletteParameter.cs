/// <summary>
/// Plain value bundle for one fusion roulette: preservation and position types, two league values,
/// card and slot indices, several integer counts and flags.
/// </summary>
public struct FusionRouletteParameter {
    public FusionUtil.eFusionPreservationType preType;
    public FusionUtil.eFusionPositionType posType;
    public MaGuPacketLib.Enum.eCardLeague league;
    public MaGuClientEnums.eCardLeague2 league2;
    public int cardIndex;
    public int slotIndex;
    public int staff;
    public int playerType;
    public int recvTreasureBox;
    public int gemBonusCardGrade;
    public bool isLuckyFusion;
    public bool isUpperRare;
    public bool fusionMessage;
    public bool useGem;
}
