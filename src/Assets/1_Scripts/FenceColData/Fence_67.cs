/*
 * Builds a Fence from 87 fixed points in ascending order of the first component, from 0.000 to
 * 348.499. The third component is about 10.958 on the first seven and last five rows and mostly
 * 1.851 just inside those. It climbs through graded values to a flat 2.70000 across indices 20 to
 * 68, then steps back down on the far side. Each call returns a new instance with size equal to
 * the array length.
 */
using FenceFuncs;

namespace FenceColData
{
    partial class Fence
    {
        public static Fence createFence67() 
        {
            Fence t = new Fence();
            // Must equal both the array length below and the count of assignments; all three are
            // 87 here.
            t.size = 87;
            t.data = new BallFuncs.vector3[87];
            int nCount = 0;
            // Index 0 has a first component of exactly 0.000 and a third component of 10.9578,
            // while indices 1 to 6 use 10.9580.
            t.data[nCount++] = new BallFuncs.vector3(0.000f, 13.8425f, 10.9578f);
            t.data[nCount++] = new BallFuncs.vector3(11.0538f, 14.1037f, 10.9580f);
            t.data[nCount++] = new BallFuncs.vector3(21.4298f, 14.8700f, 10.9580f);
            t.data[nCount++] = new BallFuncs.vector3(33.9336f, 15.0293f, 10.9580f);
            t.data[nCount++] = new BallFuncs.vector3(45.3777f, 15.8174f, 10.9580f);
            t.data[nCount++] = new BallFuncs.vector3(54.8197f, 16.5754f, 10.9580f);
            t.data[nCount++] = new BallFuncs.vector3(63.2531f, 17.8321f, 10.9580f);
            // Index 7 drops the third component from 10.9580 to 1.8510, a step of about 9.1
            // between adjacent rows.
            t.data[nCount++] = new BallFuncs.vector3(74.0305f, 19.1702f, 1.8510f);
            t.data[nCount++] = new BallFuncs.vector3(87.4362f, 21.4555f, 1.8510f);
            t.data[nCount++] = new BallFuncs.vector3(97.1292f, 24.4893f, 1.8510f);
            t.data[nCount++] = new BallFuncs.vector3(101.890f, 26.4452f, 1.8510f);
            t.data[nCount++] = new BallFuncs.vector3(108.594f, 30.3817f, 1.8510f);
            t.data[nCount++] = new BallFuncs.vector3(113.454f, 34.6047f, 1.8510f);
            t.data[nCount++] = new BallFuncs.vector3(115.935f, 37.2927f, 1.8510f);
            // Index 14 breaks the pattern in two ways. Its second component, 53.4708, is above the
            // 46.4730 of index 15, so the second component does not rise steadily here. Its third
            // component, 2.15122, sits between two rows at 1.8510.
            t.data[nCount++] = new BallFuncs.vector3(120.351f, 53.4708f, 2.15122f);
            t.data[nCount++] = new BallFuncs.vector3(121.963f, 46.4730f, 1.8510f);
            // From index 16 the third component climbs through 2.30679, 2.46583, 2.55754 and
            // 2.62752 before reaching the 2.70000 plateau at index 20.
            t.data[nCount++] = new BallFuncs.vector3(126.374f, 66.1572f, 2.30679f);
            t.data[nCount++] = new BallFuncs.vector3(130.522f, 79.7242f, 2.46583f);
            t.data[nCount++] = new BallFuncs.vector3(132.152f, 86.7905f, 2.55754f);
            t.data[nCount++] = new BallFuncs.vector3(133.376f, 93.1397f, 2.62752f);
            // Across the 49 plateau rows, indices 20 to 68, the second component rises to about
            // 125 and falls again while the third stays fixed.
            t.data[nCount++] = new BallFuncs.vector3(134.339f, 98.7696f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(135.002f, 101.060f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(136.358f, 104.499f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(137.313f, 106.256f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(139.251f, 108.504f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(140.805f, 109.674f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(142.463f, 110.715f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(144.153f, 111.744f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(145.817f, 112.695f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(147.483f, 113.626f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(149.151f, 114.477f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(152.263f, 116.103f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(154.379f, 116.849f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(156.439f, 117.760f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(158.494f, 118.837f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(160.546f, 120.085f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(162.413f, 120.799f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(164.162f, 121.579f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(165.885f, 122.415f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(167.504f, 122.880f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(169.144f, 123.468f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(173.135f, 124.507f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(175.406f, 125.035f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(177.713f, 124.915f, 2.70000f);
            // Index 44 sits at exactly 180.000 with a second component of 125.000, but this is not
            // the table's largest. Indices 42 and 46 reach 125.035 and 125.037.
            t.data[nCount++] = new BallFuncs.vector3(180.000f, 125.000f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(182.157f, 124.905f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(184.594f, 125.037f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(186.929f, 124.452f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(189.268f, 124.097f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(190.835f, 123.454f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(192.432f, 122.887f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(194.113f, 122.409f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(197.568f, 120.783f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(199.455f, 120.083f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(201.617f, 118.771f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(203.585f, 117.746f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(205.599f, 116.865f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(207.726f, 116.128f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(209.162f, 115.330f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(210.847f, 114.478f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(212.513f, 113.631f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(214.181f, 112.694f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(217.474f, 110.741f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(219.178f, 109.617f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(220.760f, 108.475f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(222.685f, 106.240f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(223.623f, 104.515f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(224.999f, 101.048f, 2.70000f);
            t.data[nCount++] = new BallFuncs.vector3(225.640f, 98.7064f, 2.70000f);
            // After the plateau ends at index 68, the third component steps down through 2.62549,
            // 2.53652, 2.44825 and three rows of 2.18696 to 1.851 at index 75. These values are
            // close to, but not equal to, the climbing values on the other side.
            t.data[nCount++] = new BallFuncs.vector3(226.644f, 92.8780f, 2.62549f);
            t.data[nCount++] = new BallFuncs.vector3(227.796f, 87.1907f, 2.53652f);
            t.data[nCount++] = new BallFuncs.vector3(229.473f, 79.7589f, 2.44825f);
            t.data[nCount++] = new BallFuncs.vector3(231.490f, 64.4971f, 2.18696f);
            t.data[nCount++] = new BallFuncs.vector3(236.483f, 52.8538f, 2.18696f);
            t.data[nCount++] = new BallFuncs.vector3(239.270f, 48.0547f, 2.18696f);
            // Indices 75 to 81 keep 1.851, written here without the trailing zero used on the
            // other side; the float value is the same.
            t.data[nCount++] = new BallFuncs.vector3(244.006f, 37.3450f, 1.851f);
            t.data[nCount++] = new BallFuncs.vector3(251.602f, 30.2648f, 1.851f);
            t.data[nCount++] = new BallFuncs.vector3(257.979f, 26.5255f, 1.851f);
            t.data[nCount++] = new BallFuncs.vector3(262.942f, 24.5095f, 1.851f);
            t.data[nCount++] = new BallFuncs.vector3(273.081f, 21.3250f, 1.851f);
            t.data[nCount++] = new BallFuncs.vector3(286.002f, 19.1444f, 1.851f);
            t.data[nCount++] = new BallFuncs.vector3(296.593f, 17.8133f, 1.851f);
            // Index 82 brings the third component back to 10.9578 for the last five rows, a jump
            // of about 9.1 from the 1.851 before it.
            t.data[nCount++] = new BallFuncs.vector3(305.196f, 16.5795f, 10.9578f);
            t.data[nCount++] = new BallFuncs.vector3(314.633f, 15.8236f, 10.9578f);
            t.data[nCount++] = new BallFuncs.vector3(326.833f, 14.9805f, 10.9578f);
            t.data[nCount++] = new BallFuncs.vector3(338.686f, 14.8588f, 10.9578f);
            t.data[nCount++] = new BallFuncs.vector3(348.499f, 14.1261f, 10.9578f);
            return t;
        }
    }
}
