using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomControl
{
    #region デリゲート定義
    /// <summary>
    /// It takes no arguments, so anything a new item needs must come from the delegate's target or
    /// its captured variables.
    /// </summary>
    public delegate IThumbnailItem CreateThumbnailItem();
    public delegate void ThumbnailItemUpdateEventHandler(Object sender, ThumbnailItemUpdateArgs e);
    #endregion


    public interface IThumbnailItem
    {
        #region event ThumbnailItemUpdate

        event ThumbnailItemUpdateEventHandler ThumbnailItemUpdate;

        #endregion

        /// <summary>
        /// 表示イメージ取得/設定
        /// </summary>
        Image Image { get; set; }

        /// <summary>
        /// 表示イメージサイズ設定
        /// </summary>
        /// <param name="size">サイズ</param>
        void SetImageSize(int size);

        /// <summary>
        /// 名前を指定してコントロールを取得する。
        /// </summary>
        /// <param name="name">コントロールの名前</param>
        /// <returns>コントロール</returns>
	Control GetControl(String name);

        /// <summary>
        /// ツールチップ表示領域
        /// </summary>
        Control ToolTipArea { get; }

        /// <summary>
        /// ラベルの表示文字列
        /// </summary>
        String LabelName { get; set; }

        /// <summary>
        /// 選択状態フラグ
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// フォーカス状態フラグ
        /// </summary>
        bool ItemFocused { get; set; }

        /// <summary>
        /// IThumbnailItemに対してDisposeメソッドを呼び出す。
        /// </summary>
        void Dispose();

        #region MyRegion
        /// <summary>
        /// Location, Size and Dispose() match public members of Control, so a Control subclass
        /// satisfies them without declaring them again.
        /// </summary>
        Point Location { get; set; }

        Size Size { get; set; }

        /// <summary>
        /// クリックされた時の処理。
        /// </summary>
        /// <param name="e">イベント引数</param>
        void OnClicked(MouseEventArgs e);

        #endregion
    }
}
