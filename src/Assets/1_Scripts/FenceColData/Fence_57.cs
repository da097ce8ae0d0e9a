/*
 * Builds a Fence from 67 fixed points in ascending order of the first component, from 6.43471 to
 * 353.827. The third component is laid out roughly as a mirror image: 5.734 at both ends, a band
 * between about 4.2 and 5.9 on each side, and a flat 2.5 across the 29 middle rows from index 18
 * to index 46. The 180.000 row, index 32, sits inside that flat run.
 */
using FenceFuncs;

namespace FenceColData
{
    partial class Fence
    {
        public static Fence createFence57()
        {
            Fence t = new Fence();
            // Must match both the array length and the 67 assignments below.
            t.size = 67;
            t.data = new BallFuncs.vector3[67];
            int nCount = 0;
            t.data[nCount++] = new BallFuncs.vector3(6.43471f, 28.6986f, 5.734f);
            t.data[nCount++] = new BallFuncs.vector3(19.0357f, 29.3801f, 5.734f);
            t.data[nCount++] = new BallFuncs.vector3(30.7118f, 30.491f, 5.734f);
            t.data[nCount++] = new BallFuncs.vector3(42.2225f, 31.7817f, 5.734f);
            // Index 4, at 5.08955, is the single step between the 5.734 of the first four rows and
            // the 4.275 run that follows.
            t.data[nCount++] = new BallFuncs.vector3(57.4184f, 29.7162f, 5.08955f);
            t.data[nCount++] = new BallFuncs.vector3(69.8106f, 27.3201f, 4.275f);
            t.data[nCount++] = new BallFuncs.vector3(79.9991f, 28.7211f, 4.275f);
            t.data[nCount++] = new BallFuncs.vector3(89.0109f, 31.0668f, 4.275f);
            t.data[nCount++] = new BallFuncs.vector3(96.4517f, 34.0299f, 4.275f);
            t.data[nCount++] = new BallFuncs.vector3(102.244f, 37.2426f, 4.275f);
            // Index 10 rises to 5.851, above both neighbours; index 55 further on carries the same
            // value.
            t.data[nCount++] = new BallFuncs.vector3(106.072f, 40.5066f, 5.851f);
            t.data[nCount++] = new BallFuncs.vector3(112.878f, 40.6247f, 4.531f);
            t.data[nCount++] = new BallFuncs.vector3(117.546f, 45.8906f, 4.531f);
            t.data[nCount++] = new BallFuncs.vector3(122.763f, 50.1225f, 4.531f);
            // Between index 13 and index 14 the second component jumps from 50.1225 to 72.2105,
            // while the first component moves only about 3.5.
            t.data[nCount++] = new BallFuncs.vector3(126.3f, 72.2105f, 4.202f);
            t.data[nCount++] = new BallFuncs.vector3(128.064f, 78.282f, 4.202f);
            t.data[nCount++] = new BallFuncs.vector3(130.828f, 90.0546f, 4.635f);
            t.data[nCount++] = new BallFuncs.vector3(131.893f, 95.62f, 4.936f);
            // The third component falls from 4.936 to 2.5 while the first component advances only
            // 0.178, from 131.893 to 132.071. The second component also dips, from 95.62 to
            // 95.3267. Index 47 repeats this step in reverse.
            t.data[nCount++] = new BallFuncs.vector3(132.071f, 95.3267f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(134.934f, 95.0198f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(138.744f, 98.2843f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(142.384f, 101.348f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(145.840f, 104.271f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(149.294f, 107.05f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(152.661f, 109.512f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(155.923f, 111.759f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(159.233f, 113.903f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(162.541f, 115.574f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(165.761f, 117.064f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(169.155f, 118.22f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(172.647f, 119.058f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(176.228f, 119.66f, 2.5f);
            // Index 32 sits at exactly 180.000 and carries the largest second component in the
            // table, 120.004.
            t.data[nCount++] = new BallFuncs.vector3(180.000f, 120.004f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(183.742f, 119.686f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(187.353f, 119.125f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(190.789f, 118.272f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(194.155f, 117.058f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(197.506f, 115.604f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(200.764f, 113.99f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(204.116f, 112.023f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(207.415f, 109.746f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(210.737f, 107.23f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(214.239f, 104.589f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(217.530f, 101.621f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(221.268f, 98.4104f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(225.063f, 95.1762f, 2.5f);
            t.data[nCount++] = new BallFuncs.vector3(227.836f, 95.21f, 2.5f);
            // Index 47 jumps back from 2.5 to 4.936 over a 0.328 step in the first component,
            // mirroring the drop from index 17 to 18.
            t.data[nCount++] = new BallFuncs.vector3(228.164f, 95.7135f, 4.936f);
            t.data[nCount++] = new BallFuncs.vector3(229.211f, 89.9314f, 4.635f);
            t.data[nCount++] = new BallFuncs.vector3(230.430f, 84.0747f, 4.202f);
            // Between index 49 and index 50 the second component falls from 84.0747 to 64.2442,
            // the reverse of the jump between indices 13 and 14.
            t.data[nCount++] = new BallFuncs.vector3(231.290f, 64.2442f, 4.531f);
            t.data[nCount++] = new BallFuncs.vector3(234.865f, 54.7868f, 4.531f);
            t.data[nCount++] = new BallFuncs.vector3(237.190f, 50.2404f, 4.531f);
            t.data[nCount++] = new BallFuncs.vector3(242.479f, 45.9494f, 4.531f);
            t.data[nCount++] = new BallFuncs.vector3(247.340f, 40.5740f, 4.531f);
            t.data[nCount++] = new BallFuncs.vector3(253.795f, 40.5214f, 5.851f);
            t.data[nCount++] = new BallFuncs.vector3(257.809f, 37.1582f, 4.275f);
            t.data[nCount++] = new BallFuncs.vector3(263.951f, 33.8283f, 4.275f);
            t.data[nCount++] = new BallFuncs.vector3(271.366f, 30.9376f, 4.275f);
            t.data[nCount++] = new BallFuncs.vector3(280.180f, 28.7363f, 4.275f);
            t.data[nCount++] = new BallFuncs.vector3(290.660f, 27.3415f, 4.275f);
            t.data[nCount++] = new BallFuncs.vector3(301.749f, 29.3352f, 4.275f);
            // Index 62 returns to 5.734, and the last five rows keep that value.
            t.data[nCount++] = new BallFuncs.vector3(311.391f, 32.1931f, 5.734f);
            t.data[nCount++] = new BallFuncs.vector3(317.530f, 31.7542f, 5.734f);
            t.data[nCount++] = new BallFuncs.vector3(329.430f, 30.5240f, 5.734f);
            t.data[nCount++] = new BallFuncs.vector3(340.664f, 29.3794f, 5.734f);
            t.data[nCount++] = new BallFuncs.vector3(353.827f, 28.8040f, 5.734f);
            return t;
        }
    }
}
