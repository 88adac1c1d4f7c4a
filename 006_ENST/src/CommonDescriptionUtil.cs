/*
 * Builds the plain-text pieces of a description view: bracketed and indented tag lines, one line
 * per data item, and section headers that look different for the top-level section and the others.
 * Each method builds and returns a new string and keeps no state between calls.
 */
using System.Text;
using Application = Microsoft.Maui.Controls.Application;

namespace ENST {
    /// <summary>
    /// description表示用ユーティリティ
    /// </summary>
    public class CommonDescriptionUtil {

        /// <summary>
        /// タグリスト用文字列変換ロジック
        /// </summary>
        /// <param name="tagList">タグ文字列リスト</param>
        /// <param name="indent">インデント</param>
        /// <returns>文字列</returns>
        public static string ConvertTagString(List<string> tagList, int indent) {
            StringBuilder retStr = new StringBuilder();
            // Each tag gets its own line. For indent 2 and tags ["A", "B"], the result is "  [A]"
            // then "  [B]", each followed by a newline. An empty list gives the empty string.
            foreach (string tagStr in tagList) {
                for (int i = 0; i < indent; i++) {
                    retStr.Append(" ");
                }
                retStr.Append("[");
                retStr.Append(tagStr);
                retStr.Append("]");
                retStr.AppendLine();
            }
            return retStr.ToString();
        }

        /// <summary>
        /// データリスト用文字列変換ロジック
        /// </summary>
        /// <param name="dataList">データ文字列リスト</param>
        /// <returns>文字列</returns>
        public static string ConvertDataString(List<string> dataList) {
            StringBuilder retStr = new StringBuilder();
            // Every item ends with a newline, the last one included, so results can be joined
            // without adding separators.
            foreach (string dataStr in dataList) {
                retStr.AppendLine(dataStr);
            }
            return retStr.ToString();
        }

        /// <summary>
        /// セクション用文字列整形処理
        /// </summary>
        /// <param name="inStr">セクション名称</param>
        /// <param name="isParagraph">overviewかそれ以外か</param>
        /// <returns></returns>
        public static string ConvertSectionString(string inStr, bool isParagraph) {
            string retStr = "";
            // With "Net", true gives "--- <Net> ---" and false gives "  <Net>", where the two
            // leading spaces set the nested section apart.
            if (isParagraph) {
                retStr = "--- <" + inStr + "> ---";
            }
            else {
                retStr = "  <" + inStr + ">";
            }
            return retStr;
        }
    }
}
