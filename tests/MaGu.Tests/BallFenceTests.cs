using BallFuncs;
using MaGuPacketLib.Enum;
using Xunit;

// 홈런 더비 아래의 공/펜스 계산: 2번 구장 펜스 (가운데 118m, 높이 5.9m)
public class BallFenceTests
{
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

    // 높이 뜬 공은 펜스를 넘어 홈런, 떨어질 곳은 펜스 너머
    [Fact]
    public void HighFlyClearsTheFenceForAHomerun()
    {
        FenceFuncs.CheckFenceData fence;
        _falling_expect_result fall;
        Assert.Equal(eHitBallType.Ball_HOMERUN, Hit(new vector3(0, 30, 50), out fence, out fall));
        Assert.Equal(eFenceResult.OVER_Fence, fence.flag);
        Assert.InRange(fence.collisionPoint.z, 117f, 119f);
        Assert.True(fall.expectedPos.z > 118f);
        Assert.Equal(50f * fall.flyTime, fall.expectedPos.z, 3);
    }

    // 펜스를 살짝 넘으면 아슬아슬 홈런, 펜스에 맞으면 튀어나오고 그라운드 볼
    [Fact]
    public void FenceStopsOrBarelyLetsThrough()
    {
        FenceFuncs.CheckFenceData fence;
        _falling_expect_result fall;
        Assert.Equal(eHitBallType.Ball_Slim_HOMERUN, Hit(new vector3(0, 26, 50), out fence, out fall));

        Assert.Equal(eHitBallType.Ball_In_Ground, Hit(new vector3(0, 25, 50), out fence, out fall));
        Assert.Equal(eFenceResult.COLLISION_TO_Fence, fence.flag);
        Assert.True(fence.collisionPoint.y < 5.92145f);
        Assert.True(fence.reboundVel.z < 0);
    }

    // 파울 라인 밖에 떨어지면 펜스를 넘어도 파울, 짧은 공은 펜스에 닿지 않는다
    [Fact]
    public void FoulAndShortBalls()
    {
        FenceFuncs.CheckFenceData fence;
        _falling_expect_result fall;
        Assert.Equal(eHitBallType.Ball_FOUL, Hit(new vector3(-30, 15, 10), out fence, out fall));

        Assert.Equal(eHitBallType.Ball_In_Ground, Hit(new vector3(0, 10, 35), out fence, out fall));
        Assert.Equal(eFenceResult.NOT_COLLISION, fence.flag);
        Assert.Equal(100000f, fence.collisionTime);
    }
}
