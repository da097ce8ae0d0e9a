/*
 * Outcomes of a ball against the fence: no contact, over, slim over, or collision.
 */
namespace BallFuncs
{
    public enum eFenceResult
    {
        NOT_COLLISION,
        OVER_Fence,
        Slim_Over_Fence,
        COLLISION_TO_Fence
        }
}
