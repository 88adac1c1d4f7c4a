/*
 * Wraps camera operations as command objects run through ICommand: each command holds a
 * CameraModel, does its work in execute, stores an SDK error code in LastError and can raise a
 * Complete callback. Closing a session and switching direct-transfer mode are short model calls,
 * with a busy-retry loop when entering the mode. The transfer command runs once per camera item.
 * Its static cancel flags and group ID are shared by every instance, so a cancel or a size refusal
 * on one item carries over to the items queued after it. A call with a null item, or with the
 * model out of direct transfer, resets that state and reports the end of the run.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using EDSDKLib;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BellaLin {
    /// <summary>
    /// Base for the commands below; a subclass implements execute and reports its outcome through
    /// LastError, the model's notifications or the Complete event.
    /// </summary>
    public abstract class CameraCommand : ICommand {
        protected CameraModel model;
        uint lastErr;

        public CameraCommand(CameraModel model) {
            this.model = model;
        }

        /// <summary>
        /// True only when something has subscribed to Complete, so a caller can tell whether a
        /// result will arrive by callback.
        /// </summary>
        public bool IsCallback() {
            return Complete != null;
        }

        public virtual CommandType CommandType {
            get {
                return CommandType.None;
            }
        }

        public uint LastError {
            get {
                return lastErr;
            }
            set {
                lastErr = value;
            }
        }

        public event System.AsyncCallback Complete;

        /// <summary>
        /// Packs the error code and completion flag into a CommandResult and raises Complete; with
        /// no subscriber nothing happens.
        /// </summary>
        public void CompleteCallBack( uint lastErr, bool complete ) {
            if ( Complete != null ) {
                Complete( new CommandResult( lastErr, complete ) );
            }
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the abstract execute, so a call
        /// through ICommand reaches the subclass override.
        /// </summary>
        bool ICommand.execute() {
            return this.execute();
        }

        public abstract bool execute();
    }

    class CloseSessionCommand : CameraCommand {
        public CloseSessionCommand (CameraModel model) : base(model) {
        }

        /// <summary>
        /// Closes the model's session, passes a failure to the model's error listeners, stores the
        /// code and returns true whether or not the close worked.
        /// </summary>
        public override bool execute() {
            uint err = 0;
            err = model.CloseSession();
            if ( err != EDSDK.EDS_ERR_OK ) {
                model.notifyError( new ErrorEventArgs( err ) );
            }

			LastError = err;

            return true;
        }
    }

    class DirectTransferModeCommand : CameraCommand {
        bool mode;

        /// <summary>
        /// A mode of true enters direct-transfer mode and false leaves it.
        /// </summary>
        public DirectTransferModeCommand(CameraModel model, bool mode) : base(model) {
            this.mode = mode;
        }

        public override bool execute() {
			uint err = 0;
			if (mode) {
				err = model.EnterDirectTranferMode();

				//K252追加処理
				if (err != 0) {
					// For the K252 model a busy reply is returned at once, with the code in
					// LastError, instead of being retried.
					if (model is CameraModelK252 && err == EDSDK.EDS_ERR_DEVICE_BUSY) {
						LastError = err;
						return true;
					}
				}

				// Other models poll every 500 ms until the camera stops reporting busy, blocking
				// the calling thread with no limit on the number of attempts.
				while (err == EDSDK.EDS_ERR_DEVICE_BUSY) {
					System.Threading.Thread.Sleep(500);
					err = model.EnterDirectTranferMode();
				}
			} else {
				err = model.ExitDirectTranferMode();
			}
            // LastError ends as 0 unless err is 0x83; other codes from the mode calls are not
            // stored.
            LastError = 0;

			if (err == 0x83) {
				err = 0x83;
			}

			if (err == 0x83) {
				LastError = err;
			}


			return true;
        }
    }

    class DirectTransferCommand : CameraCommand {
        ObjectEventArgs e;
        String savePath;
        /// <summary>
        /// When set, items from a new group are cancelled, while the group already in progress
        /// carries on downloading.
        /// </summary>
        static bool cancel = false;
        /// <summary>
        /// Group ID of the last item whose download started; a later item with the same ID belongs
        /// to the same group.
        /// </summary>
        static uint groupID = 0;
        /// <summary>
        /// Once set, every further item is only released, without a download, until a null-item
        /// call clears the flag.
        /// </summary>
        static bool allCancel = false;
        /// <summary>
        /// Set when a file is refused for its size and read through Disp4GBMsg; this class never
        /// clears it.
        /// </summary>
        static bool disp4GBMsg = false;

        /// <summary>
		/// テンポラリファイル名を生成する (kernel32 GetTempFileName)
		/// </summary>
		/// <param name="pathName"></param>
		/// <param name="prefix"></param>
		/// <param name="unique"></param>
		/// <param name="tempFileName"></param>
		/// <returns></returns>
		[DllImport("kernel32.dll", EntryPoint = "GetTempFileName")]
		private static extern uint GetTempFileName(
			string pathName, // directory name
			string prefix, // file name prefix
			uint unique, // integer
			[Out] System.Text.StringBuilder tempFileName // file name
		);

        /// <summary>
        /// e.Object is the camera directory item for this command; execute releases it once it has
        /// been handled.
        /// </summary>
        public DirectTransferCommand(CameraModel model, ObjectEventArgs e) : base(model) {
            this.e = e;
        }

        public String SavePath {
            set {
                savePath = value;
            }
        }

        public static bool Cancel {
            set {
                cancel = value;
            }
        }

        public static bool AllCancel {
            get {
                return allCancel;
            }
            set {
                allCancel = value;
            }
        }

        public static bool Disp4GBMsg {
            get {
                return disp4GBMsg;
            }
            set {
                disp4GBMsg = value;
            }
        }

        //ダイレクトトランスファーを実行するメソッド
        public override bool execute() {
            // Steps run in order: size check, group cancel check, optional thumbnail, path check,
            // start notice, attribute read, partial download loop, read-only copy, archive clear,
            // completion, then completion notice. Each step runs only while err is still
            // EDS_ERR_OK.
            IntPtr item = e.Object;
            EDSDK.EdsFileAttribute attribute = EDSDK.EdsFileAttribute.Normal;
            IntPtr item2 = IntPtr.Zero;
            UInt32 err = EDSDK.EDS_ERR_OK;
            ObjectItemInfo itemInfo = null;

			// A null item, or a model no longer in direct transfer, ends a transfer run: the
			// shared flags and group are reset and completion is announced.
			if ( item == IntPtr.Zero
                    || !model.IsDT ) {
                cancel = false;
                allCancel = false;
                if ( err == EDSDK.EDS_ERR_OK ) {
                    model.notifyCompleteDT( EventArgs.Empty );
                }
                groupID = 0;
                return true;
            }

            // After a whole-run cancel, each remaining item is only released.
            if ( allCancel ) {
                EDSDK.EdsRelease( item );
                return true;
            }

            EDSDK.EdsDirectoryItemInfo dirinfo = new EDSDK.EdsDirectoryItemInfo();
            err = EDSDK.EdsGetDirectoryItemInfo( item, out dirinfo );


            DownloadCheck checker = new DownloadCheck();
            // A file over the checker's maximum size is refused unless saving such files is
            // allowed. The refusal cancels the whole camera download and sets allCancel, so later
            // items are skipped.
            if ( checker.isCheckfileSize( checker.Maxsize, dirinfo.Size ) 
                && !checker.isSave4GBfile() ) {
                allCancel = true;
                disp4GBMsg = true;
                EDSDK.EdsDownloadCancel( model.Camera );
                err = 0x100C2;
                model.notifyError( new ErrorEventArgs( err ) );
                return true;
            }

            // While cancelled, only items of a new group are cancelled; items that share the
            // current group ID still download.
            if (cancel && groupID != dirinfo.GroupID) {
                err = EDSDK.EdsDownloadCancel( item );
            } else {
                // Example: groupID is 3 and two files with GroupID 7 arrive. The first gets
                // isPreview false and so dseq.IsPreview true; the second gets isPreview true and
                // IsPreview false.
                bool isPreview = (groupID == dirinfo.GroupID);
                if (err == EDSDK.EDS_ERR_OK) {
                    groupID = dirinfo.GroupID;
                }

                bool readonlyFlag = false;
                DownloadEventArgs de = null;

                if (err == EDSDK.EDS_ERR_OK) {
                    string sPath = EDSDK.CameraPath( item );
                    itemInfo = new ObjectItemInfo( ObjectItemEvent.Non, item, dirinfo, attribute, sPath );
                    FileInfo fi = new FileInfo( dirinfo.szFileName );
                    readonlyFlag =  model.GetVolumeInfo( sPath ).Access == EDSDK.EdsAccess.Read;
                    // CRW, AVI and MOV-with-THM items first have their thumbnail saved through
                    // downloadThumbnail.
                    if (0 == string.Compare(fi.Extension, ".CRW", true)
                        || 0 == string.Compare(fi.Extension, ".AVI", true)
                        || dirinfo.format == EDSDK.EdsObjectFormat.MOVwithTHM) {
                        err = downloadThumbnail( itemInfo );
                    }
                }


                if (err == EDSDK.EDS_ERR_OK) {
                    // An empty camera path, or one that starts with a colon, is treated as
                    // file-not-found.
                    if(itemInfo.SourcePath.Length == 0 || itemInfo.SourcePath[0] == ':') {
                        err = EDSDK.EDS_ERR_FILE_NOT_FOUND;
                    }
                }

                if (err == EDSDK.EDS_ERR_OK) {
                    de = new DownloadEventArgs( "", itemInfo, DownloadEventArgs.DownloadSource.DirectTransfer );
                    model.notifyDownloadStartDT( de );
                }




                if (err == EDSDK.EDS_ERR_OK) {
                    err = EDSDK.EdsGetAttribute( item, out attribute );
                }

               

                DownloadSequence dseq = new DownloadSequence( model, new ObjectEventArgs( e.Object, dirinfo.szFileName ) );
                dseq.IsPreview = !isPreview;

                //K222追加処理
                dseq.ProgressCallback = new EDSDK.EdsProgressCallback(ProgressFunc);

                //4kファイルはファイル保存の途中でEdsDownloadCancelが効かなくなるので、動画であるかどうか判別する
                bool isMovie = (
                    dirinfo.format == EDSDK.EdsObjectFormat.MOVwithTHM
                    || dirinfo.format == EDSDK.EdsObjectFormat.MOVwithoutTHM
                    || dirinfo.format == EDSDK.EdsObjectFormat.MP4
                    || dirinfo.format == EDSDK.EdsObjectFormat.CRM
                );

                // downloadPartial is called again until it returns true; only movie formats can be
                // stopped part-way here, through CancelDL.
                while (!dseq.downloadPartial()) {
                    //4kファイルのEdsDownloadCancelが効かないので、キャンセル
                    if (isMovie && cancel) {
                        dseq.CancelDL();
                        err = 5;
                        break;
                    }
                }

                savePath = dseq.SavePath;

                // keep the READONLY protection of the camera file on the saved file
                if ((attribute & EDSDK.EdsFileAttribute.ReadOnly) != 0 && File.Exists( savePath )) {
                    FileAttributes fileattr = File.GetAttributes( savePath );
                    File.SetAttributes( savePath, fileattr | FileAttributes.ReadOnly );
                }

                // clear the archive attribute once
                if (err == EDSDK.EDS_ERR_OK && !readonlyFlag) {
                    // Skipped when the volume reports read-only access.
                    err = EDSDK.EdsSetAttribute( item, attribute & ~EDSDK.EdsFileAttribute.Archive );
                }

                // cancel downloading in progress if the setting has failed.
                if ( err != EDSDK.EDS_ERR_OK ) {
                    EDSDK.EdsDownloadCancel( item );
                }

                // download completion
                if ( err == EDSDK.EDS_ERR_OK ) {
                    err = EDSDK.EdsDownloadComplete( item );
                }

                if (item2 != IntPtr.Zero) {
                    EDSDK.EdsRelease( item2 );
                    item2 = IntPtr.Zero;
                }

                // notify delete message
                if ( err == EDSDK.EDS_ERR_OK ) {
                    // Example: IMG_0001.THM gives .THM from Substring(8). A thumbnail file like
                    // this is deleted after saving, with read-only cleared first, and no
                    // completion notice is sent for it.
                    if ((0 == String.Compare(dirinfo.szFileName.Substring(8), ".THM", true))) {
                        // Change file protection from READONLY to NORMAL
                        if ((attribute & EDSDK.EdsFileAttribute.ReadOnly) == EDSDK.EdsFileAttribute.ReadOnly 
                            && File.Exists( savePath )) {
                            File.SetAttributes( savePath, FileAttributes.Normal );
                        }
                        File.Delete( savePath );
                    } else {
                        de = new DownloadEventArgs( savePath, itemInfo, DownloadEventArgs.DownloadSource.DirectTransfer );
                        model.notifyDownloadCompleteDT( de );
                    }
                    
                    // cancel to all file downloading
                    if (de.Cancel) {
                        err = EDSDK.EdsDownloadCancel( model.Camera );
                        if (!readonlyFlag) {
                            err = EDSDK.EdsSetAttribute( item, attribute );
                        }
                        allCancel = true;
                        groupID = 0;
                    }
                }

                // On any failure a partly saved file is removed, and errors from the delete are
                // ignored.
                if ( err != EDSDK.EDS_ERR_OK && File.Exists( savePath )) {
                    try {
                        File.Delete( savePath );
                    } catch {
                    }
                }

                System.Threading.Thread.Sleep( 10 );
            }


            // Releases the item reference the command was given.
            if (item != IntPtr.Zero) {
                EDSDK.EdsRelease( item );
                item = IntPtr.Zero;
            }

            if (item2 != IntPtr.Zero) {
                EDSDK.EdsRelease( item2 );
                item2 = IntPtr.Zero;
            }

            if (err != EDSDK.EDS_ERR_OK) {
                model.notifyError( new ErrorEventArgs( err ) );
            }

            return true;

        }



        //K222追加処理
        private uint ProgressFunc(int inPercent, System.IntPtr inContext, ref bool outCancel) {
            // Forwards the SDK's download percentage to the model's progress listeners and returns
            // OK without setting outCancel.
            model.notifyProgressDT(new ProgressEventArgs(inPercent));
            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// Saves the item's thumbnail to a new temporary file and reports it as a completed .THM
        /// download, with the item's folder as the source. On success the temp file is kept,
        /// because its path is handed to the listeners; on failure it is deleted.
        /// </summary>
        private uint downloadThumbnail(ObjectItemInfo iteminfo) {
            uint err = EDSDK.EDS_ERR_OK;
            IntPtr stream = IntPtr.Zero;
            string path = string.Empty;
            try {
                path = Path.GetTempFileName();
            } catch {
                err = EDSDK.EDS_ERR_FILE_OPEN_ERROR;
            }

            if (err == EDSDK.EDS_ERR_OK) {
                err = EDSDK.EdsCreateFileStream( path, EDSDK.EdsFileCreateDisposition.CreateAlways, 
                    EDSDK.EdsAccess.ReadWrite, out stream );
            }

            if (err == EDSDK.EDS_ERR_OK) {
                err = EDSDK.EdsDownloadThumbnail( iteminfo.ObjectRef, stream );
            }

            if (stream != IntPtr.Zero) {
                EDSDK.EdsRelease( stream );
                stream = IntPtr.Zero;
            }

            // notify the downloaded thumbnail as a .THM file
            if (err == EDSDK.EDS_ERR_OK) {
                EDSDK.EdsDirectoryItemInfo dirinfo = new EDSDK.EdsDirectoryItemInfo();
                dirinfo = iteminfo.DirectoryInfo;
                // Example: MVI_0001.MOV becomes MVI_0001.THM, while the rest of the directory info
                // is copied from the item.
                dirinfo.szFileName = Path.GetFileNameWithoutExtension( dirinfo.szFileName ) + ".THM";
                ObjectItemInfo ii =  new ObjectItemInfo( ObjectItemEvent.Non, iteminfo.ObjectRef, 
                                                         dirinfo, iteminfo.Attribute, 
                                                         Path.GetDirectoryName( iteminfo.SourcePath ) );
                model.notifyDownloadCompleteDT(
                    new DownloadEventArgs( path, ii, DownloadEventArgs.DownloadSource.DirectTransfer ) );
            }

            // delete temporary file
            if (err != EDSDK.EDS_ERR_OK && File.Exists( path )) {
                try {
                    File.Delete( path );
                } catch {
                }
            }

            return err;
        }

    }
}
