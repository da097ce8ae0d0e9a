public class PitcherCard : PlayerCard
{
    public PitcherStatus status;            // 능력치

    /// <summary>
    /// Taken from the server's current stamina at load time.
    /// </summary>
    public ushort currentStamina;           // 리그전 중 실시간 스테미너

    public PitcherCard( byte _type = CardType.Pitcher )
        : base(_type)
    { }
};
