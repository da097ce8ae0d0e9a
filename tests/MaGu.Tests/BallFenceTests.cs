using BallFuncs;
using MaGuPacketLib.Enum;
using Xunit;

// 홈런 더비 아래의 공/펜스 계산: 2번 구장 펜스 (가운데 118m, 높이 5.9m)
public class BallFenceTests
{
    /// <summary>
    /// Hits from 1 m above home plate with no spin at stadium 2. The fence check's flag and contact
    /// point feed the fall prediction, which decides the hit type.
    /// </summary>
    static eHitBallType Hit(vector3 vel, out FenceFuncs.CheckFenceData fence, out _falling_expect_result fall)
    {
        FenceFunc fenceFunc = new FenceFunc();
        fenceFunc.LoadFenceData(2);
        BallFunc ball = new BallFunc();
        vector3 start = new vector3(0, 1, 0);
        fence = fenceFunc.CheckFence_Hit(start, vel, new vector3(0, 0, 0), ball.FindGravity());
        eHitBallType result = eHitBallType.Ball_None;
        fall = ball.ExpectedFallingPos(start, vel, new vector3(0, 0, 0), fence.flag, fence.collisionPoint, ref result);
        return result;
    }

    // 홈런, 펜스에 막힌 공, 파울은 DerbyTests 가 경기로 지나간다. 여기는 그 밖의 둘:
    // 펜스를 살짝 넘으면 아슬아슬 홈런, 짧은 공은 펜스에 닿지 않는다
    [Fact]
    public void BarelyOverIsASlimHomerunAndAShortBallMissesTheFence()
    {
        FenceFuncs.CheckFenceData fence;
        _falling_expect_result fall;
        Assert.Equal(eHitBallType.Ball_Slim_HOMERUN, Hit(new vector3(0, 26, 50), out fence, out fall));

        // A short ball never meets the fence. collisionTime then stays at the 100000 sentinel
        // instead of a real time.
        Assert.Equal(eHitBallType.Ball_In_Ground, Hit(new vector3(0, 10, 35), out fence, out fall));
        Assert.Equal(eFenceResult.NOT_COLLISION, fence.flag);
        Assert.Equal(100000f, fence.collisionTime);
    }
}
