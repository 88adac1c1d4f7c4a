/*
 * Sends a firmware file to the camera after checking it. It reads the model ID from the file
 * header, refreshes the camera's model property and compares the two. It then checks that a
 * suitable volume has room for the file, and only then issues the update command. For certain
 * model classes a successful send is followed by a shutdown notice and the session is closed. The
 * result is left in LastError, and execute always returns true.
 */
using System;
using System.IO;
using EDSDKLib;

namespace BellaLin {
	class FirmwareUpdateCommand : CameraCommand {
		string		firName;
		UInt32		firModelID;
		byte[]		firReserve;
		byte[]		firVersion;
		
		public FirmwareUpdateCommand(CameraModel model, string fir) : base(model) {
			this.firName = fir;
		}
		
		public override bool execute() {
			
			UInt32		err			= ErrorCode.OK;
			UInt32		CameraModelID = 0;
			bool		result		= false;
			
			//ファームウェアのヘッダーをチェック
			if (err == ErrorCode.OK) {
				// The return value is ignored; the fields filled here, chiefly firModelID, are
				// what the later checks use.
				checkHeader();
			}

			//カメラのモデルを確認
			if (err == ErrorCode.OK) {
				err = model.DownloadProperty(0x01000001, 0);
			}
			//モデルID取得
			if (err == ErrorCode.OK) {
				CameraModelID = model.ModelID;
			}
			//モデルが等しいかの確認
			if (err == ErrorCode.OK) {
				if(CameraModelID != firModelID) {
					err = 7;
				}
			}

			//Cameraのディスク空き容量確認
			if (err == ErrorCode.OK) {
				result = checkDiskSpace();
				if(!result) {
					err = 42;
				}
			}

			//EdsSendCommandExによるコマンド送信
			try {
				if(err == ErrorCode.OK) {
					err = EDSDK.EdsSendCommandEx(model.Camera, 0x111, firName);
					
					if(err == ErrorCode.OK) {
						if(model is CameraModelK422 || model is CameraModelK404 || model is CameraModelK432) {
							model.notifyShutDown(EventArgs.Empty);
							model.CloseSession();
						}
					}
				}
				
			} catch(Exception) {
				err = 32;
			}
			
			LastError = err;
			return true;
		}
		
		private bool checkHeader() {
			using (BinaryReader stream = new BinaryReader(File.OpenRead(firName))) {
				firModelID	= stream.ReadUInt32();

				// When the first word equals this marker, the model ID comes from the word after
				// the next 12 bytes; otherwise the first word itself is the model ID.
				if(firModelID == 0x37582111) {
					firReserve	= stream.ReadBytes(12);
					firModelID	= stream.ReadUInt32();
					firVersion	= stream.ReadBytes(16);
				} else {
					firReserve	= stream.ReadBytes(12);
					firVersion	= stream.ReadBytes(16);
				}
			}
			return true;
		}
		
		private bool checkDiskSpace() {
			bool ret = false;
			
			FileInfo FileInfo = new FileInfo(firName);
			ulong FirmwareFileSize = (ulong)FileInfo.Length;
			
			// Volume info is refreshed first so that the free-space check sees current values.
			new GetVolumeInfoCommand(model, EventArgs.Empty).execute();
			System.Collections.Generic.List<EDSDK.EdsVolumeInfo> listVolInfo = model.VolumeInfo;
			string			inStorage = model.CurrentStorage;

			foreach (EDSDK.EdsVolumeInfo VolumeInfo in listVolInfo)
			{
				// An empty current-storage name lets any volume qualify; otherwise the label must
				// match, ignoring case.
				if(	string.Compare(VolumeInfo.szVolumeLabel,inStorage,true) == 0 || string.IsNullOrEmpty(inStorage) )
				{
					if( VolumeInfo.StorageType != EDSDK.EdsStorageType.HDD && (UInt32)VolumeInfo.Access != 0 && VolumeInfo.Access != EDSDK.EdsAccess.Error
						&& VolumeInfo.MaxCapacity > 0 && (VolumeInfo.FreeSpaceInBytes * 1024) > FirmwareFileSize )
					{
						//大丈夫
						ret = true;
						break;
					}
				}
			}
			
			return ret;
		}
	}
}
