/*
 * Builds a Fence from 39 fixed points whose first and second components match those of
 * createFence53 row for row, in ascending order of the first component. Only the third component
 * differs. Most rows are 0.27714 or 0.27715 lower than their createFence53 counterparts, while
 * indices 17 to 23 differ by between 0.20525 and 0.36332.
 */
using FenceFuncs;

namespace FenceColData
{
    partial class Fence
    {
        public static Fence createFence65()
        {
            Fence t = new Fence();
            // size is set apart from the array; both must stay at 39, the number of rows below.
            t.size = 39;
            t.data = new BallFuncs.vector3[39];

            // Each row lands at nCount, which starts at 0 and ends at 39 after the last
            // assignment.
            int nCount = 0;
            t.data[nCount++] = new BallFuncs.vector3(0.034264f, 19.2484f, 6.34984f);
            t.data[nCount++] = new BallFuncs.vector3(18.878f, 19.6529f, 6.34984f);
            t.data[nCount++] = new BallFuncs.vector3(31.1245f, 19.9405f, 6.34984f);
            // The third component drops here from 6.34984 to 1.2191 and rises again, to 6.35912,
            // only on the last row.
            t.data[nCount++] = new BallFuncs.vector3(52.131f, 20.9669f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(66.3794f, 22.597f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(81.4805f, 25.7367f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(96.6764f, 30.8077f, 1.37877f);
            t.data[nCount++] = new BallFuncs.vector3(107.062f, 38.1835f, 1.37877f);
            t.data[nCount++] = new BallFuncs.vector3(114.547f, 46.878f, 1.37877f);
            t.data[nCount++] = new BallFuncs.vector3(119.46f, 55.3655f, 1.15953f);
            t.data[nCount++] = new BallFuncs.vector3(124.371f, 69.4802f, 1.15953f);
            t.data[nCount++] = new BallFuncs.vector3(127.895f, 84.4587f, 1.15953f);
            // Indices 12 to 25 hold the higher third-component band, between 2.66368 and 3.78404.
            t.data[nCount++] = new BallFuncs.vector3(135.096f, 97.905f, 3.70323f);
            t.data[nCount++] = new BallFuncs.vector3(137.554f, 100.267f, 3.72667f);
            t.data[nCount++] = new BallFuncs.vector3(147.558f, 105.482f, 3.72667f);
            t.data[nCount++] = new BallFuncs.vector3(157.505f, 114.932f, 3.72667f);
            t.data[nCount++] = new BallFuncs.vector3(165.729f, 127.3f, 3.72667f);
            t.data[nCount++] = new BallFuncs.vector3(173.796f, 124.292f, 2.75035f);
            // The 180.000 row, index 18, shares 2.66368 with the two rows after it. At the same
            // rows createFence53 has 3.027, 3.02000 and 3.027.
            t.data[nCount++] = new BallFuncs.vector3(180.000f, 123.607f, 2.66368f);
            t.data[nCount++] = new BallFuncs.vector3(187.507f, 124.676f, 2.66368f);
            t.data[nCount++] = new BallFuncs.vector3(194.083f, 127.437f, 2.66368f);
            t.data[nCount++] = new BallFuncs.vector3(197.819f, 121.257f, 3.78404f);
            t.data[nCount++] = new BallFuncs.vector3(204.954f, 112.097f, 3.78404f);
            t.data[nCount++] = new BallFuncs.vector3(215.219f, 103.603f, 3.74986f);
            t.data[nCount++] = new BallFuncs.vector3(222.264f, 100.228f, 3.74986f);
            t.data[nCount++] = new BallFuncs.vector3(224.766f, 97.8897f, 3.74986f);
            t.data[nCount++] = new BallFuncs.vector3(225.216f, 97.5559f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(230.417f, 93.4024f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(231.991f, 84.924f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(237.885f, 62.4907f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(240.465f, 55.4886f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(244.522f, 47.879f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(251.05f, 39.9291f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(261.745f, 31.8565f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(277.019f, 25.7612f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(294.119f, 22.4839f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(307.988f, 20.9203f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(324.435f, 20.0058f, 1.2191f);
            t.data[nCount++] = new BallFuncs.vector3(341.442f, 19.6015f, 6.35912f);
            return t;
        }
    }
}
