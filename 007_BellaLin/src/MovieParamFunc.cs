/*
 * Turns movie parameter codes from the camera into display text. getStirngMovieSize maps a size
 * code to a resolution or format label. getStirngMovieMode builds a space-padded suffix from a
 * record mode code and the crop and fine flags. Both compare the incoming uint against the nested
 * enums cast to uint, so those enum values are what tie each code to its text.
 */
namespace BellaLin
{
    class MovieParamFunc
    {
        /// <summary>
        /// 動画の記録画素数モード判別
        /// </summary>
        /// <param name="size">記録画素数情報</param>
        /// <returns>動画の記録画素数モード</returns>
        public static string getStirngMovieSize(uint size)
        {
            // Each branch compares against one MVI_CAPTURE_SIZE member cast to uint, so codes 0
            // through 11 each get their own label; for example, 5 returns "3840x2160" and 10
            // returns "RAW".
            if (size == (uint)MVI_CAPTURE_SIZE.MVI_1920x1080)
            {
                return @"1920x1080";
            }
            else if (size == (uint)MVI_CAPTURE_SIZE.MVI_1280x720)
            {
                return @"1280x720";
            }
            else if (size == (uint)MVI_CAPTURE_SIZE.MVI_640x480)
            {
                return @"640x480";
            }
            else if (size == (uint)MVI_CAPTURE_SIZE.MVI_4096x2160)
            {
                return @"4096x2160";
            }
            else if (size == (uint)MVI_CAPTURE_SIZE.MVI_4320x2880)
            {
                return @"4320x2880";
            }
            else if (size == (uint)MVI_CAPTURE_SIZE.MVI_3840x2160)
            {
                return @"3840x2160";
            }
            else if (size == (uint)MVI_CAPTURE_SIZE.MVI_MECHALESS_INIT)
            {
                return @"MECHALESS";
            }
            else if (size == (uint)MVI_CAPTURE_SIZE.MVI_2048x1080)
            {
                return @"2048x1080";
            }
            else if (size == (uint)MVI_CAPTURE_SIZE.MVI_8192x4320)
            {
                return @"8192x4320";
            }
            else if (size == (uint)MVI_CAPTURE_SIZE.MVI_7680x4320)
            {
                return @"7680x4320";
            }
            else if (size == (uint)MVI_CAPTURE_SIZE.MVI_RAW)
            {
                return @"RAW";
            }
            else if (size == (uint)MVI_CAPTURE_SIZE.MVI_SRAW)
            {
                return @"SRAW";
            }

            else if (size == 13u || size == 14u || size == 16u)
            {
                // Codes 13, 14 and 16 share the open gate label from StringTable, because no enum
                // member covers them; 12 and 15 do not match here and fall through.
                return StringTable.STR_MOVIE_OPEN_GATE;
            }
            // Any code without a branch, such as 12, 15 or anything above 16, returns this
            // literal.
            return @"unkown";
        }
        /// <summary>
        /// 動画の記録モード判別
        /// </summary>
        /// <param name="mode">記録モード情報</param>
        /// <param name="isCrop">クロップ設定</param>
        /// <param name="isFine">HDRファイン設定</param>
        /// <returns>動画の記録モード表示文字列</returns>
        public static string getStirngMovieMode(uint mode, bool isCrop, bool isFine)
        {
            // The result starts empty, so mode NORMAL with both flags false returns an empty
            // string.
            string fillstr = "";
            string cropstr = "Crop";
            if (isFine == true)
            {
                fillstr = "         ";
            }
            //   クロップ実施時
            if (isCrop == true)
            {
                // This assignment runs after the isFine one, so when both flags are true the crop
                // padding replaces the fine padding.
                fillstr = "          ";
            }
            // CROP and MOVIE4KHQ discard any padding and return their own label, while SCROP35
            // keeps the padding after " S-35"; mode 13 with isCrop true gives " S-35" followed by
            // the crop spaces.
            if (mode == (uint)RecordMode.CROP)
            {
                fillstr = " " + cropstr;
            }
            else if (mode == (uint)RecordMode.SCROP35)
            {
                fillstr = " S-35" + fillstr;
            }
            else if (mode == (uint)RecordMode.MOVIE4KHQ)
            {
                fillstr = " " + StringTable.STR_MOVIE_RECSIZE_QUALITY_FINE;
            }

            return fillstr;
        }
        // 動画モード
        public enum RecordMode : int
        {
            /// <summary>
            /// Codes arrive as uint and are compared after casting these members, so only CROP,
            /// SCROP35 and MOVIE4KHQ change the text; NORMAL, VIDEO_SNAP and ZOOM return the
            /// padding alone.
            /// </summary>
            NORMAL = 0,
            CROP = 8,
            VIDEO_SNAP = 11, //静止画を動画記録
            ZOOM = 12,
            SCROP35 = 13,
            MOVIE4KHQ = 16//動画4K
        };
    
        /// <summary>Size codes of the movie parameter (13, 14 and 16 are the open gate sizes).</summary>
        public enum MVI_CAPTURE_SIZE : uint
        {
            /// <summary>
            /// The values are not listed in a separate declaration, and no member exists for 12
            /// through 16, so the open gate check in getStirngMovieSize uses the numeric literals
            /// directly.
            /// </summary>
            MVI_1920x1080 = 0, MVI_1280x720 = 1, MVI_640x480 = 2, MVI_4096x2160 = 3, MVI_4320x2880 = 4, MVI_3840x2160 = 5,
            MVI_MECHALESS_INIT = 6, MVI_2048x1080 = 7, MVI_8192x4320 = 8, MVI_7680x4320 = 9, MVI_RAW = 10, MVI_SRAW = 11
        }
    }
}
