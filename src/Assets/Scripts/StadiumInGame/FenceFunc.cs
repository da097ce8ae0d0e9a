/// <summary>
/// Tests a ball's path against a fence stored as whole-degree angle keys, each carrying a distance
/// and a height; LoadFenceData fills this table and must run before any check. CheckFence_Hit
/// passes a flight through CheckOverFence, which uses FindCollisionPt to find the fence segment the
/// horizontal path crosses and compares the ball's height there with the interpolated fence height.
/// On a hit, CalcAfterCollision derives the rebound. CheckFence_Bound handles a ball decelerating
/// along the ground and skips the segment stored in angleLastCollide. fence1, fence2, angle1,
/// angle2 and the vector fields are scratch state that every call overwrites.
/// </summary>
public class FenceFunc {
    /// <summary>
    /// Passed to FindCollisionPt as an ignore angle, and compared against angleLastCollide in
    /// CheckFence_Bound.
    /// </summary>
    public readonly int FENCE_ANGLE_INVALID = 999;

    private FenceFuncs.FenceData fence1;
    private FenceFuncs.FenceData fence2;

    /// <summary>
    /// Key of the last segment hit, written through SetAngleLastCollide; it holds 0 until first
    /// set.
    /// </summary>
    private int angleLastCollide;
    private ushort angle1;
    private ushort angle2;

    private BallFuncs.vector3 wallVec = new BallFuncs.vector3();
    private BallFuncs.vector3 wallNormVec = new BallFuncs.vector3();
    private BallFuncs.vector3 coord = new BallFuncs.vector3();
    private BallFuncs.vector3 velVec = new BallFuncs.vector3();
    private BallFuncs.vector3 refDir = new BallFuncs.vector3();
    private BallFuncs.vector3 collisionPoint = new BallFuncs.vector3();
    private BallFuncs.vector3 colVel = new BallFuncs.vector3();
    private BallFuncs.vector3 tempDir = new BallFuncs.vector3();
    private BallFuncs.vector3 tempTotalVel = new BallFuncs.vector3();

    private System.Collections.Generic.SortedDictionary<ushort, FenceFuncs.FenceData> aFenceDataMap = new System.Collections.Generic.SortedDictionary<ushort, FenceFuncs.FenceData>();

    private FenceFuncs.CheckFenceData fenceData = new FenceFuncs.CheckFenceData();
    private FenceFuncs.CheckFenceResult fenceResult = new FenceFuncs.CheckFenceResult();

    /// <summary>
    /// Only 2, 53, 57, 65 and 67 load data; any other number leaves the table empty after Clear.
    /// </summary>
    public void LoadFenceData(int number) {
        aFenceDataMap.Clear();

        if (number == 2) {
            FenceColData.Fence fenceHome = FenceColData.Fence.createFence02();
            SetFenceData(ref fenceHome.data, fenceHome.size);
        } else if (number == 53) {
            FenceColData.Fence fenceHome = FenceColData.Fence.createFence53();
            SetFenceData(ref fenceHome.data, fenceHome.size);
        } else if (number == 57) {
            FenceColData.Fence fenceHome = FenceColData.Fence.createFence57();
            SetFenceData(ref fenceHome.data, fenceHome.size);
        } else if (number == 65) {
            FenceColData.Fence fenceHome = FenceColData.Fence.createFence65();
            SetFenceData(ref fenceHome.data, fenceHome.size);
        } else if (number == 67) {
            FenceColData.Fence fenceHome = FenceColData.Fence.createFence67();
            SetFenceData(ref fenceHome.data, fenceHome.size);
        }

        return;
    }


    /// <summary>
    /// Each point's x becomes the key, truncated to a whole degree; y becomes the distance, pulled
    /// in by 0.1; and z becomes the height. For example, (45.7, 100, 3) is stored under key 45 with
    /// len 99.9. SortedDictionary.Add throws ArgumentException if two points truncate to the same
    /// key.
    /// </summary>
    void SetFenceData(ref BallFuncs.vector3 [] data, int size) {
        FenceFuncs.FenceData newFenceData;

        for (int i = 0; i < size; i++) {
            float angle = data[i].x;
            newFenceData.len = data[i].y - 0.1f;
            newFenceData.height = data[i].z;

            aFenceDataMap.Add((ushort)angle, newFenceData);
        }
    }


    /// <summary>
    /// Parameters y1 and y2 are z coordinates, since the segment lies in the x-z plane. The rebound
    /// keeps the incoming vertical speed and reflects the horizontal direction off the wall,
    /// scaling it to 0.3 of the full 3-D speed. For example, (0, 0, −20) striking a wall that runs
    /// along x gives (0, 0, 6).
    /// </summary>
    void CalcAfterCollision(float x1, float y1, float x2, float y2, BallFuncs.vector3 collisionVel, ref BallFuncs.vector3 reboundVel) {
        wallVec.Init(x2 - x1, 0, y2 - y1);
        wallVec = BallFuncs.BallMath.Vec3Normalize(ref wallVec);

        wallNormVec.Init(wallVec.x, 0, wallVec.z);
        coord.Init(0, 1, 0);
        wallNormVec = BallFuncs.BallMath.Vec3Cross(ref wallNormVec, ref coord);

        velVec.Init(collisionVel.x, 0, collisionVel.z);
        velVec = BallFuncs.BallMath.Vec3Normalize(ref velVec);

        // Flips the normal when its x has the same sign as the segment's midpoint x, and skips the
        // flip when either value is within float.Epsilon of 0. The reflection below is unaffected
        // by this sign, but the glancing-angle push further down depends on it.
        if ((float.Epsilon < System.Math.Abs(wallNormVec.x)) && (float.Epsilon < System.Math.Abs(x1 + x2)) && 0 < (x1 + x2) * wallNormVec.x) {
            wallNormVec.x *= -1;
            wallNormVec.y *= -1;
            wallNormVec.z *= -1;
        }

        // rebVel is the reversed unit direction, and mirroring it about the normal (2(r·n)n − r)
        // gives the incoming direction reflected off the wall.
        BallFuncs.vector3 rebVel = velVec * (-1.0f);
        float tempf = BallFuncs.BallMath.Vec3Dot(ref rebVel, ref wallNormVec);

        BallFuncs.vector3 refVelXZ;
        refVelXZ.x = 2 * tempf * wallNormVec.x - rebVel.x;
        refVelXZ.y = 2 * tempf * wallNormVec.y - rebVel.y;
        refVelXZ.z = 2 * tempf * wallNormVec.z - rebVel.z;

        float len = BallFuncs.BallMath.Vec3Length(ref collisionVel);
        reboundVel.x = refVelXZ.x * 0.3f * len;
        reboundVel.y = collisionVel.y;
        reboundVel.z = refVelXZ.z * 0.3f * len;

        BallFuncs.vector3 dirReboundVel = BallFuncs.BallMath.Vec3Normalize(ref reboundVel);

        // A rebound within about 25.8° of the wall (|cos| above 0.9) is pushed away by adding
        // twice the normal to its direction, then rescaled to 1.5 times its previous length, which
        // includes the vertical part.
        if (0.9f < System.Math.Abs(BallFuncs.BallMath.Vec3Dot(ref wallVec, ref dirReboundVel))) {
            BallFuncs.vector3 seedVec = new BallFuncs.vector3();
            seedVec.x = dirReboundVel.x + wallNormVec.x * 2;
            seedVec.y = dirReboundVel.y + wallNormVec.y * 2;
            seedVec.z = dirReboundVel.z + wallNormVec.z * 2;

            BallFuncs.vector3 newVel = BallFuncs.BallMath.Vec3Normalize(ref seedVec);
            float reboundVelLen = BallFuncs.BallMath.Vec3Length(ref reboundVel);
            reboundVel.x = newVel.x * reboundVelLen * 1.5f;
            reboundVel.y = collisionVel.y;
            reboundVel.z = newVel.z * reboundVelLen * 1.5f;
        }
    }


    /// <summary>
    /// Applies the same reflection as CalcAfterCollision, after first making the normal point
    /// toward negative z; it also leaves the reversed incoming direction in the velocity scratch
    /// field, and it has no glancing-angle push.
    /// </summary>
    BallFuncs.vector3 CalcReboundVel(BallFuncs.vector3 wallNormVec, BallFuncs.vector3 collisionVel) {
        colVel.Init(collisionVel.x, 0, collisionVel.z);
        velVec = BallFuncs.BallMath.Vec3Normalize(ref colVel);

        if (0 < wallNormVec.z) {
            wallNormVec *= -1;
        }

        BallFuncs.vector3 rebVel = velVec = velVec * (-1.0f);
        float tempf = 2 * BallFuncs.BallMath.Vec3Dot(ref rebVel, ref wallNormVec);

        BallFuncs.vector3 refVelXZ = wallNormVec * tempf - rebVel;

        float len = BallFuncs.BallMath.Vec3Length(ref collisionVel);
        BallFuncs.vector3 reboundVel;
        reboundVel.x = refVelXZ.x * 0.3f * len;
        reboundVel.y = collisionVel.y;
        reboundVel.z = refVelXZ.z * 0.3f * len;
        
        return reboundVel;
    }

    public FenceFuncs.CheckFenceData CheckFence_Hit(BallFuncs.vector3 startPos, BallFuncs.vector3 vel, BallFuncs.vector3 wind_vel, float gravity) {
        fenceData.Clear();

        FenceFuncs.CheckFenceResult result = CheckOverFence(ref aFenceDataMap, startPos, vel, wind_vel, gravity);
        fenceData.flag = result.result_code;
        BallFuncs.vector3 totalVel = vel + wind_vel;

        if ((fenceData.flag == BallFuncs.eFenceResult.OVER_Fence) || (fenceData.flag == BallFuncs.eFenceResult.Slim_Over_Fence)) {
            fenceData.collisionPoint = result.collisionpos;
            fenceData.collisionTime = result.time;
            fenceData.reboundVel.Zero();
        } else if (fenceData.flag == BallFuncs.eFenceResult.COLLISION_TO_Fence) {
            SetAngleLastCollide(result.nAngleLastCollide);

            fenceData.collisionPoint = result.collisionpos;
            fenceData.collisionTime = result.time;
            fenceData.reboundVel.Zero();

            // The impact velocity used for the rebound is vel + wind_vel, with gravity × time
            // subtracted from y and x and z left unchanged.
            tempTotalVel.Init(totalVel.x, totalVel.y - gravity * result.time, totalVel.z);

            CalcAfterCollision(result.fence1.x, result.fence1.z, result.fence2.x, result.fence2.z, tempTotalVel, ref fenceData.reboundVel);
        } else {
            fenceData.collisionPoint.Zero();
            fenceData.collisionTime = 100000;
            fenceData.reboundVel.Zero();
        }

        return fenceData;
    }


    /// <summary>
    /// accel acts as a deceleration, so the ball can roll at most distThreshold = len² / (2·accel)
    /// horizontally; for example, speed 10 with accel 5 gives 10. With accel near 0, the limit is
    /// len × effective_time instead. A negative accel makes the limit negative, so no collision is
    /// reported.
    /// </summary>
    public FenceFuncs.CheckFenceData CheckFence_Bound(BallFuncs.vector3 vecInitHitPos, BallFuncs.vector3 startPos, BallFuncs.vector3 vel, float gravity, float accel, float effective_time) {
        refDir.Init(startPos.x - vecInitHitPos.x, 0, startPos.z - vecInitHitPos.z);
        BallFuncs.vector3 dir = BallFuncs.BallMath.Vec3Normalize(ref refDir);

        float x1 = 0;
        float z1 = 0;
        float x2 = 0;
        float z2 = 0;
        float y1 = 0;
        float y2 = 0;
        float len = BallFuncs.BallMath.GetLength(vel.x, vel.z);
        float distThreshold = 0;

        float tempf = System.Math.Abs(accel);
        if (tempf >= float.Epsilon) {
            distThreshold = len * len / (2.0f * accel);
        } else {
            distThreshold = len * effective_time;
        }

        ushort nAngle;

        // dir only chooses the first segment tried, while the path line and the behind-start test
        // in FindCollisionPt come from vel.
        ushort uangleLastCollide = (ushort)angleLastCollide;
        if (FENCE_ANGLE_INVALID != uangleLastCollide) {
            nAngle = FindCollisionPt(startPos, dir, vel, ref x1, ref y1, ref z1, ref x2, ref y2, ref z2, ref collisionPoint, uangleLastCollide, (ushort)FENCE_ANGLE_INVALID);
        } else {
            nAngle = FindCollisionPt(startPos, dir, vel, ref x1, ref y1, ref z1, ref x2, ref y2, ref z2, ref collisionPoint, (ushort)FENCE_ANGLE_INVALID, (ushort)FENCE_ANGLE_INVALID);
        }

        float dist_hit_to_fence = BallFuncs.BallMath.GetLength(collisionPoint.x - startPos.x, collisionPoint.z - startPos.z);

        fenceData.Clear();
        fenceData.reboundVel.Zero();

        // A collision counts only when the fence is nearer than the stopping distance, and when
        // accel is positive this also keeps len² − 2·accel·dist positive for the square root
        // below.
        if (distThreshold > dist_hit_to_fence) {
            float time;
            BallFuncs.vector3 newVel;

            if (System.Math.Abs(accel) < float.Epsilon) {
                time = dist_hit_to_fence / len;

                newVel = vel;
                newVel.y = vel.y - gravity * time;
            } else {
                float saturatedVelAngle = BallFuncs.BallUtil.CalcSaturatedVelocityAngle(vel);
                tempf = len * len - 2.0f * accel * dist_hit_to_fence;
                // Solves dist = len·t − accel·t²/2 for the earlier root; for example, len 10,
                // accel 5 and dist 7.5 give sqrt(25) = 5 and t = 1.
                time = (len - (float)System.Math.Sqrt(tempf)) / accel;

                // The impact speed drops by a fixed 7.0 per unit of time rather than by accel, so
                // the example above leaves a speed of 3; the vertical speed is set to 0.
                float up = len - 7.0f * time;

                newVel.x = up * (float)System.Math.Cos(saturatedVelAngle);
                newVel.y = 0.0f;
                newVel.z = up * (float)System.Math.Sin(saturatedVelAngle);
            }

            fenceData.flag = BallFuncs.eFenceResult.COLLISION_TO_Fence;
            fenceData.collisionTime = time;

            // The impact height follows the ballistic formula and is floored at 0.
            tempf = startPos.y + (vel.y * time - 0.5f * gravity * time * time);
            collisionPoint.y = (float)System.Math.Max(tempf, 0.0f);
            fenceData.collisionPoint = collisionPoint;
            CalcAfterCollision(x1, z1, x2, z2, newVel, ref fenceData.reboundVel);

            SetAngleLastCollide(nAngle);

            return fenceData;
        }

        fenceData.flag = BallFuncs.eFenceResult.NOT_COLLISION;
        fenceData.collisionPoint.Zero();
        fenceData.collisionTime = 100000;
        fenceData.reboundVel.Zero();

        return fenceData;
    }


    /// <summary>
    /// Finds where the horizontal path crosses the fence and how high the ball is there, then
    /// classifies the result; nAngleLastCollide is recorded whatever the outcome. Both ignore
    /// angles are 0 here, so a segment whose lower key is 0 is never accepted.
    /// </summary>
    public FenceFuncs.CheckFenceResult CheckOverFence(ref System.Collections.Generic.SortedDictionary<ushort, FenceFuncs.FenceData> fence, BallFuncs.vector3 startPos, BallFuncs.vector3 vel,
                                                      BallFuncs.vector3 wind_vel, float gravity) {
        fenceResult.Clear();

        float x1 = 0;
        float y1 = 0;
        float z1 = 0;
        float x2 = 0;
        float y2 = 0;
        float z2 = 0;

        tempDir.Init(vel.x, 0, vel.z);
        BallFuncs.vector3 dir = BallFuncs.BallMath.Vec3Normalize(tempDir);
        ushort nAngle = FindCollisionPt(startPos, dir, vel, ref x1, ref y1, ref z1, ref x2, ref y2, ref z2, ref collisionPoint, 0, 0);

        fenceResult.nAngleLastCollide = nAngle;

        float dist_hit_to_fence = BallFuncs.BallMath.GetLength(collisionPoint.x - startPos.x, collisionPoint.z - startPos.z);
        float velxzlen = BallFuncs.BallMath.GetLength(vel.x, vel.z);

        // The time assumes constant horizontal speed: the distance to the crossing divided by the
        // x-z speed.
        float collisionTime = dist_hit_to_fence / velxzlen;
        float cp_y = startPos.y + vel.y * collisionTime - gravity * 0.5f * collisionTime * collisionTime;

        float dlen1 = BallFuncs.BallMath.GetLength(x1 - collisionPoint.x, z1 - collisionPoint.z);
        float dlen2 = BallFuncs.BallMath.GetLength(x2 - collisionPoint.x, z2 - collisionPoint.z);
        float dlen3 = BallFuncs.BallMath.GetLength(x1 - x2, z1 - z2);
        // Each end point's height is weighted by the distance to the other end; for example,
        // heights 3 and 5, with the crossing a quarter of the way from the first point, give
        // 3·0.75 + 5·0.25 = 3.5.
        float fence_height = (y1 * dlen2) / dlen3 + (y2 * dlen1) / dlen3;

        if (cp_y > fence_height) {
            // Slim_Over_Fence requires the ball to be no more than 5 above the fence and below 10;
            // for example, with a fence of 3.5, a height of 7 is slim, while 9 exceeds 8.5 and
            // gives OVER_Fence.
            if ((cp_y <= fence_height + 5.0f) && (cp_y < 10.0f)) {
                fenceResult.result_code = BallFuncs.eFenceResult.Slim_Over_Fence;
            } else {
                fenceResult.result_code = BallFuncs.eFenceResult.OVER_Fence;
            }

            fenceResult.collisionpos.Init(collisionPoint.x, cp_y, collisionPoint.z);
            fenceResult.fence1.Init(x1, y1, z1);
            fenceResult.fence2.Init(x2, y2, z2);
            fenceResult.time = collisionTime;
        } else if (cp_y >= 0) {
            fenceResult.result_code = BallFuncs.eFenceResult.COLLISION_TO_Fence;
            fenceResult.collisionpos.Init(collisionPoint.x, cp_y, collisionPoint.z);
            fenceResult.fence1.Init(x1, y1, z1);
            fenceResult.fence2.Init(x2, y2, z2);
            fenceResult.time = collisionTime;
        } else {
            fenceResult.result_code = BallFuncs.eFenceResult.NOT_COLLISION;
            fenceResult.collisionpos.Zero();
            fenceResult.fence1.Zero();
            fenceResult.fence2.Zero();
            fenceResult.time = collisionTime;
        }

        return fenceResult;
    }


    /// <summary>
    /// Starting from the segment around dir's angle, intersects the path line with one segment
    /// after another in ascending key order, wrapping from the largest key to the smallest. It
    /// accepts the first intersection that lies within the segment's bounding box, whose lower key
    /// is not ignored, and that is not behind startPos. After as many tries as the table has keys,
    /// collisionPoint and the returned angle1 hold the last attempt.
    /// </summary>
    ushort FindCollisionPt(BallFuncs.vector3 startPos, BallFuncs.vector3 dir, BallFuncs.vector3 vel, ref float x1, ref float y1, ref float z1, ref float x2, ref float y2, ref float z2,
                           ref BallFuncs.vector3 collisionPoint, ushort nAngleIgnore1, ushort nAngleIgnore2) {
        float angleVec = BallFuncs.BallMath.CalcAngleFromVec(dir);
        fence1.Clear();
        fence2.Clear();
        angle1 = 0;
        angle2 = 0;

        GetTwoFenceNodeAroundByRad(angleVec);

        // Keys are converted to radians via PI/180 and offset by PI before taking sin and cos;
        // taking PI as π, key 0 at len 100 lands at (0, −100) and key 90 lands at (−100, 0).
        x1 = fence1.len * (float)System.Math.Sin(angle1 * BallFunc.PI / 180.0f + BallFunc.PI);
        y1 = fence1.height;
        z1 = fence1.len * (float)System.Math.Cos(angle1 * BallFunc.PI / 180.0f + BallFunc.PI);
        x2 = fence2.len * (float)System.Math.Sin(angle2 * BallFunc.PI / 180.0f + BallFunc.PI);
        y2 = fence2.height;
        z2 = fence2.len * (float)System.Math.Cos(angle2 * BallFunc.PI / 180.0f + BallFunc.PI);

        float incB = 0;

        if (System.Math.Abs(vel.x) >= float.Epsilon) {
            // incB is the path's slope dz/dx; when vel.x is near 0, the path is treated instead as
            // the vertical line x = startPos.x.
            incB = vel.z / vel.x;
        }

        int nTryCount = 0;
        bool bUnfind = true;

        while (bUnfind) {
            nTryCount++;

            if (System.Math.Abs(vel.x) >= float.Epsilon) {
                FindSolution(startPos.x, startPos.z, incB, x1, z1, x2, z2, ref collisionPoint.x, ref collisionPoint.z);
            } else {
                FindSolutionForUselessInc(startPos.x, startPos.z, x1, z1, x2, z2, ref collisionPoint.x, ref collisionPoint.z);
            }

            float min_x = (float)System.Math.Min(x1, x2) - float.Epsilon;
            float max_x = (float)System.Math.Max(x1, x2) + float.Epsilon;
            float min_z = (float)System.Math.Min(z1, z2) - float.Epsilon;
            float max_z = (float)System.Math.Max(z1, z2) + float.Epsilon;

            if ((collisionPoint.x >= min_x) && (collisionPoint.x <= max_x) && (collisionPoint.z >= min_z) && (collisionPoint.z <= max_z)) {
                bool bIgnoreFence = false;

                if ((nAngleIgnore1 == angle1) || (nAngleIgnore2 == angle1)) {
                    bIgnoreFence = true;
                }

                // Each axis's time to the intersection must not be negative beyond float.Epsilon,
                // since that would place the point behind startPos; an axis whose velocity is near
                // 0 is not tested.
                if (System.Math.Abs(vel.x) >= float.Epsilon) {
                    if (System.Math.Abs(vel.z) >= float.Epsilon) {
                        float timeOnX = (collisionPoint.x - startPos.x) / vel.x;
                        float timeOnZ = (collisionPoint.z - startPos.z) / vel.z;

                        if (timeOnX < -float.Epsilon || timeOnZ < -float.Epsilon) {
                            bIgnoreFence = true;
                        }
                    } else {
                        float timeOnX = (collisionPoint.x - startPos.x) / vel.x;

                        if (timeOnX < -float.Epsilon) {
                            bIgnoreFence = true;
                        }
                    }
                } else if (System.Math.Abs(vel.z) >= float.Epsilon) {
                    float timeOnZ = (collisionPoint.z - startPos.z) / vel.z;

                    if (timeOnZ < -float.Epsilon) {
                        bIgnoreFence = true;
                    }
                }

                if (!bIgnoreFence) {
                    bUnfind = false;
                    break;
                }
            }

            if (nTryCount >= aFenceDataMap.Count) {
                break;
            }

            // Passing angle2 makes it the next segment's lower key, with the key after it becoming
            // the new angle2.
            GetTwoFenceNodeAroundByDeg(angle2);

            x1 = fence1.len * (float)System.Math.Sin(angle1 * BallFunc.PI / 180.0f + BallFunc.PI);
            y1 = fence1.height;
            z1 = fence1.len * (float)System.Math.Cos(angle1 * BallFunc.PI / 180.0f + BallFunc.PI);
            x2 = fence2.len * (float)System.Math.Sin(angle2 * BallFunc.PI / 180.0f + BallFunc.PI);
            y2 = fence2.height;
            z2 = fence2.len * (float)System.Math.Cos(angle2 * BallFunc.PI / 180.0f + BallFunc.PI);
        }

        return angle1;
    }


    void GetTwoFenceNodeAroundByVec(BallFuncs.vector3 vecAngle) {
        float angle = BallFuncs.BallMath.CalcAngleFromVec(vecAngle);
        GetTwoFenceNodeAroundByRad(angle);
    }


    /// <summary>
    /// Brings the angle into [0, 2·PI), since C#'s % keeps the dividend's sign, then converts it to
    /// degrees, truncates, and adds 1; for example, 57.3 degrees becomes 58.
    /// </summary>
    void GetTwoFenceNodeAroundByRad(float fAngle) {
        float angle = fAngle % (BallFunc.PI * 2);

        if (angle < 0) {
            angle += BallFunc.PI * 2;
        }

        float rad = BallFunc.RadianToDegree(angle);
        int nAngle = (int)rad + 1;

        GetTwoFenceNodeAroundByDeg(nAngle);
    }


    /// <summary>
    /// Out-of-range angles wrap, so one above the largest key becomes the smallest and one below
    /// the smallest becomes the largest; with a non-empty table, angle1 is therefore always set.
    /// angle1 becomes the greatest key not above the angle and angle2 the next key, and with no
    /// next key the pair becomes (largest, smallest). With keys 10, 20 and 30, the angle 25 gives
    /// (20, 30), both 30 and 5 give (30, 10), and 35 gives (10, 20).
    /// </summary>
    void GetTwoFenceNodeAroundByDeg(int nAngle) {
        int nMinAngle = 360;
        int nMaxAngle = 0;

        System.Collections.Generic.SortedDictionary<ushort, FenceFuncs.FenceData>.Enumerator it = aFenceDataMap.GetEnumerator();
        while (it.MoveNext()) {
            if (nMinAngle > it.Current.Key) {
                nMinAngle = it.Current.Key;
            }

            if (nMaxAngle < it.Current.Key) {
                nMaxAngle = it.Current.Key;
            }
        }

        int iAngle = nAngle;

        if (iAngle > nMaxAngle) {
            iAngle = nMinAngle;
        } else if (iAngle < nMinAngle) {
            iAngle = nMaxAngle;
        }

        it = aFenceDataMap.GetEnumerator();
        while (it.MoveNext()) {
            if (iAngle < it.Current.Key) {
                angle2 = it.Current.Key;
                break;
            } else {
                angle1 = it.Current.Key;
                angle2 = it.Current.Key;
            }
        }

        if (nMaxAngle == angle1) {
            angle1 = (ushort)nMaxAngle;
            angle2 = (ushort)nMinAngle;
        }

        aFenceDataMap.TryGetValue(angle1, out fence1);
        aFenceDataMap.TryGetValue(angle2, out fence2);
    }


    /// <summary>
    /// Intersects the line through (x0, z0) with slope incB and the line through the two fence
    /// points; for example, start (0, 0) with slope 1 and points (0, 10) and (10, 0) (slope −1)
    /// meet at (5, 5). A finite result needs x1 ≠ x2 and the two slopes to differ.
    /// </summary>
    void FindSolution(float x0, float z0, float incB, float x1, float z1, float x2, float z2, ref float xSol, ref float zSol) {
        float incBI = (z2 - z1) / (x2 - x1);
        xSol = (z1 - z0 + incB * x0 - incBI * x1) / (incB - incBI);
        zSol = z0 + incB * (xSol - x0);
    }


    /// <summary>
    /// Computes the same intersection for the vertical path x = x0 by reading z off the fence line
    /// at x0; for example, x0 = 2 with points (0, 10) and (10, 0) gives z = 8.
    /// </summary>
    void FindSolutionForUselessInc(float x0, float z0, float x1, float z1, float x2, float z2, ref float xSol, ref float zSol) {
        float incBI = (z2 - z1) / (x2 - x1);
        xSol = x0;
        zSol = incBI * (x0 - x1) + z1;
    }


    /// <summary>
    /// The value is stored as an int, but CheckFence_Bound casts it to ushort before using it.
    /// </summary>
    public void SetAngleLastCollide(int val) {
        angleLastCollide = val;
    }
}
