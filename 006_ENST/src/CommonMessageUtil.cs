/*
 * Shows MAUI alert, action-sheet and prompt dialogs on Application.Current.MainPage and hands back
 * the user's answer. Each method sets the page's IsEnabled to false before showing its dialog and
 * back to true after the await completes, so the controls behind an open dialog cannot be used.
 * MainPage must be set when any of these is called, and callers await the returned task to get the
 * answer.
 */
using Application = Microsoft.Maui.Controls.Application;

namespace ENST {
    /// <summary>
    /// 共通のメッセージ系ユーティリティ
    /// </summary>
    public class CommonMessageUtil {

        /// <summary>
        /// ダイアログ表示
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="message">メッセージ</param>
        /// <param name="cancel">キャンセルボタン名</param>
        /// <returns></returns>
        public static async Task DisplayAlertDialog(string title, string message, string cancel) {
            // Awaiting here keeps the page disabled until the user dismisses the alert with its
            // single cancel button.
            Application.Current.MainPage.IsEnabled = false;
            await Application.Current.MainPage.DisplayAlert(title, message, cancel);
            Application.Current.MainPage.IsEnabled = true;
        }

        /// <summary>
        /// ダイアログ表示
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="message">メッセージ</param>
        /// <param name="accept">OKボタン名</param>
        /// <param name="cancel">キャンセルボタン名</param>
        /// <returns></returns>
        public static async Task<bool> DisplayAlertDialog(string title, string message, string accept, string cancel) {
            Application.Current.MainPage.IsEnabled = false;
            // DisplayAlert yields true when the accept button is pressed and false when the cancel
            // button is pressed.
            bool result = await Application.Current.MainPage.DisplayAlert(title, message, accept, cancel);
            Application.Current.MainPage.IsEnabled = true;
            return result;
        }

        /// <summary>
        /// ダイアログ表示
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="cancel">キャンセルボタン名</param>
        /// <param name="destruction">削除ボタン名(赤表示)</param>
        /// <param name="buttons">その他のボタン名</param>
        /// <returns></returns>
        public static async Task<string> DisplayActionSheetDialog(string title, string cancel, string destruction, params string[] buttons) {
            Application.Current.MainPage.IsEnabled = false;
            // The result is the text of the pressed button, drawn from cancel, destruction or the
            // extra buttons.
            string result = await Application.Current.MainPage.DisplayActionSheet(title, cancel, destruction, buttons);
            Application.Current.MainPage.IsEnabled = true;
            return result;
        }

        /// <summary>
        /// ダイアログ表示
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="cancel">キャンセルボタン名</param>
        /// <param name="destruction">削除ボタン名(制御なし)</param>
        /// <param name="buttons">その他のボタン名</param>
        /// <returns></returns>
        public static async Task<string> DisplayActionSheetNormalDialog(string title, string cancel, string destruction, params string[] buttons) {
            // Unlike the other dialog methods, an exception while showing the sheet is caught here
            // and reported to the caller as null rather than thrown.
            try {
                Application.Current.MainPage.IsEnabled = false;
                string result = await Application.Current.MainPage.DisplayActionSheet(title, cancel, destruction, buttons);
                Application.Current.MainPage.IsEnabled = true;
                return result;
            }
            catch (System.Exception ) {
                return null;
            }
        }

        /// <summary>
        /// ダイアログ表示
        /// </summary>
        /// <param name="title">タイトル</param>
        /// <param name="destruction">メッセージ</param>
        /// <returns></returns>
        public static async Task<string> DisplayPromptDialog(string title, string destruction) {
            Application.Current.MainPage.IsEnabled = false;
            // The second argument is shown as the prompt's message under the title, and the result
            // is the text the user typed.
            string result = await Application.Current.MainPage.DisplayPromptAsync(title, destruction);
            Application.Current.MainPage.IsEnabled = true;
            return result;
        }
    }
}
