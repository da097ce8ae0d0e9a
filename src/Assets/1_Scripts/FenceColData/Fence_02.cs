/*
 * Builds one Fence from a fixed table of 55 three-component points, written in strictly ascending
 * order of the first component, from 13.0182 up to 359.931. The factory allocates the array, fills
 * it in order through a running index and returns a new instance on each call, so callers never
 * share one array between calls. The size and data fields declared here are the storage that every
 * createFence factory of the partial class fills.
 */
using FenceFuncs;

namespace FenceColData
{
    partial class Fence
    {
        /// <summary>
        /// Count of valid entries in data. Nothing ties it to data.Length, so every factory sets it
        /// by hand to the same number it allocates; here that number is 55.
        /// </summary>
        public int size;
        /// <summary>
        /// Point table in insertion order; index 0 is the first row the factory writes.
        /// </summary>
        public BallFuncs.vector3[] data;

        /// <summary>
        /// If a row is added without raising both 55s, the extra assignment throws
        /// IndexOutOfRangeException. If a row is removed, the last slot keeps its default value
        /// while size still reports 55.
        /// </summary>
        public static Fence createFence02() 
        {
            Fence t = new Fence();
            t.size = 55;
            t.data = new BallFuncs.vector3[55];
            // The post-increment writes each row at the current index, starting at 0, so the row
            // order in the source is the index order in data.
            int nCount = 0;
            t.data[nCount++] = new BallFuncs.vector3(13.0182f, 27.6702f, 5.92145f);
            t.data[nCount++] = new BallFuncs.vector3(25.2803f, 28.889f, 5.92145f);
            t.data[nCount++] = new BallFuncs.vector3(36.7026f, 30.7342f, 5.92145f);
            t.data[nCount++] = new BallFuncs.vector3(46.7166f, 33.25f, 5.92145f);
            t.data[nCount++] = new BallFuncs.vector3(56.0138f, 36.4959f, 5.92145f);
            // The third component leaves the 5.92145 run here, dropping to 3.79657. It stays
            // between about 1.2 and 3.8 until index 15 returns to 5.931.
            t.data[nCount++] = new BallFuncs.vector3(64.5672f, 28.2706f, 3.79657f);
            t.data[nCount++] = new BallFuncs.vector3(85.2439f, 27.5623f, 2.7699f);
            t.data[nCount++] = new BallFuncs.vector3(99.4322f, 32.641f, 1.9726f);
            t.data[nCount++] = new BallFuncs.vector3(109.465f, 38.4528f, 1.22894f);
            t.data[nCount++] = new BallFuncs.vector3(110.402f, 38.6205f, 1.64777f);
            t.data[nCount++] = new BallFuncs.vector3(118.411f, 41.6152f, 3.13727f);
            t.data[nCount++] = new BallFuncs.vector3(123.228f, 48.6399f, 3.13727f);
            t.data[nCount++] = new BallFuncs.vector3(128.185f, 59.4387f, 3.13727f);
            t.data[nCount++] = new BallFuncs.vector3(131.624f, 70.3848f, 3.13727f);
            t.data[nCount++] = new BallFuncs.vector3(133.234f, 77.9911f, 3.13727f);
            t.data[nCount++] = new BallFuncs.vector3(134.12f, 94.1244f, 5.93100f);
            t.data[nCount++] = new BallFuncs.vector3(135.014f, 94.9774f, 5.93100f);
            t.data[nCount++] = new BallFuncs.vector3(136.065f, 96.1014f, 5.93100f);
            // Index 18 carries 6.94794 in the third component, above the 5.931 of its neighbours.
            t.data[nCount++] = new BallFuncs.vector3(137.181f, 96.8295f, 6.94794f);
            t.data[nCount++] = new BallFuncs.vector3(138.079f, 97.6795f, 5.93100f);
            t.data[nCount++] = new BallFuncs.vector3(142.208f, 100.988f, 5.93100f);
            t.data[nCount++] = new BallFuncs.vector3(146.74f, 104.247f, 5.93100f);
            t.data[nCount++] = new BallFuncs.vector3(150.963f, 107.559f, 5.93100f);
            t.data[nCount++] = new BallFuncs.vector3(155.953f, 110.579f, 5.93100f);
            t.data[nCount++] = new BallFuncs.vector3(161.302f, 113.507f, 5.93100f);
            t.data[nCount++] = new BallFuncs.vector3(166.647f, 115.564f, 5.93100f);
            t.data[nCount++] = new BallFuncs.vector3(171.968f, 117.017f, 5.93100f);
            t.data[nCount++] = new BallFuncs.vector3(177.231f, 117.824f, 5.93100f);
            // Index 28 sits at exactly 180.000 in the first component and holds the largest second
            // component of the table, 118.105. The rows on either side fall away from it, to
            // 117.824 and 117.923.
            t.data[nCount++] = new BallFuncs.vector3(180.000f,118.105f, 5.93097f);
            t.data[nCount++] = new BallFuncs.vector3(182.807f, 117.923f, 5.93097f);
            t.data[nCount++] = new BallFuncs.vector3(188.047f, 117.183f, 5.93097f);
            t.data[nCount++] = new BallFuncs.vector3(193.418f, 115.744f, 5.93097f);
            t.data[nCount++] = new BallFuncs.vector3(198.773f, 113.623f, 5.93097f);
            t.data[nCount++] = new BallFuncs.vector3(204.118f, 110.771f, 5.93097f);
            t.data[nCount++] = new BallFuncs.vector3(209.022f, 107.782f, 5.93097f);
            t.data[nCount++] = new BallFuncs.vector3(213.488f, 104.165f, 5.93097f);
            t.data[nCount++] = new BallFuncs.vector3(217.861f, 101.122f, 5.93097f);
            t.data[nCount++] = new BallFuncs.vector3(221.835f, 97.995f, 5.93097f);
            t.data[nCount++] = new BallFuncs.vector3(225.055f, 95.1777f, 5.93097f);
            t.data[nCount++] = new BallFuncs.vector3(226.091f, 93.8194f, 1.39825f);
            t.data[nCount++] = new BallFuncs.vector3(228.395f, 70.5152f, 3.02863f);
            t.data[nCount++] = new BallFuncs.vector3(230.621f, 63.1168f, 3.02863f);
            t.data[nCount++] = new BallFuncs.vector3(234.891f, 52.1229f, 3.02863f);
            t.data[nCount++] = new BallFuncs.vector3(241.624f, 41.6496f, 3.02863f);
            t.data[nCount++] = new BallFuncs.vector3(249.549f, 38.9197f, 3.02863f);
            t.data[nCount++] = new BallFuncs.vector3(254.852f, 35.258f, 1.27472f);
            t.data[nCount++] = new BallFuncs.vector3(260.03f, 32.5474f, 1.27472f);
            t.data[nCount++] = new BallFuncs.vector3(275.668f, 27.383f, 2.87958f);
            t.data[nCount++] = new BallFuncs.vector3(294.672f, 25.0624f, 3.58307f);
            // Index 49 has the table's largest third component, 9.53668. After it, the final five
            // rows return to 5.92145.
            t.data[nCount++] = new BallFuncs.vector3(303.554f, 36.6996f, 9.53668f);
            t.data[nCount++] = new BallFuncs.vector3(313.365f, 33.2952f, 5.92145f);
            t.data[nCount++] = new BallFuncs.vector3(323.689f, 30.8291f, 5.92145f);
            t.data[nCount++] = new BallFuncs.vector3(334.855f, 28.9791f, 5.92145f);
            t.data[nCount++] = new BallFuncs.vector3(347.119f, 27.6596f, 5.92145f);
            t.data[nCount++] = new BallFuncs.vector3(359.931f, 27.2397f, 5.92145f);
            return t;
        }
    }
}
