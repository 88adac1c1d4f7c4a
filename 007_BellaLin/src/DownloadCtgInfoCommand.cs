/*
 * Downloads CTG information for a directory item with EdsDownloadCtgInfo and reports the outcome.
 * On success it raises notifyCtgInfoChanged with the same two references; on a nonzero code it
 * raises notifyError. With no event args (the first constructor), or with either reference zero,
 * no download happens and err stays 0. A CtgInfoChanged notification is then still sent, carrying
 * whatever references were taken. execute always returns true and leaves the code in LastError.
 */
using System;

using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// CTGファイルのダウンロード情報の取得を行う
    /// </summary>
    public class DownloadCtgInfoCommand : CameraCommand
    {
        #region fields
        private CtgInfoEventArgs e;
        private int param;

        #endregion

        #region constructors
        public DownloadCtgInfoCommand(CameraModel model)
            : base(model)
        {
            // Both constructors default param to 3, which is passed unchanged to
            // EdsDownloadCtgInfo; Param can change it before execute runs.
            this.param = 3;
        }

        public DownloadCtgInfoCommand(CameraModel model, CtgInfoEventArgs e)
            : base(model)
        {
            this.param = 3;
            this.e = e;
        }
        #endregion

        #region properties
        public int Param
        {
            get { return param; }
            set { param = value; }
        }

        public override CommandType CommandType
        {
            get { return CommandType.GetCtgInfo; }
        }
        #endregion

        #region CameraCommand メンバ
        public override bool execute()
        {
            IntPtr ctgRef = IntPtr.Zero;
            IntPtr objRef = IntPtr.Zero;
            uint err = 0;

            if (e != null)
            {
                ctgRef = e.CtgInfoRef;
                objRef = e.DirItemRef;
            }
            // Both references must be nonzero before the SDK is called; otherwise err keeps its
            // initial 0.
            if (ctgRef != IntPtr.Zero && objRef != IntPtr.Zero)
            {
                err = EDSDK.EdsDownloadCtgInfo(objRef, param, ctgRef);
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                // This repeats the outer check, so the notification depends only on err being OK.
                if (err == EDSDK.EDS_ERR_OK)
                {
                    CtgInfoEventArgs args = new CtgInfoEventArgs(objRef, ctgRef);
                    model.notifyCtgInfoChanged(args);
                }
            }
            if (err != 0)
            {
                // 失敗した場合、エラーイベント発行
                model.notifyError(new ErrorEventArgs(err));
            }
            this.LastError = err;
            return true;
        }
        #endregion
    }
}
