/*
 * Checks and converts text entered for network settings: IPv4 and IPv6 addresses, prefix lengths,
 * port numbers, hex and printable-ASCII strings, Wi-Fi key lengths, folder names and paths, and
 * single-byte Shift-JIS text. It also builds channel and key-index lists, decodes device names,
 * turns IPv4 bytes into text and compares byte arrays. The key checks choose a character rule by
 * length and then delegate to CheckAsciiNormalStr or CheckHexStr. The folder checks delegate to
 * private per-character checks and then add a length limit. Most parsing methods catch exceptions
 * and write them to the console instead of throwing.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Application = Microsoft.Maui.Controls.Application;

namespace ENST {
    /// <summary>
    /// ネットワーク設定ユーティリティ
    /// </summary>
    public class NetworkCommonUtil {

        /// <summary>
        /// Key lengths in characters. WEP takes 5 or 13 printable characters or 10 or 26 hex
        /// digits, TKIP/AES takes 8 to 63 printable characters or 64 hex digits, and AES alone
        /// takes exactly 8. These fields are static but not readonly, so an assignment anywhere
        /// changes what later checks accept.
        /// </summary>
        public static int WEP_STR_PASS_LENGTH_5 = 5;
        public static int WEP_STR_PASS_LENGTH_13 = 13;
        public static int WEP_HEX_PASS_LENGTH_10 = 10;
        public static int WEP_HEX_PASS_LENGTH_26 = 26;
        public static int TKIP_AES_HEX_PASS_LENGTH_64 = 64;
        public static int TKIP_AES_STR_PASS_LENGTH_MIN = 8;
        public static int TKIP_AES_STR_PASS_LENGTH_MAX = 63;
        public static int AES_STR_PASS_LENGTH = 8;

        /// <summary>
        /// デバイス名（Unicode）を文字列へ変換
        /// </summary>
        /// <param name="friendlyNameByte">該当バイト列</param>
        /// <returns>文字列</returns>
        public static string ConvertFriendlyNameToStr(byte[] friendlyNameByte) {
            string retStr = "";

            if (friendlyNameByte != null) {
                // Encoding.Unicode reads the bytes as UTF-16 little-endian, two bytes per
                // character, and TrimEnd drops trailing NUL characters. For example, the bytes 41
                // 00 42 00 00 00 give "AB".
                retStr = Encoding.Unicode.GetString(friendlyNameByte);
                retStr = retStr.TrimEnd('\0');
            }
            return retStr;
        }

        /// <summary>
        /// ポートフォワード用IPアドレス文字列をバイト配列へ変換
        /// NGの場合はnull
        /// </summary>
        /// <param name="inStr">IPアドレス文字列</param>
        /// <returns></returns>
        public static byte[] ConvertIPv4StrToByte(string inStr) {

            try {
                // Fewer than four dot-separated parts throws on indexing, and non-integer text
                // throws in int.Parse. Both are caught below and give null, as does a null string.
                // Only the first four parts are read.
                string[] strArray = inStr.Split('.');
                List<int> intList = new List<int>();
                intList.Add(int.Parse(strArray[0]));
                intList.Add(int.Parse(strArray[1]));
                intList.Add(int.Parse(strArray[2]));
                intList.Add(int.Parse(strArray[3]));

                foreach (int checkInt in intList) {
                    if(checkInt < 0 || checkInt > 255) {
                        return null;
                    }
                }

                byte[] retVal = {
                                    (byte)(int.Parse(strArray[0])),
                                    (byte)(int.Parse(strArray[1])),
                                    (byte)(int.Parse(strArray[2])),
                                    (byte)(int.Parse(strArray[3]))
                                };
                if (retVal != null) {
                    return retVal;
                }
                return null;
            }
            catch(Exception e) {
                Console.WriteLine(e);
                return null;
            }
        }

        /// <summary>
        /// バイト配列をポートフォワード用IPアドレス文字列へ変換
        /// </summary>
        /// <param name="inByte">固定長バイト配列</param>
        /// <returns>IPアドレス文字列</returns>
        public static string ConvertIPv4ByteToStr(byte[] inByte) {
            string retVal = "";

            for (int i = 0; i < inByte.Length; i++) {
                retVal += inByte[i].ToString();
                if (i != (inByte.Length - 1)) {
                    retVal += ".";
                }
            }
            return retVal;
        }

        /// <summary>
        /// SFTP用IPv4チェックと文字列整形
        /// </summary>
        /// <param name="inStr">入力文字列</param>
        /// <returns>結果文字列</returns>
        public static string CheckAndParseIPv4StrForSFTP(string inStr) {
            try {
                IPAddress checkAddress;
                // TryParse also accepts IPv6 text. Such input is turned away below, either by the
                // part count or by int.Parse of the first part throwing.
                bool checkFlag = IPAddress.TryParse(inStr, out checkAddress);
                if (checkFlag) {
                    // The parsed address is turned back into text, so the first octet is read from
                    // the normalized form and that same form is returned.
                    string copyStr = checkAddress.ToString();
                    string[] strArray = copyStr.Split('.');
                    if (strArray.Length == 4) {
                        string compString = strArray[0];
                        // 1-223以外はNG
                        int compVal = int.Parse(compString);
                        if (compVal >= 1 && compVal <= 223) {
                            return checkAddress.ToString();
                        }
                    }
                }
            }
            catch (Exception ex) {
                Console.WriteLine(ex.ToString());
                return "";
            }
            return "";
        }

        /// <summary>
        /// IPv6文字列チェック
        /// </summary>
        /// <param name="inStr"></param>
        /// <returns></returns>
        public static bool CheckIPv6Str(string inStr) {
            // IPv6文字列
            //1.数字：([0-9])
            //2.アルファベットa-f, A-F ([a-f,A-F])
            //3.":"区切りの8グループ(([0-9]|[a-f,A-F])*(:([0-9]|[a-f,A-F])*){7})
            //4.x:x:x:x:x:x:x:dd（IPv6と4バイトのIPv4の両方を含んでいることを示す）
            // dは10進8ビットのIPv4アドレスを表し、3つの"."で区切られた4つの10進数で構成される([0-9]*.[0-9]*.[0-9]*.[0-9]*)
            //5.(([0-9]|[a-f,A-F])*:(?<dd>[0-9]*.[0-9]*.[0-9]*.[0-9]*))=(([0-9]|[a-f,A-F])*:(?<dd>\d*.\d*.\d*.\d*)

            try {

                // ・文字数は39文字以下の場合OK
                if (inStr.Length > 39) {
                    return false;
                }

                // 39 characters is a full uncompressed address: eight groups of four hex digits
                // and seven colons. A null string throws on Length and is caught, giving false.
                IPAddress checkAddress;
                bool checkFlag = IPAddress.TryParse(inStr, out checkAddress);

                if (checkFlag) {
                    // TryParse accepts IPv4 text too, so this family check is what limits the
                    // result to IPv6 addresses such as "2001:db8::1".
                    if (checkAddress.AddressFamily == AddressFamily.InterNetworkV6) {
                        return true;
                    }
                }
            }
            catch(Exception e) {
                Console.WriteLine(e);
                return false;
            }
            return false;
        }

        /// <summary>
        /// IPv6ネットワークプレフィクス長変換確認処理
        /// </summary>
        /// <param name="inStr">入力文字列</param>
        /// <returns>-1 or int</returns>
        public static int ConvertIPv6NetworkPrefixLength(string inStr) {

            try {
                // "64" gives 64, while "0", "129", non-numeric text and null give -1, so callers
                // treat any negative result as a rejection.
                int intLen = int.Parse(inStr);

                if(intLen >= 1 && intLen <= 128) {
                    return intLen;
                }
                else {
                    return -1;
                }
            }
            catch (Exception e) {
                Console.WriteLine(e);
                return -1;
            }
        }

        /// <summary>
        /// 文字列Hex判定
        /// </summary>
        /// <param name="inStr"></param>
        /// <returns></returns>
        public static bool CheckHexStr(string inStr) {
            try {
                if(string.IsNullOrEmpty(inStr)) {
                    return false;
                }

                // 1文字ずつ処理
                foreach(char c in inStr) {
                    // Uri.IsHexDigit accepts 0-9, a-f and A-F, so "0aF9" passes and "0x1f" fails
                    // at the 'x'.
                    if(Uri.IsHexDigit(c) == false) {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e) {
                Console.WriteLine(e);
                return false;
            }
        }

        /// <summary>
        /// ポート番号チェック処理（0-65535）
        /// </summary>
        /// <param name="inStr">入力文字列</param>
        /// <returns></returns>
        public static string CheckPortNumberStr(string inStr) {

            try {
                if (inStr == null) {
                    return null;
                }

                // Parsing and printing the int normalizes the text, so "080" comes back as "80".
                // Non-numeric text or a value beyond the int range throws and is caught, giving
                // null, the same as an out-of-range number such as "70000".
                int intVal = int.Parse(inStr);
                if (intVal >= 0 && intVal <= 65535) {
                    return intVal.ToString();
                }
                else {
                    return null;
                }
            } 
            catch(Exception e) {
                Console.WriteLine(e);
                return null;
            }
        }

        /// <summary>
        /// ASCIIコード（0x20-7E）チェック処理
        /// </summary>
        /// <param name="inStr">入力文字列</param>
        /// <returns>判定結果</returns>
        public static bool CheckAsciiNormalStr(string inStr) {

            // ASCIIコード（0x20-7E）を含む文字列
            // ASCIIコード表の半角記号
            //『 キ”  # $ % & ’ (   )  *  +  ,  -  .  / 』
            //『 : ; <  = >  ? @ 』
            //『 [ ¥  ] ^  _  ` 』
            //『{ ｜ } ~ 』

            // まず、ASCIIコード表の半角記号をすべて使う前提の正規表現をマッチング
            if (Regex.IsMatch(inStr, @"^[ -~]+$")) {
                // ^ ` | ~ は使わない
                if (Regex.IsMatch(inStr, @"[\^`|~]")) { // 予約文字は使えないように
                    return false;
                }
                // \（半角バックスラッシュ）は使わない
                if (inStr.Contains(@"\")) {
                    return false;
                }
                // "ab c#1" passes, while "a~b" and "a\b" fail. A null string makes Regex.IsMatch
                // throw, and nothing in this method catches it.
                return true;
            }
            // Reached for the empty string, since + needs at least one character, and for any
            // character outside 0x20-0x7E, such as a tab or "é".
            return false;
        }

        /// <summary>
        /// ASCIIコード（0x21-7E）チェック処理
        /// </summary>
        /// <param name="inStr">入力文字列</param>
        /// <returns>判定結果</returns>
        public static bool CheckAsciiNormalStrNoSpace(string inStr) {

            // ASCIIコード（0x21-7E）を含む文字列
            // ASCIIコード表の半角記号
            //『　 キ”  # $ % & ’ (   )  *  +  ,  -  .  / 』
            //『 : ; <  = >  ? @ 』
            //『 [ ¥  ] ^  _  ` 』
            //『{ ｜ } ~ 』

            // まず、ASCIIコード表の半角記号をすべて使う前提の正規表現をマッチング
            if (Regex.IsMatch(inStr, @"^[!-~]+$")) {
                // ^ ` | ~ は使わない
                if (Regex.IsMatch(inStr, @"[\^`|~]")) { // 予約文字は使えないように
                    return false;
                }
                // \（半角バックスラッシュ）は使わない
                if (inStr.Contains(@"\")) {
                    return false;
                }
                // Same rules as CheckAsciiNormalStr except that the range starts at '!', so a
                // space anywhere fails: "ab#1" passes and "a b" does not.
                return true;
            }
            return false;
        }

        /// <summary>
        /// WEP用暗号キーチェック処理
        /// </summary>
        /// <param name="inStr"></param>
        /// <returns></returns>
        public static bool CheckPasswordWEP(string inStr) {
            bool retBool = false;

            if(inStr == null) {
                return retBool;
            }
            else {
                int checkLength = inStr.Length;
                // The length picks the character rule before the content is examined. "abcdefghij"
                // fails even though it is printable, because at 10 characters it must be hex.
                // "abcde" passes as 5 printable characters and "0123456789" as 10 hex digits. Any
                // other length, such as 8, gives false.
                if(checkLength == WEP_STR_PASS_LENGTH_5 || checkLength == WEP_STR_PASS_LENGTH_13) { // 5 or 13
                    if (CheckAsciiNormalStr(inStr)) {
                        retBool = true;
                    }
                }
                else if(checkLength == WEP_HEX_PASS_LENGTH_10 || checkLength == WEP_HEX_PASS_LENGTH_26) { // 10 or 26
                    if (CheckHexStr(inStr)) {
                        retBool = true;
                    }
                }
                else {
                    // 不正：入力不可
                }

                return retBool;
            }
        }

        /// <summary>
        /// TKIP、AES、TKIP/AES混合 用暗号キーチェック処理
        /// </summary>
        /// <param name="inStr"></param>
        /// <returns></returns>
        public static bool CheckPasswordTKIP_AES_Mixed(string inStr) {
            bool retBool = false;

            if (inStr == null) {
                return retBool;
            }
            else {
                // Lengths 8 to 63 are checked as printable text and 64 as hex only, so 64
                // printable but non-hex characters fail. Lengths below 8 or above 64 always fail.
                int checkLength = inStr.Length;

                // （文字列）上限が63の場合とそれ以外で処理を分ける

                if(checkLength >= TKIP_AES_STR_PASS_LENGTH_MIN && checkLength <= TKIP_AES_STR_PASS_LENGTH_MAX) { // 8-63
                    if(CheckAsciiNormalStr(inStr)) {
                        retBool = true;
                    }
                }
                else if (checkLength == TKIP_AES_HEX_PASS_LENGTH_64) { // 64
                    if (CheckHexStr(inStr)) {
                        retBool = true;
                    }
                }
                else {
                    // 不正：入力不可
                }

                return retBool;
            }
        }

        /// <summary>
        /// AES用暗号キーチェック処理
        /// </summary>
        /// <param name="inStr"></param>
        /// <returns></returns>
        public static bool CheckPasswordAES(string inStr) {
            bool retBool = false;

            if (inStr == null) {
                return retBool;
            }
            else {
                int checkLength = inStr.Length;
                // Only an 8-character printable string passes: "abcdefgh" does and "abcdefg" does
                // not. No hex form is accepted at any length.
                if (checkLength == AES_STR_PASS_LENGTH) {
                    if (CheckAsciiNormalStr(inStr)) {
                        retBool = true;
                    }
                }
                else {
                    // 不正：入力不可
                }

                return retBool;
            }
        }

        /// <summary>
        /// １バイト文字判定
        /// </summary>
        /// <param name="inStr"></param>
        /// <returns></returns>
        public static bool IsOneByteChar(string inStr) {
            try {
                // コードページ 932 (日本語) はMacOS上で駄目
                byte[] bytes = System.Text.Encoding.GetEncoding("Shift-JIS").GetBytes(inStr);

                // Equal byte and character counts mean Shift-JIS encoded every character in one
                // byte. "abc" gives 3 bytes and true, while "aあ" gives 3 bytes for 2 characters
                // and false. The empty string gives 0 and 0, so it returns true.
                if (bytes.Length == inStr.Length) {
                    return true;
                }
                else {
                    return false;
                }
            }
            catch (Exception e) {
                Console.WriteLine(e.ToString());
                return true;
            }
        }

        /// <summary>
        /// フォルダ名かどうか
        /// </summary>
        /// <param name="inStr"></param>
        /// <returns></returns>
        public static bool CheckFolderName(string inStr) {
            try {
                // The character rules run first and admit only ASCII characters, so the character
                // count checked next equals the byte count and the limit is 127 characters.
                bool isFolderStr = CheckFolderStr(inStr);
                if (!isFolderStr)
                {
                    return false;
                }

                if (!(inStr.Length < 128)) // 注：127バイト以下
                {
                    return false;
                }

                return true;
            }
            catch (Exception e) {
                Console.WriteLine(e.ToString());
                return true;
            }
        }

        /// <summary>
        /// フォルダパスかどうか
        /// </summary>
        /// <param name="inStr"></param>
        /// <returns></returns>
        public static bool CheckFolderPath(string inStr) {
            try {
                // Same order as CheckFolderName but with the path character set, which adds '/'.
                // For example, "/DCIM/100" passes.
                bool isFolderStr = CheckFolderPathStr(inStr);
                if (!isFolderStr)
                {
                    return false;
                }

                if (!(inStr.Length < 128)) // 注：127バイト以下
                {
                    return false;
                }

                return true;
            }
            catch (Exception e) {
                Console.WriteLine(e.ToString());
                return true;
            }
        }

        /// <summary>
        /// チャネル値一覧
        /// </summary>
        /// <param name="isWFT"></param>
        /// <returns></returns>
        public static List<int> ChannelList(bool isWFT) {
            List<int> retList = new List<int>();
            // With isWFT true, the list holds 0 to 13, then 36, 40, 44, 48 and 149 to 165 in steps
            // of 4, 23 entries in all. With false, it holds 0 to 11, then 36 to 48, 16 entries.
            // Past the leading run an index is not a channel number: index 14 of the true list is
            // 36.
            if (isWFT) {
                for (int i = 0; i <= 13; i++) {
                    retList.Add(i);
                }
                retList.Add(36);
                retList.Add(40);
                retList.Add(44);
                retList.Add(48);
                retList.Add(149);
                retList.Add(153);
                retList.Add(157);
                retList.Add(161);
                retList.Add(165);
            }
            else {
                for (int i = 0; i <= 11; i++) {
                    retList.Add(i);
                }
                retList.Add(36);
                retList.Add(40);
                retList.Add(44);
                retList.Add(48);
            }

            return retList;
        }

        /// <summary>
        /// チャネル文字列一覧
        /// </summary>
        /// <param name="isWFT"></param>
        /// <returns></returns>
        public static List<string> ChannelStringList(bool isWFT) {
            List<string> retList = new List<string>();
            // These lists are built apart from ChannelList. With true they hold 0 to 13, 36 to 64
            // and 100 to 140 in steps of 4, then 149 to 165, 38 entries. With false they hold 0 to
            // 11, 36 to 48 and 149 to 165, 21 entries. So an index into one list does not, in
            // general, pick the same channel in the other.
            if (isWFT) {
                for (int i = 0; i <= 13; i++) {
                    retList.Add(i.ToString());
                }
                retList.Add(36.ToString());
                retList.Add(40.ToString());
                retList.Add(44.ToString());
                retList.Add(48.ToString());
                retList.Add(52.ToString());
                retList.Add(56.ToString());
                retList.Add(60.ToString());
                retList.Add(64.ToString());
                retList.Add(100.ToString());
                retList.Add(104.ToString());
                retList.Add(108.ToString());
                retList.Add(112.ToString());
                retList.Add(116.ToString());
                retList.Add(120.ToString());
                retList.Add(124.ToString());
                retList.Add(128.ToString());
                retList.Add(132.ToString());
                retList.Add(136.ToString());
                retList.Add(140.ToString());
                retList.Add(149.ToString());
                retList.Add(153.ToString());
                retList.Add(157.ToString());
                retList.Add(161.ToString());
                retList.Add(165.ToString());
            }
            else {
                for (int i = 0; i <= 11; i++) {
                    retList.Add(i.ToString());
                }
                retList.Add(36.ToString());
                retList.Add(40.ToString());
                retList.Add(44.ToString());
                retList.Add(48.ToString());
                retList.Add(149.ToString());
                retList.Add(153.ToString());
                retList.Add(157.ToString());
                retList.Add(161.ToString());
                retList.Add(165.ToString());
            }

            return retList;
        }

        /// <summary>
        /// 暗号キーのインデックス一覧
        /// </summary>
        /// <returns></returns>
        public static List<int> KeyIndexList() {
            List<int> retList = new List<int>();
            // The indexes start at 1, so the list is 1, 2, 3, 4.
            for (int i = 1; i <= 4; i++) {
                retList.Add(i);
            }
            return retList;
        }

        /// <summary>
        /// フォルダ用文字列チェック処理
        /// </summary>
        /// <param name="inStr">入力文字列</param>
        /// <returns>判定結果</returns>
        private static bool CheckFolderStr(string inStr) {

            // 先頭　　　　　 半角英数 - _ ( ) [ ] 以外ダメ（スペース等もダメ）\/:*?"<>|
            // 途中・後ろ　　 半角スペース - _ ( ) [ ] 半角英数以外もダメ

            if (inStr.Equals("")) { // 空はNG
                return false;
            }

            // Each character is tested alone as a one-character string, so the ^ in the patterns,
            // which binds only to the first alternative, does not change the result: any character
            // in the listed classes matches.
            for (int i = 0; i < inStr.Length; i++) {
                string tempStr = new string(inStr[i], 1);
                // Only the first character bars a space, so " abc" fails while "My Folder (1)"
                // passes. Characters such as '.', '\', ':' or non-ASCII letters fail at any
                // position.
                if (i == 0) {
                    // '\\', '/', ':', '*', '?', '"','<', '>', '|' NG
                    if (!Regex.IsMatch(tempStr, @"^[0-9]|[A-Z]|[a-z]|[-]|[_]|[(]|[)]|[[]|[]]")) {
                        return false;
                    }
                }
                else {
                    if (!Regex.IsMatch(tempStr, @"^[ ]|[0-9]|[A-Z]|[a-z]|[-]|[_]|[(]|[)]|[[]|[]]")) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// フォルダパス用文字列チェック処理
        /// </summary>
        /// <param name="inStr">入力文字列</param>
        /// <returns>判定結果</returns>
        private static bool CheckFolderPathStr(string inStr) {

            // 半角スペース - _ ( ) [ ] / 半角英数以外ダメ

            if(inStr.Equals("")) { // 空はNG
                return false;
            }

            for (int i = 0; i < inStr.Length; i++) {
                // Every position, the first included, accepts letters, digits, space, '-', '_',
                // '(', ')', '[', ']' and '/', so "/DCIM/100 A" passes and "a:b" fails.
                string tempStr = new string(inStr[i], 1);
                // '\\', ':', '*', '?', '"','<', '>', '|' はNG
                if (!Regex.IsMatch(tempStr, @"^[0-9]|[A-Z]|[a-z]|[-]|[_]|[(]|[)]|[[]|[]]|[ ]|[/]")) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// バイト配列が全一致かどうか
        /// </summary>
        /// <param name="data1"></param>
        /// <param name="data2"></param>
        /// <returns></returns>
        public static bool IsMatchByte(byte[] data1, byte[] data2) {

            // Two null arrays count as not matching, while two empty arrays pass every check below
            // and count as matching.
            if (data1 == null || data2 == null) {
                return false;
            }

            if (data1.Length != data2.Length) {
                return false;
            }

            // 同数なら、全て一致するか見ていく
            for (int i = 0; i < data1.Length; i++) {
                if (data1[i] != data2[i]) {
                    return false;
                }
            }

            // 全チェックOK
            return true;
        }
    }
}
