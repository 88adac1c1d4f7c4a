/*
 * Declares a camera model on the CameraModelRAPI base that adds nothing but seven readonly lookup
 * tables, named RAW, LF, LN, MF, MN, SF and SN.
 */
using System;
using EDSDKLib;

namespace BellaLin {
    internal class CameraModelK175 : CameraModelRAPI {
        /// <summary>
        /// Each table has two rows of six unsigned values. Within a row the values never decrease
        /// from left to right, and the first row is larger than the second in every column.
        /// </summary>
        private readonly UInt32[,] FileSizeRAW = { { 8897, 8995, 9255, 9554, 9995, 10775 }, { 8829, 8992, 9178, 9452, 9849, 10621 } };
        private readonly UInt32[,] FileSizeLF = { { 3722, 3885, 4097, 4457, 4693, 5245 }, { 3108, 3200, 3390, 3667, 3762, 4086 } };
        private readonly UInt32[,] FileSizeLN = { { 1863, 1933, 2064, 2255, 2338, 2630 }, { 1571, 1630, 1729, 1880, 1905, 2049 } };
        private readonly UInt32[,] FileSizeMF = { { 2211, 2267, 2376, 2557, 2645, 2907 }, { 1848, 1884, 1965, 2096, 2110, 2221 } };
        private readonly UInt32[,] FileSizeMN = { { 1124, 1150, 1196, 1277, 1314, 1448 }, { 954, 971, 1002, 1061, 1066, 1117 } };
        private readonly UInt32[,] FileSizeSF = { { 1270, 1296, 1346, 1423, 1481, 1620 }, { 1057, 1073, 1108, 1156, 1160, 1192 } };
        private readonly UInt32[,] FileSizeSN = { { 653, 661, 680, 709, 720, 779 }, { 555, 559, 570, 592, 592, 609 } };
    };
}
