/*
 * Defines camera models. Each class overrides capability flags and image geometry inherited from
 * its base, and several hold read-only size estimate tables indexed by shooting settings. The
 * K188, K213 and K232 classes also carry an integer ISO conversion helper, and the last two add a
 * 5 percent margin helper. Every member is a fixed constant or a pure calculation, and no class
 * shares or changes state after construction. The only value that depends on the connected camera
 * is K234's cinema lens flag, which follows the firmware version number.
 */
using System;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
    #region CameraModelK188
    /// <summary>
    /// Holds the K188 estimate tables. LossySize has 4 blocks of 10 rows by 8 columns, ordered as
    /// its comment gives: ISO index, AV, TV. LosslessSize is a single 8-entry row with no AV
    /// dimension, since that mode's values do not vary with aperture. In every row of both tables
    /// the last two columns hold the same value.
    /// </summary>
    class CameraModelK188 : CameraModelRAPI
    {
        /// <summary>
        /// Integer ISO conversion: subtract 40, multiply by 3, add 4 and divide by 8, which rounds
        /// 3/8 of the offset to the nearest whole number. Example: 44 gives (4*3+4)/8 = 2, and 72
        /// gives (32*3+4)/8 = 12. In the default unchecked context, an input below 40 underflows;
        /// for example, 39 yields 0.
        /// </summary>
        private uint convertIsoValue(uint iso)
        {
            return (((iso - 40) * 3 + 4) / 8);
        }

        // EOS-1D MarkIII RAW, simple RAW mode estimates.
        // With latest DPP L 3.14.11 build x64.

        // Normal precison
        // [ISO Index][AV][TV]
        private readonly UInt32[, ,] LossySize = new UInt32[,,] {
			{
				{1696,1674,1691,1728,1801,1997,2364,2364},
				{2189,2176,2214,2285,2414,2693,3211,3211},
				{2629,2627,2681,2777,2948,3354,4000,4000},
				{3178,3185,3258,3382,3591,4024,4845,4845},
				{3730,3740,3827,3972,4213,4711,5651,5651},
				{4340,4359,4471,4659,4975,5628,6788,6788},
				{5190,5219,5358,5589,5978,6790,8184,8184},
				{6052,6020,6312,6656,7222,8317,9923,9923},
				{7521,7606,7840,8207,8813,9976,11701,11701},
				{10801,10973,11271,11708,12360,13498,15107,15107}
            },
			{
				{1080,1060,1064,1075,1096,1162,1304,1304},
				{1370,1351,1361,1383,1423,1526,1712,1712},
				{1632,1615,1630,1661,1718,1853,2111,2111},
				{1921,1906,1928,1969,2041,2210,2545,2545},
				{2224,2213,2239,2288,2373,2572,2959,2959},
				{2581,2572,2608,2676,2797,3118,3611,3611},
				{3090,3089,3137,3226,3388,3741,4356,4356},
				{3614,3586,3716,3864,4107,4581,5368,5368},
				{4434,4471,4568,4735,5009,5584,6342,6342},
				{6219,6291,6418,6611,6896,7393,8109,8109}
			},
			{
				{884,867,869,875,885,925,1019,1019},
				{1111,1093,1099,1112,1133,1200,1327,1327},
				{1320,1302,1311,1331,1364,1454,1640,1640},
				{1547,1531,1543,1569,1614,1732,1986,1986},
				{1779,1765,1781,1813,1868,2012,2307,2307},
				{2064,2052,2076,2123,2207,2413,2790,2790},
				{2432,2427,2460,2525,2645,2922,3396,3396},
				{2872,2852,2946,3057,3242,3609,4156,4156},
				{3541,3576,3655,3790,4007,4406,4965,4965},
				{4838,4890,4982,5170,5375,5740,6271,6271}

			},
			{
				{627,613,613,615,618,635,682,682},
				{790,774,776,781,790,821,887,887},
				{944,928,931,939,953,996,1147,1147},
				{1159,1142,1147,1159,1178,1237,1380,1380},
				{1322,1307,1313,1328,1352,1426,1596,1596},
				{1531,1516,1526,1548,1588,1701,1929,1929},
				{1799,1787,1801,1834,1896,2061,2364,2364},
				{2118,2095,2147,2207,2314,2544,2895,2895},
				{2529,2546,2592,2674,2807,3113,3475,3475},
				{3432,3458,3510,3593,3717,3946,4280,4280}
			}
		};

        // Lossless(uncompressed) modes are not affected by AV of the camera. Medium precision and Low precision modes are same.
        private readonly UInt32[] LosslessSize = new UInt32[] { 17956, 16828, 16828, 16909, 17510, 18415, 20110, 20110 };
    }
    #endregion
    #region CameraModelK189
    /// <summary>
    /// Holds seven K189 tables of 2 rows by 6 columns, indexed AV then TV as the comment says. One
    /// table is for RAW and the others cover each pairing of large, medium or small size with fine
    /// or normal precision. Unlike the other tables in this file, no row ends with a repeated
    /// column, and each second row holds its own values.
    /// </summary>
    class CameraModelK189 : CameraModelRAPI
    {
        // EOS-1D X RAW. With latest DPP L x64.
        // [AV][TV]
        private readonly UInt32[,] RAWSize = new UInt32[,]  {
			{8500,8640, 8831,9232,9828,10775},
			{8829,8992, 9178,9452,9849,10621}
		};

        // Large-size Fine precision
        private readonly UInt32[,] LFSize = new UInt32[,]  {
			{3420,3620, 3836,4056,4212,5245},
			{3108,3200, 3390,3667,3762,4086}
		};

        // Large-size Normal precision
        private readonly UInt32[,] LNSize = new UInt32[,]  {
			{1777,1800, 1964,2060,2098,2630},
			{1571,1630, 1729,1880,1905,2049}
		};

        // Medium-size Fine precision
        private readonly UInt32[,] MFSize = new UInt32[,]  {
			{2028,2097, 2221,2325,2406,2907},
			{1848,1884, 1965,2096,2110,2221}
		};

        // Medium-size Normal precision
        private readonly UInt32[,] MNSize = new UInt32[,]  {
			{1071,1100, 1127,1164,1188,1448},
			{954,971, 1002,1061,1066,1117}
		};

        // Small-size Fine precision
        private readonly UInt32[,] SFSize = new UInt32[,]  {
			{1188,1214, 1264,1322,1375,1620},
			{1057,1073, 1108,1156,1160,1192}
		};

        // Small-size Normal precision
        private readonly UInt32[,] SNSize = new UInt32[,]  {
			{628,634, 641,654,662,779},
			{555,559, 570,592,592,609}
		};
    }
    #endregion
    #region CameraModelK213
    /// <summary>
    /// K213 reports picture-style support and holds LossySize, shaped 2 by 3 by 2 by 8. The outer
    /// index is normal then fine JPEG, followed by large, middle1 and middle2 size, then two rows
    /// of eight columns each. The eight columns match the eight ISO steps listed in its comment.
    /// LosslessSize has a non-trimming row and a trimming row, and every row in both tables repeats
    /// its last value.
    /// </summary>
    class CameraModelK213 : CameraModelRAPI
    {
        #region プロパティ
        /// <summary>
        /// 設定(ピクチャースタイル)のサポートチェック
        /// </summary>
        public override bool IsSupportPictureStyle
        {
            // Fixed to true for this model, replacing the base class setting.
            get { return true; }
        }
        #endregion プロパティ
        /// <summary>
        /// Same ISO conversion as in K188; example: 80 gives (40*3+4)/8 = 124/8 = 15.
        /// </summary>
        private uint convertIsoValue(uint iso)
        {
            return (((iso - 40) * 3 + 4) / 8);
        }

        /// <summary>
        /// Adds 5 percent and truncates: 1000 gives 1050, and 959 gives 100695/100 = 1006. For x
        /// above 40904450 the product exceeds the uint range and wraps in the default unchecked
        /// context.
        /// </summary>
        private uint margine(uint x)
        {
            return ((x * 105) / 100);
        }

        // EOS-1D X Mark II

        // Large-size Large Normal JPEG image-quality mode
        // Large-size Large Fine JPEG image-quality mode
        // ISO 50,100,200,400,800,1000,1600,3200,
        // PicStyleAuto, Standard, Portrait, Landscape, Faithful
        // 2512x1680 pixel
        private readonly UInt32[,,,] LossySize = new UInt32[,,,]
        {
            {
                { 
                // LARGE_NORMAL_JPEG
                    {2440,2340,2460,2590,2840,2840,2980,2980},
                    {4760,4560,4810,5150,5710,6070,7000,7000}
                },
                { 
                // MIDDLE1_NORMAL_JPEG
                    {1480,1420,1470,1510,1610,1670,1850,1850},
                    {2860,2740,2870,3020,3300,3460,3910,3910}
                },
                {
                // MIDDLE2_NORMAL_JPEG
                    {1050,1000,1030,1060,1110,1140,1250,1250},
                    {2040,1960,2040,2140,2320,2450,2750,2750}
                }
            },
            {
                { 
                // LARGE_FINE_JPEG
                    {2030,1970,2050,2170,2370,2410,2680,2680},
                    {4010,3790,4010,4300,4770,4930,5610,5610}
                },
                { 
                // MIDDLE1_FINE_JPEG
                    {1230,1200,1240,1270,1340,1370,1480,1480},
                    {2370,2290,2390,2510,2730,2785,3070,3070}
                },
                {
                // MIDDLE2_FINE_JPEG
                    { 870,850,870,890,930,940,1010,1010},
                    {1680,1630,1700,1780,1920,1950,2120,2120}
                }
            }
        };

        // Raw image-quality mode
        // LARGE_LOSSLESS_RAW
        private readonly UInt32[,] LosslessSize = new UInt32[,]
            {
                { 13980,12890,13060,13270,13660,14190,15200,15200 },    // Not trimming LARGE_LOSSLESS
                { 13720,12530,12710,12880,13240,13680,14610,14610 }     // trimming
            };
    }
    #endregion
    #region CameraModelK232
    /// <summary>
    /// K232 holds LossySize, shaped 2 by 4 by 10 by 8: normal then fine, with four size blocks, of
    /// which the fourth has no label. Its comment lists ten ISO steps, which matches the ten rows
    /// in each block. LosslessSize has a non-trimming row and a trimming row, and every row in both
    /// tables repeats its last value in the final two columns.
    /// </summary>
    class CameraModelK232 : CameraModelRAPI
    {
        #region プロパティ
        /// <summary>
        /// 設定(ピクチャースタイル)のサポートチェック
        /// </summary>
        public override bool IsSupportPictureStyle
        {
            // Picture-style support is fixed to true here as well.
            get { return true; }
        }
        #endregion プロパティ
        /// <summary>
        /// Identical to the K213 helper: 40 maps to 0, and each further step of 8 in the input adds
        /// 3, so 48 gives 3 and 56 gives 6.
        /// </summary>
        private uint convertIsoValue(uint iso)
        {
            return (((iso - 40) * 3 + 4) / 8);
        }

        /// <summary>
        /// Same 5 percent margin as K213: 100 gives 105, while 19 stays 19 because 1995/100
        /// truncates.
        /// </summary>
        private uint margine(uint x)
        {
            return ((x * 105) / 100);
        }

        // EOS-1D X
        // Large-size Large Normal JPEG image-quality mode
        // Large-size Large Fine JPEG image-quality mode
        // ISO 50,100,200,400,800,1000,1600,3200,12800,25600(HI2)
        // PicStyleAuto, Standard, Neutral, Portrait, Faithful
        // 2512x1680 pixel
        private readonly UInt32[,,,] LossySize = new UInt32[,,,]
        {
            {
                { 
                // LARGE_NORMAL_JPEG
                    { 959, 933, 943, 979,1031,1104,1309,1309},
                    {1228,1210,1227,1293,1371,1460,1717,1717},
                    {1485,1464,1487,1572,1675,1785,2117,2117},
                    {1719,1739,1774,1874,1999,2123,2540,2540},
                    {2008,2021,2081,2182,2316,2461,2933,2933},
                    {2320,2362,2429,2577,2738,2913,3505,3505},
                    {2788,2818,2871,3061,3259,3481,4243,4243},
                    {3267,3305,3407,3661,3919,4248,5176,5176},
                    {3973,4053,4170,4446,4732,5157,6114,6114},
                    {5528,5695,5842,6167,6465,6890,7801,7801}
                },
                { 
                // MIDDLE1_NORMAL_JPEG
                    { 775, 767, 772, 793, 823, 872,1011,1011},
                    { 987, 990, 996,1038,1092,1151,1323,1323},
                    {1171,1186,1205,1254,1320,1394,1614,1614},
                    {1370,1408,1433,1489,1570,1656,1923,1923},
                    {1600,1642,1670,1734,1817,1918,2204,2204},
                    {1900,1912,1932,2024,2141,2254,2612,2612},
                    {2243,2245,2297,2401,2530,2682,3141,3141},
                    {2604,2627,2700,2834,3016,3223,3803,3803},
                    {3138,3218,3297,3448,3632,3887,4503,4503},
                    {4350,4485,4584,4796,5004,5279,5873,5873}
                },
                {
                // MIDDLE2_NORMAL_JPEG
                    { 589, 583, 583, 594, 611, 638, 727, 727},
                    { 747, 746, 750, 774, 797, 840, 947, 947},
                    { 890, 895, 908, 934, 971,1020,1170,1170},
                    {1087,1066,1074,1108,1155,1218,1411,1411},
                    {1248,1230,1242,1283,1333,1404,1619,1619},
                    {1449,1431,1448,1510,1582,1666,1944,1944},
                    {1686,1692,1716,1794,1891,2010,2367,2367},
                    {1979,1993,2049,2170,2291,2458,2892,2892},
                    {2380,2430,2484,2617,2768,2968,3430,3430},
                    {3268,3330,3396,3545,3684,3883,4303,4303}
                },
                {
                    { 340, 337, 336, 338, 340, 348, 376, 376},
                    { 430, 425, 425, 431, 437, 449, 488, 488},
                    { 528, 512, 514, 523, 531, 547, 606, 606},
                    { 609, 605, 604, 620, 630, 653, 739, 739},
                    { 695, 690, 694, 705, 722, 748, 853, 853},
                    { 803, 809, 810, 830, 853, 898,1038,1038},
                    { 954, 953, 963, 990,1030,1099,1283,1283},
                    {1124,1135,1153,1198,1262,1360,1569,1569},
                    {1342,1356,1377,1442,1508,1631,1844,1844},
                    {1749,1773,1790,1850,1919,2022,2212,2212}
                }
            },
            {
                { 
                // LARGE_FINE_JPEG
                    { 830, 785, 797, 807, 867, 903,1041,1041},
                    {1058,1019,1036,1060,1135,1185,1353,1353},
                    {1272,1219,1259,1297,1372,1440,1669,1669},
                    {1500,1457,1486,1542,1638,1715,1996,1996},
                    {1768,1697,1736,1828,1926,1993,2333,2333},
                    {2081,1971,2036,2144,2277,2381,2815,2815},
                    {2477,2332,2436,2555,2750,2830,3384,3384},
                    {2884,2745,2872,2979,3177,3393,4079,4079},
                    {3503,3353,3512,3660,3880,4054,4717,4717},
                    {4823,4619,4834,4999,5228,5455,6167,6167}
                },
                { 
                // MIDDLE1_FINE_JPEG
                    { 683, 647, 663, 682, 689, 716, 809, 809},
                    { 865, 832, 846, 860, 896, 939,1046,1046},
                    {1032,1014,1019,1046,1077,1132,1273,1273},
                    {1228,1188,1189,1242,1280,1343,1508,1508},
                    {1428,1384,1389,1445,1508,1555,1755,1755},
                    {1677,1628,1641,1695,1788,1835,2075,2075},
                    {1981,1899,1955,2024,2116,2183,2478,2478},
                    {2283,2191,2242,2368,2471,2558,2941,2941},
                    {2765,2676,2767,2856,2937,3058,3473,3473},
                    {3754,3689,3781,3936,4046,4213,4648,4648}
                },
                {
                // MIDDLE2_FINE_JPEG
                    { 508, 495, 499, 506, 514, 531, 589, 589},
                    { 647, 630, 632, 655, 668, 679, 760, 760},
                    { 772, 752, 768, 783, 805, 830, 929, 929},
                    { 911, 890, 904, 934, 961, 978,1114,1114},
                    {1030,1040,1049,1089,1108,1136,1293,1293},
                    {1218,1222,1221,1274,1321,1357,1547,1547},
                    {1465,1422,1451,1511,1560,1612,1850,1850},
                    {1705,1665,1713,1795,1873,1939,2213,2213},
                    {2051,2016,2065,2158,2231,2297,2579,2579},
                    {2781,2714,2822,2901,3003,3095,3377,3377}
                },
                {
                    { 300, 288, 289, 291, 292, 294, 312, 312},
                    { 376, 363, 364, 370, 371, 373, 400, 400},
                    { 454, 435, 436, 441, 444, 452, 490, 490},
                    { 531, 513, 514, 523, 527, 536, 590, 590},
                    { 610, 583, 585, 597, 610, 618, 682, 682},
                    { 712, 686, 687, 700, 714, 744, 816, 816},
                    { 833, 804, 813, 832, 840, 880, 976, 976},
                    { 964, 943, 966, 989,1022,1052,1159,1159},
                    {1103,1114,1131,1157,1198,1230,1330,1330},
                    {1471,1463,1479,1511,1525,1573,1693,1693}
                }
            }
        };

        // Raw image-quality mode
        // LARGE_LOSSLESS_RAW
        private readonly UInt32[,] LosslessSize = new UInt32[,]
            {
                { 8794,8054,8066,8136,8349,8708,9399,9399 },   // Not trimming LARGE_LOSSLESS
                { 8705,7880,7917,7980,8126,8550,9220,9220 }    // trimming
            };
    }
    #endregion
    #region CameraModelK234
    /// <summary>
    /// K234 derives from CameraModel directly and fixes its feature set through overrides. Direct
    /// transfer, picture style, white-balance shift, owner name, date and time, card format and
    /// firmware version report true. Develop parameters, custom WB, color matrix, JPEG quality,
    /// personal functions, live view and transfer caption report false. IsExposureComp2Step is
    /// true.
    /// </summary>
    class CameraModelK234 : CameraModel
    {
        #region プロパティ
        /// <summary>
        /// シネマモードレンズのサポートチェック
        /// </summary>
        public override bool IsSupportCinemaLens
        {
            // Depends on the connected camera's firmware number: 121 gives false, and 122 or above
            // gives true.
            get { return ( FirmVersionNum >= 122 ) ? true : false; }
        }
        /// <summary>
        /// ダイレクトトランスファーのサポートチェック
        /// </summary>
        public override bool IsSupportDirectTransder
        {
            get { return true; }
        }
        /// <summary>
        /// ファインダー内露出計(EOSの1段と1/2段)のサポートチェック
        /// </summary>
        public override bool IsExposureComp2Step
        {
            get { return true; }
        }
        /// <summary>
        /// 現像パラメータのサポートチェック
        /// </summary>
        public override bool IsSupportDevelopParam
        {
            get { return false; }
        }
        /// <summary>
        /// 設定(ピクチャースタイル)のサポートチェック
        /// </summary>
        public override bool IsSupportPictureStyle
        {
            get { return true; }
        }
        /// <summary>
        /// 設定(カスタムホワイトバランス)のサポートチェック
        /// </summary>
        public override bool IsSupportCustomWB
        {
            get { return false; }
        }
        /// <summary>
        /// 設定(カラーマトリックス)のサポートチェック
        /// </summary>
        public override bool IsSupportColorMatrix
        {
            get { return false; }
        }
        /// <summary>
        /// 設定(ＪＰＥＧ画質)のサポートチェック
        /// </summary>
        public override bool IsSupportJpegQuality
        {
            get { return false; }
        }
		/// <summary>
		/// ホワイトバランスのサポートチェック
		/// </summary>
		public override bool IsSupportWhiteBalanceShift
		{
			get { return true; }
		}
        /// <summary>
        /// オーナー情報のサポートチェック
        /// </summary>
        public override bool IsSupportOwnerName
        {
            get { return true; }
        }
        /// <summary>
        /// 日時情報のサポートチェック
        /// </summary>
        public override bool IsSupportDateTime
        {
            get { return true; }
        }
        /// <summary>
        ///　カードのフォーマット機能のサポートチェック
        /// </summary>
        public override bool IsSupportFormatCard
        {
            get { return true; }
        }
        /// <summary>
        /// パーソナルファンクション画面のサポートチェック
        /// </summary>
        public override bool IsSupportPersonalFunction
        {
            get { return false; }
        }
        /// <summary>
        /// ライブビューのサポートチェック
        /// </summary>
        public override bool IsSupportLiveView
        {
            get { return false; }
        }
        /// <summary>
        /// カメラのファームウェア情報取得のサポートチェック
        /// </summary>
        public override bool IsSupportFirmwareVersion
        {
            get { return true; }
        }
        /// <summary>
        /// 撮影時キャプションのサポートチェック
        /// </summary>
        public override bool IsSupportTransferCaption
        {
            get { return false; }
        }
        /// <summary>
        /// Jpeg画像の大きを取得
        /// </summary>
        public override Size LargeJpegSize
        {
            // Large JPEG and RAW share 3504 by 2336 pixels, a 3:2 shape, since 3504/2336 = 1.5.
            get { return new Size(3504, 2336); }
        }
        /// <summary>
        /// Jpeg画像の中を取得
        /// </summary>
        public override Size MiddleJpegSize
        {
            // The single middle size, 2544 by 1696, keeps the same 1.5 ratio.
            get { return new Size(2544, 1696); }
        }
        /// <summary>
        /// Jpeg画像の中１を取得
        /// </summary>
        public override Size Middle1JpegSize
        {
            // Middle1, Middle2 and small RAW report 0 by 0 for this model, so only the large,
            // middle and small JPEG sizes carry dimensions.
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// Jpeg画像の中２を取得
        /// </summary>
        public override Size Middle2JpegSize
        {
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// Jpeg画像の小を取得
        /// </summary>
        public override Size SmallJpegSize
        {
            // The small size is 1728 by 1152, again 1.5 to 1.
            get { return new Size(1728, 1152); }
        }
        /// <summary>
        /// RAW画像のサイズを取得
        /// </summary>
        public override Size RawSize
        {
            // The RAW size is the same as the large JPEG size.
            get { return new Size(3504, 2336); }
        }
        /// <summary>
        /// 小さいRAW画像のサイズを取得
        /// </summary>
        public override Size SmallRawSize
        {
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// ISO感度（低）取得
        /// </summary>
        public override uint IsoValueL
        {
            // The ISO range codes are fixed at 0 for the low end and 112 for the high end on this
            // model.
            get { return 0U; }
        }
        /// <summary>
        /// ISO感度（高）取得
        /// </summary>
        public override uint IsoValueH
        {
            get { return 112U; }
        }
        #endregion プロパティ
    }
    #endregion
    #region CameraModelK236
    /// <summary>
    /// K236 has the same true and false feature set as K234 but no cinema lens override. It adds a
    /// settable date range and has its own image sizes and ISO codes.
    /// </summary>
    class CameraModelK236 : CameraModel
    {
        #region プロパティ
        /// <summary>
        /// ダイレクトトランスファーのサポートチェック
        /// </summary>
        public override bool IsSupportDirectTransder
        {
            get { return true; }
        }
        /// <summary>
        /// ファインダー内露出計(EOSの1段と1/2段)のサポートチェック
        /// </summary>
        public override bool IsExposureComp2Step
        {
            get { return true; }
        }
        /// <summary>
        /// 現像パラメータのサポートチェック
        /// </summary>
        public override bool IsSupportDevelopParam
        {
            get { return false; }
        }
        /// <summary>
        /// 設定(ピクチャースタイル)のサポートチェック
        /// </summary>
        public override bool IsSupportPictureStyle
        {
            get { return true; }
        }
        /// <summary>
        /// 設定(カスタムホワイトバランス)のサポートチェック
        /// </summary>
        public override bool IsSupportCustomWB
        {
            get { return false; }
        }
        /// <summary>
        /// 設定(カラーマトリックス)のサポートチェック
        /// </summary>
        public override bool IsSupportColorMatrix
        {
            get { return false; }
        }
        /// <summary>
        /// 設定(ＪＰＥＧ画質)のサポートチェック
        /// </summary>
        public override bool IsSupportJpegQuality
        {
            get { return false; }
        }
		/// <summary>
		/// ホワイトバランスのサポートチェック
		/// </summary>
		public override bool IsSupportWhiteBalanceShift
		{
			get { return true; }
		}
        /// <summary>
        /// オーナー情報のサポートチェック
        /// </summary>
        public override bool IsSupportOwnerName
        {
            get { return true; }
        }
        /// <summary>
        /// 日時情報のサポートチェック
        /// </summary>
        public override bool IsSupportDateTime
        {
            get { return true; }
        }
        /// <summary>
        ///　カードのフォーマット機能のサポートチェック
        /// </summary>
        public override bool IsSupportFormatCard
        {
            get { return true; }
        }
        /// <summary>
        /// パーソナルファンクション画面のサポートチェック
        /// </summary>
        public override bool IsSupportPersonalFunction
        {
            get { return false; }
        }
        /// <summary>
        /// ライブビューのサポートチェック
        /// </summary>
        public override bool IsSupportLiveView
        {
            get { return false; }
        }
        /// <summary>
        /// カメラのファームウェア情報取得のサポートチェック
        /// </summary>
        public override bool IsSupportFirmwareVersion
        {
            get { return true; }
        }
        /// <summary>
        /// 撮影時キャプションのサポートチェック
        /// </summary>
        public override bool IsSupportTransferCaption
        {
            get { return false; }
        }
        /// <summary>
        /// カメラの設定撮影日時の最大値を返す。
        /// </summary>
        public override DateTime MaxDate
        {
            // MaxDate and MinDate bound the date and time the camera can be set to, and both ends
            // are given to the second.
            get { return new DateTime(2050, 12, 31, 23, 59, 59); }
        }
        /// <summary>
        /// カメラの設定撮影日時の最小値を返す。
        /// </summary>
        public override DateTime MinDate
        {
            get { return new DateTime(2005, 1, 1, 00, 00, 00); }
        }
        /// <summary>
        /// Jpeg画像の大きを取得
        /// </summary>
        public override Size LargeJpegSize
        {
            // Large JPEG and RAW are 3888 by 2592, exactly 1.5 to 1. Middle is 2816 by 1880 and
            // small is 1936 by 1288, which are close to but not exactly that ratio.
            get { return new Size(3888, 2592); }
        }
        /// <summary>
        /// Jpeg画像の中を取得
        /// </summary>
        public override Size MiddleJpegSize
        {
            get { return new Size(2816, 1880); }
        }
        /// <summary>
        /// Jpeg画像の中１を取得
        /// </summary>
        public override Size Middle1JpegSize
        {
            // As in K234, Middle1, Middle2 and small RAW report 0 by 0.
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// Jpeg画像の中２を取得
        /// </summary>
        public override Size Middle2JpegSize
        {
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// Jpeg画像の小を取得
        /// </summary>
        public override Size SmallJpegSize
        {
            get { return new Size(1936, 1288); }
        }
        /// <summary>
        /// RAW画像のサイズを取得
        /// </summary>
        public override Size RawSize
        {
            get { return new Size(3888, 2592); }
        }
        /// <summary>
        /// 小さいRAW画像のサイズを取得
        /// </summary>
        public override Size SmallRawSize
        {
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// ISO感度（低）取得
        /// </summary>
        public override uint IsoValueL
        {
            get { return 0U; }
        }
        /// <summary>
        /// ISO感度（高）取得
        /// </summary>
        public override uint IsoValueH
        {
            // Unlike K234, the high ISO code is 0 here, the same as the low code.
            get { return 0U; }
        }
        #endregion プロパティ
    }
    #endregion
}
