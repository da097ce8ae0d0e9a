/*
 * Hit-chance modes; NONE is zero, followed by Preset, then VerticalSpeed.
 */
namespace BallFuncs
{
    public enum eHitChance
    {
        eHitChance_NONE,
        eHitChance_Preset,
        eHitChance_VerticalSpeed,
    }
}
