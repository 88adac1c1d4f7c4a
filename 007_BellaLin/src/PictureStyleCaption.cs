using System.Collections.Generic;

namespace BellaLin
{
	/// <summary>
	/// 写真モードのキャプション用クラスです。
	/// </summary>
	class PictureStyleCaption
	{
		CameraController cameraController;
		/// <summary>
		/// The order must match codes 0x81 to 0x88, because lookups index this list with ps - 0x81.
		/// </summary>
		List<string> psName;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PictureStyleCaption()
		{
			psName = new List<string>();
            psName.AddRange(new string[] {
                StringTable.STR_PS_STANDARD,
                StringTable.STR_PS_PORTRAIT,
                StringTable.STR_PS_LANDSCAPE,
                StringTable.STR_PS_NEUTRAL,
                StringTable.STR_PS_FAITHFUL,
                StringTable.STR_PS_MONO,
                StringTable.STR_PS_AUTO,
                StringTable.STR_PS_FINEDETAIL,
            });
        }

        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
        }

        /// <summary>
        /// 写真モードに対応する名称を取得します。
        /// </summary>
        /// <param name="ps">写真モード</param>
        /// <returns>写真モードの名称</returns>
        public string getPictureSytleCaption(uint ps)
		{
			string val = string.Empty;
			switch (ps)
			{
				//カスタム
				case 0x21: //EdsPictureStyle.User1:
					// When the slot's value is not 0x41, it is resolved again as a code by
					// recursion. When it equals 0x41, the name comes from the slot's user-set
					// data. Slots 0x22 and 0x23 repeat this with 0x42 and 0x43.
					if (cameraController.CameraModel.PictureStyleUser1 != 0x41)
					{
						val = getPictureSytleCaption(cameraController.CameraModel.PictureStyleUser1);
					}
					else
					{
						val = getPictureSytleCaption(cameraController.CameraModel.PictureStyleUserParam1);
					}
					break;
				case 0x22:
					if (cameraController.CameraModel.PictureStyleUser2 != 0x42)
					{
						val = getPictureSytleCaption(cameraController.CameraModel.PictureStyleUser2);
					}
					else
					{
						val = getPictureSytleCaption(cameraController.CameraModel.PictureStyleUserParam2);
					}
					break;
				case 0x23:
					if (cameraController.CameraModel.PictureStyleUser3 != 0x43)
					{
						val = getPictureSytleCaption(cameraController.CameraModel.PictureStyleUser3);
					}
					else
					{
						val = getPictureSytleCaption(cameraController.CameraModel.PictureStyleUserParam3);
					}
					break;
                default:
                    // For example, 0x83 gives index 2, the landscape string. Any code outside 0x81
                    // to 0x88 and the three slots returns the empty string.
                    if (ps >= 0x81 && ps <= 0x88)
                    {
                        val = psName[(int)ps - 0x81];
                    }
                    break;
            }
			return val;
		}

		/// <summary>
		/// 写真モードに対応する名称を取得します。
		/// </summary>
		/// <param name="data">ユーザー設定データ</param>
		/// <returns>写真モードの名称</returns>
		public string getPictureSytleCaption(EDSDKLib.EDSDK.EdsUsersetData data)
		{
			string val = string.Empty;
			// Data whose Valid is 0, or a missing controller, yields the empty string. Otherwise
			// the data is loaded into a parser created for the camera's model ID, and property
			// 0x200 is read as the name. A non-zero status from the set or get turns the result
			// into "?".
			if (data.Valid != 0 && cameraController != null)
			{
				uint paramID = cameraController.CameraModel.ModelID;
				using (EDSDKLib.CustomFileParser parser = new EDSDKLib.CustomFileParser())
				{
					uint err = parser.Create(EDSDKLib.EdsCFParse.TYPE.PF2, (int)paramID);
					err = parser.SetProperty(0x01000203, 0, data);
					if (err == 0)
					{
						err = parser.GetProperty(0x200, 0, out val);
					}
					if (err != 0)
					{
						val = "?";
					}
				}
			}
			return val;
		}


		/// <summary>
		/// 写真モードに対応する著作権情報を取得します。
		/// </summary>
		/// <param name="ps">写真モード</param>
		/// <returns>写真モードの著作権情報</returns>
		public string getPictureSytleCopyRight(uint ps)
		{
			// Codes 33 to 35, the same as 0x21 to 0x23, pick the matching slot's data; any other
			// code uses slot 1's data.
			EDSDKLib.EDSDK.EdsUsersetData data = cameraController.CameraModel.PictureStyleUserParam1;
			switch (ps)
			{
				case 33:
					data = cameraController.CameraModel.PictureStyleUserParam1;
					break;
				case 34:
					data = cameraController.CameraModel.PictureStyleUserParam2;
					break;
				case 35:
					data = cameraController.CameraModel.PictureStyleUserParam3;
					break;
			}
			string val = string.Empty;
			if (data.Valid != 0 && cameraController != null)
			{
				uint paramID = cameraController.CameraModel.ModelID;
				using (EDSDKLib.CustomFileParser parser = new EDSDKLib.CustomFileParser())
				{
					uint err = parser.Create(EDSDKLib.EdsCFParse.TYPE.PF2, (int)paramID);
					err = parser.SetProperty(0x01000203, 0, data);
					if (err == 0)
					{
						// Same parse as for the caption, but property 0x4000100A is read, and a
						// failure yields the empty string rather than "?".
						err = parser.GetProperty(0x4000100A, 0, out val);
					}
					if (err != 0)
					{
						val = "";
					}
				}
			}
			return val;
		}

		/// <summary>
		/// Maps codes to names, including the three user-slot labels. 0x88 returns a literal string
		/// instead of a table entry, and unknown codes return the empty string.
		/// </summary>
		private string getPictureSytleNameStr(uint ps)
		{
			switch (ps)
			{
				case 0x81: //EdsPictureStyle.Standard:
					return StringTable.STR_PS_STANDARD;
				case 130: //EdsPictureStyle.Portrait:
					return StringTable.STR_PS_PORTRAIT;
				case 131: //EdsPictureStyle.Landscape:
					return StringTable.STR_PS_LANDSCAPE;
				case 0x84: //EdsPictureStyle.Neutral:
					return StringTable.STR_PS_NEUTRAL;
				case 0x85: //EdsPictureStyle.Faithful:
					return StringTable.STR_PS_FAITHFUL;
				case 0x86: //EdsPictureStyle.Monochrome:
					return StringTable.STR_PS_MONO;
				//カスタム
				case 0x21: //EdsPictureStyle.User1:
					return StringTable.STR_PS_USER1;
				case 0x22: //EdsPictureStyle.User2:
					return StringTable.STR_PS_USER2;
				case 0x23: //EdsPictureStyle.User3:
					return StringTable.STR_PS_USER3;
				case 0x87: //EdsPictureStyle.Auto:
					return StringTable.STR_PS_AUTO;
				case 0x88: //EdsPictureStyle.Fine:
					return "Fine Detail";
				default:
					return "";
			}
		}



	}
}
