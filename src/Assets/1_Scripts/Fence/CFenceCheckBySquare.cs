/*
 * Small value types that carry the outcome of a fence collision check and a fence's length and
 * height. Each Clear resets every field to zero and the result flag to NOT_COLLISION, so one
 * instance can be reused across checks without stale values carrying over.
 */
namespace FenceFuncs
{
    public struct CheckFenceResult
    {
        public BallFuncs.eFenceResult result_code;
        public float time;
        public int nAngleLastCollide;
        public BallFuncs.vector3 collisionpos;
        public BallFuncs.vector3 fence1;
        public BallFuncs.vector3 fence2;

        public void Clear() 
        {
            result_code = BallFuncs.eFenceResult.NOT_COLLISION;
            time = 0;
            nAngleLastCollide = 0;
            collisionpos.Init(0, 0, 0);
            fence1.Init(0, 0, 0);
            fence2.Init(0, 0, 0);
        }
    }
    public struct FenceData
    {
        public float len;
        public float height;

        public void Clear() 
        {
            len = 0;
            height = 0;
        }
    }
    public struct CheckFenceData
    {
        public BallFuncs.eFenceResult flag;
        public float collisionTime;
        public BallFuncs.vector3 collisionPoint;
        public BallFuncs.vector3 reboundVel;
        public void Clear() 
        {
            flag = BallFuncs.eFenceResult.NOT_COLLISION;
            collisionTime = 0f;
            collisionPoint.Zero();
            reboundVel.Zero();
        }

        /// <summary>
        /// Only OVER_Fence and Slim_Over_Fence count here; NOT_COLLISION and every other flag give
        /// false.
        /// </summary>
        public bool isHomerun() 
        {
            return flag == BallFuncs.eFenceResult.OVER_Fence || flag == BallFuncs.eFenceResult.Slim_Over_Fence;
        }
    }
}
