/*
 * Reads and writes plain text on the system clipboard through the MAUI Clipboard API, implementing
 * IClipboardUtil. A read blocks until the text arrives, while a write is started and not waited
 * for.
 */
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Application = Microsoft.Maui.Controls.Application;

namespace ENST
{
    internal class ClipboardUtil : IClipboardUtil
    {
        /// <summary>
        /// クリップボード文字列を取得
        /// </summary>
        /// <returns>クリップボード文字列</returns>
        public string GetClipboardString()
        {
            string retStr = "";
            // When the clipboard holds no text, the read is skipped and the empty string is
            // returned.
            if(Clipboard.Default.HasText)
            {
                // The asynchronous read runs on a thread-pool task, and Result blocks the calling
                // thread until that task finishes.
                var task = Task.Run(() => Clipboard.GetTextAsync());
                retStr = task.Result;
            }
            return retStr;
        }

        /// <summary>
        /// クリップボード文字列を設定
        /// </summary>
        /// <param name="value">クリップボード文字列</param>
        /// <returns>結果</returns>
        public bool SetClipboardString(string value)
        {
            bool result = false;
            // A null value leaves the clipboard untouched and yields false. Any other string, the
            // empty one included, yields true once the write has been started.
            if (value != null) {
                Clipboard.SetTextAsync(value);
                result = true;
            }
            return result;
        }
    }
}
