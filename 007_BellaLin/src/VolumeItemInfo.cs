/*
 * Represents a camera volume as an ObjectItemInfo whose source path is its label. Child items
 * built from it therefore get paths such as "CF:/DCIM". It uses the protected base constructor, so
 * its directory info and attribute stay at their defaults. IsVolume is true, and VolumeInfo
 * returns the stored copy with the adjusted label.
 */
using System;

using EDSDKLib;

namespace BellaLin
{
    public class VolumeItemInfo : ObjectItemInfo
    {
        #region Variables

        /// <summary>
        /// ボリュームの情報
        /// </summary>
        protected EDSDK.EdsVolumeInfo volumeInfo;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// 標準のコンストラクタ
        /// </summary>
        /// <param name="eventCode">プロトコルイベントコード</param>
        /// <param name="objRef">ディレクトリアイテムのオブジェクト情報</param>
        /// <param name="info">ボリューム情報</param>
        public VolumeItemInfo(ObjectItemEvent eventCode, IntPtr objRef, EDSDK.EdsVolumeInfo info)
        {
            // プロトコルイベントコード
            this.eventCode = eventCode;
            // ディレクトリアイテムのオブジェクト情報
            this.objectRef = objRef;
            // ボリューム情報
            this.volumeInfo = info;
            // カードスロットに名称を設定する
            switch (volumeInfo.szVolumeLabel) {
                // The slot labels "A:" and "B:" are renamed to "CF:" and "SD:"; any other label is
                // left as it is.
                case "A:":
                    volumeInfo.szVolumeLabel = "CF:";
                    break;
                case "B:":
                    volumeInfo.szVolumeLabel = "SD:";
                    break;
            }
            // A label without a colon gets one appended, so "XYZ" becomes "XYZ:". Every volume
            // path therefore ends in ':' before ObjectItemInfo adds '/'.
            if (volumeInfo.szVolumeLabel.IndexOf(':') == -1)
            {
                volumeInfo.szVolumeLabel += ":";
            }
            // ボリュームのパス情報
            this.sourcePath = volumeInfo.szVolumeLabel;
        }
        #endregion

        #region プロパティ実装

        /// <summary>
        /// ボリューム情報
        /// </summary>
        public override bool IsVolume
        {
            get { return true; }
        }

        /// <summary>
        /// ボリューム情報
        /// </summary>
        public override EDSDK.EdsVolumeInfo VolumeInfo
        {
            get { return volumeInfo; }
        }
        #endregion
    }
}
