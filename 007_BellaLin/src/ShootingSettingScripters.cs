/*
 * Defines scripters that translate between text commands and camera shooting settings. Each
 * PropScripter subclass exposes a property ID and a command key, and most fill an inherited labels
 * table that maps raw values to display strings, relying on inherited parsing and formatting.
 * WBScripter, WBShiftScripter, PSDescScripter and JpegQualityScripter override GetData, GetValue,
 * SetParam or PropertyResult to handle int, int-array, struct or parameterised values. In those
 * overrides SetParam builds event args for SetArgs, GetData formats args back to text, and
 * PropertyResult compares a camera response against args. MirrorUpCFScripter instead derives from
 * Scripter and dispatches a special-property action through CameraController, with a separate path
 * for lowering the mirror.
 */
using System;
using System.Collections.Generic;

namespace BellaLin {

	// 画質
	public class ImageQualityScripter : PropScripter {
		// プロパティID
		public override uint PropID {get{return EDSDKLib.EDSDK.PropID_ImageQuality;} }

		// EDSDK の ProductIDで表現できる値を返すようにする（2010/11/22)
		public ImageQualityScripter():base() {
			// Fills the inherited labels table mapping each raw image-quality value to its text.
			// Dictionary.Add throws ArgumentException on a repeated key, so adding a value twice
			// would make the constructor fail.
			labels = new Dictionary<uint, string> ();
			labels.Add(0x13FF0F, "L(Fine)");
			labels.Add(0x113FF0F, "M(Fine)");
			labels.Add(0x213FF0F, "S(Fine)");
			labels.Add(0xE13FF0F, "S1(Fine)");
			labels.Add(0xF13FF0F, "S2");
			labels.Add(0x1013FF0F, "S3");
			labels.Add(0x12FF0F, "L(Normal)");
			labels.Add(0x112FF0F, "M(Normal)");
			labels.Add(0x212FF0F, "S(Normal)");
			labels.Add(0xE12FF0F, "S1(Normal)");
			labels.Add(0x10FF0F, "L");
			labels.Add(0x510FF0F, "M1");
			labels.Add(0x610FF0F, "M2");
			labels.Add(0x513FF0F, "M1(Fine)");
			labels.Add(0x613FF0F, "M2(Fine)");
			labels.Add(0x512FF0F, "M1(Normal)");
			labels.Add(0x612FF0F, "M2(Normal)");
			labels.Add(0x210FF0F, "S");
			labels.Add(0x64FF0F, "RAW");
			labels.Add(0x264FF0F, "SRAW");
			labels.Add(0x164FF0F, "MRAW");
			labels.Add(0x640013, "RAW+L(Fine)");
			labels.Add(0x640113, "RAW+M(Fine)");
			labels.Add(0x640513, "RAW+M1(Fine)");
			labels.Add(0x640613, "RAW+M2(Fine)");
			labels.Add(0x640213, "RAW+S(Fine)");
			labels.Add(0x640E13, "RAW+S1(Fine)");
			labels.Add(0x640F13, "RAW+S2");
			labels.Add(0x641013, "RAW+S3");
			labels.Add(0x640012, "RAW+L(Normal)");
			labels.Add(0x640112, "RAW+M(Normal)");
			labels.Add(0x640512, "RAW+M1(Normal)");
			labels.Add(0x640612, "RAW+M2(Normal)");
			labels.Add(0x640212, "RAW+S(Normal)");
			labels.Add(0x640E12, "RAW+S1(Normal)");
			labels.Add(0x640010, "RAW+L");
			labels.Add(0x640510, "RAW+M1");
			labels.Add(0x640610, "RAW+M2");
			labels.Add(0x640210, "RAW+S");
			labels.Add(0x2640010, "SRAW+L");
			labels.Add(0x2640510, "SRAW+M1");
			labels.Add(0x2640610, "SRAW+M2");
			labels.Add(0x2640210, "SRAW+S");
			labels.Add(0x2640013, "SRAW+L(Fine)");
			labels.Add(0x2640113, "SRAW+M(Fine)");
			labels.Add(0x2640513, "SRAW+M1(Fine)");
			labels.Add(0x2640613, "SRAW+M2(Fine)");
			labels.Add(0x2640213, "SRAW+S(Fine)");
			labels.Add(0x2640E13, "SRAW+S1(Fine)");
			labels.Add(0x2640F13, "SRAW+S2");
			labels.Add(0x2641013, "SRAW+S3");
			labels.Add(0x2640012, "SRAW+L(Normal)");
			labels.Add(0x2640112, "SRAW+M(Normal)");
			labels.Add(0x2640512, "SRAW+M1(Normal)");
			labels.Add(0x2640612, "SRAW+M2(Normal)");
			labels.Add(0x2640212, "SRAW+S(Normal)");
			labels.Add(0x2640E12, "SRAW+S1(Normal)");
			labels.Add(0x1640013, "MRAW+L(Fine)");
			labels.Add(0x1640113, "MRAW+M(Fine)");
			labels.Add(0x1640513, "MRAW+M1(Fine)");
			labels.Add(0x1640613, "MRAW+M2(Fine)");
			labels.Add(0x1640213, "MRAW+S(Fine)");
			labels.Add(0x1640E13, "MRAW+S1(Fine)");
			labels.Add(0x1640F13, "MRAW+S2");
			labels.Add(0x1641013, "MRAW+S3");
			labels.Add(0x1640012, "MRAW+L(Normal)");
			labels.Add(0x1640112, "MRAW+M(Normal)");
			labels.Add(0x1640512, "MRAW+M1(Normal)");
			labels.Add(0x1640612, "MRAW+M2(Normal)");
			labels.Add(0x1640212, "MRAW+S(Normal)");
			labels.Add(0x1640E12, "MRAW+S1(Normal)");
			labels.Add(0x1640010, "MRAW+L");
			labels.Add(0x1640510, "MRAW+M1");
			labels.Add(0x1640610, "MRAW+M2");
			labels.Add(0x1640210, "MRAW+S");
			labels.Add(0x630013, "CRAW+L(Fine)");
			labels.Add(0x630113, "CRAW+M(Fine)");
			labels.Add(0x630E12, "CRAW+S1(Normal)");
			labels.Add(0x630E13, "CRAW+S1(Fine)");
			labels.Add(0x630012, "CRAW+L(Normal)");
			labels.Add(0x630112, "CRAW+M(Normal)");
			labels.Add(0x63FF0F, "CRAW");
			labels.Add(0x630010, "CRAW+L");
			labels.Add(0x630F13, "CRAW+S2");
		}

		// コマンド
		public override string Command {
			get {
				// The command name is looked up in the inherited commandKey table by the cast enum
				// member, so each subclass selects its own entry this way.
				return commandKey [(int)commandKeyIndex.ImageQuality];
			}
		}
	} // ImageQualityScripter

	// ホワイトバランス
	public class WBScripter : PropScripter {
		// プロパティID
		public override uint PropID {get{return EDSDKLib.EDSDK.PropID_WhiteBalance;} }

		// 文字表現
		protected Dictionary<int, string> ilabels;

		// ラベルを解析しディクショナリを作る（システムプロパティ以外で設定可能な物をターゲットとする）
		public WBScripter():base() {
			// ディクショナリの作成
			ilabels = new Dictionary<int, string>();

			// Keys are int rather than uint to match the int casts in GetData, GetValue and
			// PropertyResult. Insertion order is not key order, but every label is distinct, so
			// GetValue's first match is the only one.
			ilabels.Add (0, "Auto");
			ilabels.Add (1, "Daylight"); // 太陽光
			ilabels.Add (2, "Cloudy");   // 曇天
			ilabels.Add (4, "Fluorescent"); // 蛍光灯
			ilabels.Add (3, "Tungsten light"); // 白熱灯
			ilabels.Add (5, "Flash use"); // フラッシュ(フラになってるのでとりあえずフラッシュとしておく)
			ilabels.Add (8, "Shade");
			ilabels.Add (9, "Color temperature");
			ilabels.Add (24, "Color temperature2");
			ilabels.Add (25, "Color temperature3");
			ilabels.Add (26, "Color temperature4");
			ilabels.Add (6, "Custom1");
			ilabels.Add (15, "Custom2");
			ilabels.Add (16, "Custom3");
			ilabels.Add (18, "Custom4");
			ilabels.Add (19, "Custom5");
			ilabels.Add (10, "PC1");
			ilabels.Add (11, "PC2");
			ilabels.Add (12, "PC3");
			ilabels.Add (20, "PC4");
			ilabels.Add (21, "PC5");
			ilabels.Add (23, "Auto_White");
		}

		// コマンド
		public override string Command {
			get {
				return commandKey [(int)commandKeyIndex.WB];
			}
		}

		// パラメータの取得
		public override string GetData() {
			// No value has been set yet, so there is nothing to format.
			if (args == null) {
				return string.Empty;
			}
			// The property data is unboxed to int, and a listed value gives its name; for example,
			// 24 gives "Color temperature2".
			if (ilabels != null && ilabels.ContainsKey((int)(((PropertyChangedEventArgs)args).Data))) {
				return ilabels[(int)(((PropertyChangedEventArgs)args).Data)];
			}
			// Unlisted values fall back to their decimal form, so a code such as 7 is shown as
			// "7".
			return ((PropertyChangedEventArgs)args).Data.ToString();
		}

		// GetParamの入力値 → 内部値 変換関数
		// 内部値が int型 であることが前提
		protected override object GetValue(string text) {
			// Matching removes every space from both sides but keeps case. So "Colortemperature"
			// and "Color temperature" both give 9, while "auto" matches nothing.
			if (ilabels != null) {
				foreach (Int32 key in ilabels.Keys) {
					if (ilabels [key].Replace(" ","") == text.Replace(" ","")) {
						return key;
					}
				}
			}
			// Null tells the caller the name was not recognised.
			return null;
		}

		// SetBySelfTimer / KeepSelfTimer 使用時のプロパティセット処理（レスポンス確認）
		// 内部値が int型 であることが前提
		public override bool PropertyResult(EventArgs e) {
			// True only when the int reported in the camera's event equals the int held in args
			// from the earlier set.
			return (int)(((PropertyChangedEventArgs)e).Data) == (int)(((PropertyChangedEventArgs)args).Data);
		}
	} // WBScripter

	// 測光モード
	public class MeteringModeScripter : PropScripter {
		// プロパティID
		public override uint PropID {get{return EDSDKLib.EDSDK.PropID_MeteringMode;} }

		// ラベルを解析しディクショナリを作る（システムプロパティ以外で設定可能な物をターゲットとする）
		public MeteringModeScripter():base() {
			// Only these four metering values have text names; any other value has no entry in
			// labels.
			labels = new Dictionary<uint, string> ();
			labels.Add(1, "Spot");
			labels.Add(3, "Evaluative");
			labels.Add(4, "Partial");
			labels.Add(5, "Center-weighted average");
		}

		// コマンド
		public override string Command {
			get {
				return commandKey [(int)commandKeyIndex.MeteringMode];
			}
		}

	} // MeteringModeScripter

	// 露出補正量
	public class ExposureCompScripter : PropScripter {
		// プロパティID
		public override uint PropID {get{return EDSDKLib.EDSDK.PropID_ExposureCompensation;} }

		// ラベルを解析しディクショナリを作る（システムプロパティ以外で設定可能な物をターゲットとする）
		public ExposureCompScripter():base() {
			// Keys for the negative steps (0xd8 to 0xfd) are larger than those for the positive
			// steps (0x03 to 0x28). Sorting keys numerically therefore does not sort by
			// compensation amount.
			labels = new Dictionary<uint, string> ();
			// 実際には画面には±3以上は表示されない
			labels.Add(0xd8, "-5");      labels.Add(0xdb, "-4 2/3");   labels.Add(0xdc, "-4 1/2");   labels.Add(0xdd, "-4 1/3");
			labels.Add(0xe0, "-4");      labels.Add(0xe3, "-3 2/3");   labels.Add(0xe4, "-3 1/2");   labels.Add(0xe5, "-3 1/3");
			labels.Add(0xe8, "-3");      labels.Add(0xeb, "-2 2/3");   labels.Add(0xec, "-2 1/2");   labels.Add(0xed, "-2 1/3");
			labels.Add(0xf0, "-2");      labels.Add(0xf3, "-1 2/3");   labels.Add(0xf4, "-1 1/2");   labels.Add(0xf5, "-1 1/3");
			labels.Add(0xf8, "-1");      labels.Add(0xfb, "-2/3");     labels.Add(0xfc, "-1/2");     labels.Add(0xfd, "-1/3");
			// Positive labels carry an explicit plus sign, so "+1" and "1" are different strings;
			// only zero is unsigned.
			labels.Add(0x0, "0");
			labels.Add(0x0003, "+1/3");  labels.Add(0x0004, "+1/2");   labels.Add(0x0005, "+2/3");   labels.Add(0x0008, "+1");
			labels.Add(0x000B, "+1 1/3");labels.Add(0x000C, "+1 1/2"); labels.Add(0x000D, "+1 2/3"); labels.Add(0x0010, "+2");
			labels.Add(0x0013, "+2 1/3");labels.Add(0x0014, "+2 1/2"); labels.Add(0x0015, "+2 2/3"); labels.Add(0x0018, "+3");
			labels.Add(0x001B, "+3 1/3");labels.Add(0x001C, "+3 1/2"); labels.Add(0x001D, "+3 2/3"); labels.Add(0x0020, "+4");
			labels.Add(0x0023, "+4 1/3");labels.Add(0x0024, "+4 1/2"); labels.Add(0x0025, "+4 2/3"); labels.Add(0x0028, "+5");
		}

		// コマンド
		public override string Command {
			get {
				return commandKey [(int)commandKeyIndex.ExposureCompensation];
			}
		}
	} // ExposureCompScripter

	// AEブラケット量
	public class AEBScripter : PropScripter {
		// プロパティID
		public override uint PropID {get{return 0x0000040E;} }

		// ラベルを解析しディクショナリを作る（システムプロパティ以外で設定可能な物をターゲットとする）
		public AEBScripter():base() {
			// Uses the same keys as the positive half of the exposure-compensation table, but
			// labels carry no sign. For example, 0x08 is "1" here and "+1" there.
			labels = new Dictionary<uint, string> ();
			labels.Add(0x0, "0");
			labels.Add(0x0003, "1/3");  labels.Add(0x0004, "1/2");   labels.Add(0x0005, "2/3");   labels.Add(0x0008, "1");
			labels.Add(0x000B, "1 1/3");labels.Add(0x000C, "1 1/2"); labels.Add(0x000D, "1 2/3"); labels.Add(0x0010, "2");
			labels.Add(0x0013, "2 1/3");labels.Add(0x0014, "2 1/2"); labels.Add(0x0015, "2 2/3"); labels.Add(0x0018, "3");
			labels.Add(0x001B, "3 1/3");labels.Add(0x001C, "3 1/2"); labels.Add(0x001D, "3 2/3"); labels.Add(0x0020, "4");
			labels.Add(0x0023, "4 1/3");labels.Add(0x0024, "4 1/2"); labels.Add(0x0025, "4 2/3"); labels.Add(0x0028, "5");
		}

		// コマンド
		public override string Command {
			get {
				return commandKey [(int)commandKeyIndex.AEB];
			}
		}
	} // AEBScripter

	// 駆動モード
	public class DriveModeScripter : PropScripter {
		// プロパティID
		public override uint PropID {get{return EDSDKLib.EDSDK.PropID_DriveMode;} }

		// ラベルを解析しディクショナリを作る（システムプロパティ以外で設定可能な物をターゲットとする）
		public DriveModeScripter():base() {
			// Keys are not contiguous: 0x02, 0x03 and 0x08 to 0x0F are absent, so those values
			// have no label.
			labels = new Dictionary<uint, string> ();
			labels.Add(0x00, "Single shooting");
			labels.Add(0x01, "Continuous shooting");
			labels.Add(0x04, "High-speed continuous shooting");
			labels.Add(0x05, "Low-speed continuous shooting");
			labels.Add(0x06, "Silent single shooting");
			labels.Add(0x07, "Self-timer:Continuous");
			labels.Add(0x10, "10-sec. self-timer");
			labels.Add(0x11, "2-sec. self-timer");
			labels.Add(0x12, "14fps super high speed");
			labels.Add(0x13, "Single Silent shooting");
			labels.Add(0x14, "Silent contin shooting");
			labels.Add(0x15, "Silent HS continuous");
			labels.Add(0x16, "Silent LS continuous");
		}

		// コマンド
		public override string Command {
			get {
				return commandKey [(int)commandKeyIndex.DriveMode];
			}
		}	

	} // DriveModeScripter

	// Picture Style の種類
	public class PictureStyleScripter : PropScripter {
		// プロパティID
		public override uint PropID {get{return EDSDKLib.EDSDK.PropID_PictureStyle;} }

		// ラベルを解析しディクショナリを作る（システムプロパティ以外で設定可能な物をターゲットとする）
		public PictureStyleScripter() : base() {
			// PSDescScripter fills its own identical table, which its GetData and pictureStyleCode
			// depend on. The two tables are separate, so changing one does not change the other.
			labels = new Dictionary<uint, string> ();
			labels.Add(0x81, "Standard");
			labels.Add(0x82, "Portrait");
			labels.Add(0x83, "Landscape");
			labels.Add(0x84, "Neutral");
			labels.Add(0x85, "Faithful");
			labels.Add(0x86, "Monochrome");
			labels.Add(0x87, "Auto");
			labels.Add(0x88, "Fine Detail");
			labels.Add(0x21, "User Def.1");
			labels.Add(0x22, "User Def.2");
			labels.Add(0x23, "User Def.3");
		}

		// コマンド
		public override string Command {
			get {
				return commandKey [(int)commandKeyIndex.PictureStyle];
			}
		}

	} // PictureStyleScripter

	// WBシフト量
	public class WBShiftScripter : PropScripter {
		// プロパティID
		public override uint PropID {get{return 0x108;} }

		// コマンド
		public override string Command {
			get {
				return commandKey [(int)commandKeyIndex.WBShift];
			}
		}

		/// <summary>
		/// Negative values become "B1" to "B9", positive values "A1" to "A9", and zero becomes "0".
		/// Anything outside -9 to 9 gives null, which GetData skips.
		/// </summary>
		private string abToString(int ab) {
			string label = null;
			switch (ab) {
			case -9: label = "B9"; break;
			case -8: label = "B8"; break;
			case -7: label = "B7"; break;
			case -6: label = "B6"; break;
			case -5: label = "B5"; break;
			case -4: label = "B4"; break;
			case -3: label = "B3"; break;
			case -2: label = "B2"; break;
			case -1: label = "B1"; break;
			case 0: label = "0"; break;
			case 1: label = "A1"; break;
			case 2: label = "A2"; break;
			case 3: label = "A3"; break;
			case 4: label = "A4"; break;
			case 5: label = "A5"; break;
			case 6: label = "A6"; break;
			case 7: label = "A7"; break;
			case 8: label = "A8"; break;
			case 9: label = "A9"; break;
			}
			return label;
		}

		/// <summary>
		/// Same scheme for the second axis: "M" for negative, "G" for positive and "0" for zero,
		/// with null outside -9 to 9.
		/// </summary>
		private string gmToString(int gm) {
			string label = null;
			switch (gm) {
			case -9: label = "M9"; break;
			case -8: label = "M8"; break;
			case -7: label = "M7"; break;
			case -6: label = "M6"; break;
			case -5: label = "M5"; break;
			case -4: label = "M4"; break;
			case -3: label = "M3"; break;
			case -2: label = "M2"; break;
			case -1: label = "M1"; break;
			case 0: label = "0"; break;
			case 1: label = "G1"; break;
			case 2: label = "G2"; break;
			case 3: label = "G3"; break;
			case 4: label = "G4"; break;
			case 5: label = "G5"; break;
			case 6: label = "G6"; break;
			case 7: label = "G7"; break;
			case 8: label = "G8"; break;
			case 9: label = "G9"; break;
			}
			return label;
		}

		public override string GetData() {
			if (args == null) {
				return string.Empty;
			}
			// The property data must be an int array with at least two entries. Index 0 goes
			// through abToString and index 1 through gmToString.
			int[] data = (int[])((PropertyChangedEventArgs)args).Data;
			string response = string.Empty;
			// For example, data {-3, 2} gives "B3" and then "B3,G2", while {0, 0} gives "0,0".
			string value = abToString(data[0]);
			if (!string.IsNullOrEmpty(value)) {
				response = response + value;
			}
			value = gmToString(data[1]);
			if (!string.IsNullOrEmpty(value)) {
				// The comma is added only when the first part produced text, so {12, 1} yields
				// just "G1".
				if (!string.IsNullOrEmpty(response)) {
					response = response + ",";
				}
				response = response + value;
			}
			return response;
		}

		protected override object GetValue(string text) {
			// Text is uppercased and split on commas only, and spaces are not trimmed. So "B3, G2"
			// fails, because " G2" matches no case.
			string[] atext = text.ToUpper().Split(new char[]{','});
			int[] wb = null;
			int ab = 0;
			int gm = 0;
			// One or two parts are accepted; three or more leave wb null. Either part may set
			// either axis, so "G2" alone gives {0, 2} and "A1,A2" gives {2, 0} because the later
			// part overwrites.
			if (atext.Length >= 1 && atext.Length <= 2) {
				for (int i = 0; i < atext.Length; i++) {
					switch (atext[i]) {
					case "0": break;
					case "B9": ab = -9; break;
					case "B8": ab = -8; break;
					case "B7": ab = -7; break;
					case "B6": ab = -6; break;
					case "B5": ab = -5; break;
					case "B4": ab = -4; break;
					case "B3": ab = -3; break;
					case "B2": ab = -2; break;
					case "B1": ab = -1; break;
					case "A1": ab = 1; break;
					case "A2": ab = 2; break;
					case "A3": ab = 3; break;
					case "A4": ab = 4; break;
					case "A5": ab = 5; break;
					case "A6": ab = 6; break;
					case "A7": ab = 7; break;
					case "A8": ab = 8; break;
					case "A9": ab = 9; break;
					case "M9": gm = -9; break;
					case "M8": gm = -8; break;
					case "M7": gm = -7; break;
					case "M6": gm = -6; break;
					case "M5": gm = -5; break;
					case "M4": gm = -4; break;
					case "M3": gm = -3; break;
					case "M2": gm = -2; break;
					case "M1": gm = -1; break;
					case "G1": gm = 1; break;
					case "G2": gm = 2; break;
					case "G3": gm = 3; break;
					case "G4": gm = 4; break;
					case "G5": gm = 5; break;
					case "G6": gm = 6; break;
					case "G7": gm = 7; break;
					case "G8": gm = 8; break;
					case "G9": gm = 9; break;
					// Any unknown token rejects the whole text, including the empty part produced
					// by "" or a trailing comma.
					default: return null;
					}
				}
				// Order is {ab, gm}, matching the indexes GetData and PropertyResult read.
				wb = new int[]{ab, gm};
			}
			return wb;
		}

		public override bool SetParam(string text) {
			// GetValue returns either null or an int array, so the cast holds and null means
			// rejected input.
			int[] value = (int[])GetValue(text);
			if (value == null) {
				return false;
			}
			// The size argument 8 equals two 4-byte ints, matching the Marshal.SizeOf sizes the
			// other SetParam methods pass for their data.
			SetArgs(new PropertyChangedEventArgs(PropID, 0, 8, value));
			return true;
		}

		public override bool PropertyResult(EventArgs e) {
			int[] data1 = (int[])((PropertyChangedEventArgs)e).Data;
			int[] data2 = (int[])((PropertyChangedEventArgs)args).Data;
			// The arrays are compared element by element, since comparing the array references
			// would not compare their contents.
			return (data1[0] == data2[0]) && (data1[1] == data2[1]);
		}
	} // WBShiftScripter

	// PSDescScripter
	public class PSDescScripter : PropScripter {
		// プロパティID
		public override uint PropID {get{return EDSDKLib.EDSDK.PropID_PictureStyleDesc;} }

		/// <summary>
		/// Static, so shared by all instances. GetValue reads its sharpFineness and sharpThreshold
		/// when the text omits them, and an unfilled struct has 0 in both, which the 1 to 5 check
		/// there rejects.
		/// </summary>
		public static EDSDKLib.EDSDK.EdsPictureStyleDesc PSdesc;
		// ラベルを解析しディクショナリを作る（システムプロパティ以外で設定可能な物をターゲットとする）
		public PSDescScripter():base() {
			// Holds the same style codes as PictureStyleScripter. GetData indexes this table
			// directly and pictureStyleCode searches it by name.
			labels = new Dictionary<uint, string> ();
			labels.Add(0x81, "Standard");
			labels.Add(0x82, "Portrait");
			labels.Add(0x83, "Landscape");
			labels.Add(0x84, "Neutral");
			labels.Add(0x85, "Faithful");
			labels.Add(0x86, "Monochrome");
			labels.Add(0x87, "Auto");
			labels.Add(0x88, "Fine Detail");
			labels.Add(0x21, "User Def.1");
			labels.Add(0x22, "User Def.2");
			labels.Add(0x23, "User Def.3");
		}

		// コマンド
		public override string Command {
			get {
				return commandKey[(int)commandKeyIndex.PictureStyleDetailset];
			}
		}

		public override string GetData() {
			if (args == null) {
				return string.Empty;
			}
			// Param carries the style code and Data carries the description struct. The local
			// PSdesc hides the static field of the same name.
			PropertyChangedEventArgs pcargs = (PropertyChangedEventArgs)args;
			EDSDKLib.EDSDK.EdsPictureStyleDesc PSdesc = (EDSDKLib.EDSDK.EdsPictureStyleDesc)(pcargs.Data);
			uint pictstcode = (uint)(pcargs.Param);
			string response = string.Empty;

			// A style code not in labels throws KeyNotFoundException here.
			response = labels[pictstcode];
			response = response + ":" + PSdesc.sharpness.ToString();
			// 0xFFFFFFFF marks fineness and threshold as absent, and both are then left out. This
			// gives five parts instead of seven, for example "Standard:3,0,1,-1" versus
			// "Neutral:3,2,1,0,0,0".
			if (PSdesc.sharpFineness != 0xFFFFFFFF) {
				response = response + "," + PSdesc.sharpFineness.ToString();
			}
			if (PSdesc.sharpThreshold != 0xFFFFFFFF) {
				response = response + "," + PSdesc.sharpThreshold.ToString();
			}
			response = response + "," + PSdesc.contrast.ToString();
			// Colour styles end with saturation and colour tone as numbers, while Monochrome ends
			// with filter and toning letters.
			switch (pictstcode) {
				case 0x81:	// Standard
				case 0x82:	// Portrait
				case 0x83:	// Landscape
				case 0x84:	// Neutral
				case 0x85:	// Faithful
				case 0x87:	// Auto
				case 0x88:	// Fine Detail
					response = response + "," + PSdesc.saturation.ToString();
					response = response + "," + PSdesc.colorTone.ToString();
					break;
				case 0x86:	// Monochrome
					response = response + "," + feToString(PSdesc.filterEffect);
					response = response + "," + teToString(PSdesc.toningEffect);
					break;
				case 0x21:	// User Def.1
				case 0x22:	// User Def.2
				case 0x23:	// User Def.3
					// User styles print numbers when saturation or tone is nonzero, or when both
					// effects are zero. So an all-zero user style prints "0,0" rather than "N,N".
					if (PSdesc.saturation != 0 || PSdesc.colorTone != 0 || (PSdesc.filterEffect == 0 && PSdesc.toningEffect == 0)) {
						response = response + "," + PSdesc.saturation.ToString();
						response = response + "," + PSdesc.colorTone.ToString();
					} else {
						response = response + "," + feToString(PSdesc.filterEffect);
						response = response + "," + teToString(PSdesc.toningEffect);
					}
					break;
			}

			return response;
		}

		/// <summary>
		/// Values 0 to 4 map to "N", "Ye", "Or", "R" and "G". Any other value gives null, which
		/// string concatenation shows as nothing.
		/// </summary>
		private string feToString(uint fe) {
			string label = null;
			switch (fe) {
			case 0: label = "N"; break;
			case 1: label = "Ye"; break;
			case 2: label = "Or"; break;
			case 3: label = "R"; break;
			case 4: label = "G"; break;
			}
			return label;
		}

		/// <summary>
		/// Same scheme for the toning effect, with the letters "N", "S", "B", "P" and "G".
		/// </summary>
		private string teToString(uint te) {
			string label = null;
			switch (te) {
			case 0: label = "N"; break;
			case 1: label = "S"; break;
			case 2: label = "B"; break;
			case 3: label = "P"; break;
			case 4: label = "G"; break;
			}
			return label;
		}

		private uint pictureStyleCode(string text) {
			// Splits on both ':' and ',' so the name is part 0, and only five- or seven-part
			// strings are searched.
			string[] atext = text.ToUpper().Split(new char[] { ',', ':' });
			uint param = 0xFFFFFFFF;
			if (atext.Length == 5 || atext.Length == 7) {
				foreach (uint key in labels.Keys) {
					// Spaces are removed from the label but not from the input. So "Fine Detail"
					// must be typed as "FINEDETAIL" in any case, and "User Def.1" as "USERDEF.1".
					if (labels[key].Replace(" ","").ToUpper() == atext[0].ToUpper()) {
						param = key;
						break;
					}
				}
			}
			// 0xFFFFFFFF means the part count was wrong or no name matched, and both callers treat
			// it as not found.
			return param;
		}

		protected override object GetValue(string text) {
			// Layout is name:sharpness[,fineness,threshold],contrast,third,fourth. Either part
			// count is accepted for any style, whatever the case labels say.
			string[] atext = text.ToUpper().Split(new char[] { ',', ':' });
			EDSDKLib.EDSDK.EdsPictureStyleDesc retDesc = new EDSDKLib.EDSDK.EdsPictureStyleDesc();
			int offset1;
			int offset2;
			uint sfine = PSdesc.sharpFineness;
			uint sthres = PSdesc.sharpThreshold;
			// Five parts take fineness and threshold from the static PSdesc, while seven parts
			// parse them from parts 2 and 3. offset2 then points at contrast and offset1 at the
			// field after it.
			switch (atext.Length) {
			case 5: // Standard, Portrait, Landscape, Faithful, Auto, Fine Detail
				retDesc.sharpFineness = sfine;
				retDesc.sharpThreshold = sthres;
				offset1 = 3;
				offset2 = 2;
				break;
			case 7: // Neutral, Monochrome, User Defind 1 -3
				retDesc.sharpFineness = uint.Parse(atext[2]);
				retDesc.sharpThreshold = uint.Parse(atext[3]);
				offset1 = 5;
				offset2 = 4;
				break;
			default:
				return null;
			}
			// uint.Parse throws FormatException or OverflowException on non-numeric or negative
			// text rather than returning null.
			retDesc.sharpness = uint.Parse(atext[1]);

			uint ps = pictureStyleCode(text);
			if (ps != 0xFFFFFFFF) {
				bool ProgFl = false;	
				// Monochrome always expects letters in the last two fields. A user style expects
				// them only when its saturation slot holds a filter letter, as in
				// "USERDEF.1:3,0,YE,N".
				if (ps == 0x86 /*Monochrome*/) {
					ProgFl = true;
				} else if (ps == 0x21 || ps == 0x22 || ps == 0x23 ) { // User Def
					string itext = atext[offset1].ToUpper();
					ProgFl = ((itext == "N") || (itext == "YE") || (itext == "OR") || (itext == "R") || (itext == "G"));
				}
				// Steps i = 0, 1 and 2 fill contrast, then saturation or filter, then colour tone
				// or toning. The bound stops at i = 2 for both five and seven parts.
				for (int i = 0; (offset2 + i) < atext.Length; i++) {
					switch (i) {
						case 0:
								retDesc.contrast = int.Parse(atext[offset2 + i]);
							break;
						case 1:
							if (!ProgFl) {
								retDesc.saturation = int.Parse(atext[offset2 + i]);
							} else {
								switch (atext[offset2 + i].ToUpper()) {
								case "N": retDesc.filterEffect = 0; break;
								case "YE": retDesc.filterEffect = 1; break;
								case "OR": retDesc.filterEffect = 2; break;
								case "R": retDesc.filterEffect = 3; break;
								case "G": retDesc.filterEffect = 4; break;
								default: return null;
								}
							}
							break;
						case 2:
							if (!ProgFl) {
								retDesc.colorTone = int.Parse(atext[offset2 + i]);
							} else {
								switch (atext[offset2 + i].ToUpper()) {
								case "N": retDesc.toningEffect = 0; break;
								case "S": retDesc.toningEffect = 1; break;
								case "B": retDesc.toningEffect = 2; break;
								case "P": retDesc.toningEffect = 3; break;
								case "G": retDesc.toningEffect = 4; break;
								default: return null;
								}
							}
							break;
					}
				}
			}
			// An unknown style name is rejected even though the numeric fields were already
			// parsed.
			if (ps == 0xFFFFFFFF) {
				return null;
			}
			// sharpness is unsigned, so only its upper bound of 7 is checked. Contrast, saturation
			// and colour tone must lie in -4 to 4, and the effect codes in 0 to 4.
			if (retDesc.sharpness > 7 || retDesc.contrast < -4 || retDesc.contrast > 4 || 
			retDesc.saturation < -4 || retDesc.saturation > 4 || retDesc.colorTone < -4 || retDesc.colorTone > 4 || 
			retDesc.filterEffect > 4 || retDesc.toningEffect > 4) {
				return null;
			}
			// A fineness or threshold of 0xFFFFFFFF is allowed as absent; any other value must be
			// 1 to 5.
			if (retDesc.sharpFineness != 0xFFFFFFFF) {
				if (retDesc.sharpFineness > 5 || retDesc.sharpFineness < 1) {
					return null;
				}
			}
			if (retDesc.sharpThreshold != 0xFFFFFFFF) {
				if (retDesc.sharpThreshold > 5 || retDesc.sharpThreshold < 1) {
					return null;
				}
			}
			// For example, "Monochrome:3,1,2,0,YE,N" returns sharpness 3, fineness 1, threshold 2,
			// contrast 0, filter 1 and toning 0.
			return retDesc;
		}

		public override bool SetParam(string text) {
			object value = GetValue(text);
			// The is-check both rejects null and confirms the struct type before unboxing.
			if (value is EDSDKLib.EDSDK.EdsPictureStyleDesc) {
				EDSDKLib.EDSDK.EdsPictureStyleDesc setDesc = (EDSDKLib.EDSDK.EdsPictureStyleDesc)value;
				// The text is parsed again to get the style code, which is sent as Param while the
				// struct is sent as Data.
				uint param = pictureStyleCode(text);
				if (param != 0xFFFFFFFF) {
					SetArgs(new PropertyChangedEventArgs(PropID, (int)param, System.Runtime.InteropServices.Marshal.SizeOf(setDesc), setDesc));
					return true;
				}
			}
			return false;
		}

		/* SetBySelfTimer / KeepSelfTimer 使用時のプロパティセット処理（レスポンス確認）
		 * シャープネス、コントラスト、彩度、色合い、モノクロのみチェック
		 */ 
		public override bool PropertyResult(EventArgs e) {
			EDSDKLib.EDSDK.EdsPictureStyleDesc data1 = (EDSDKLib.EDSDK.EdsPictureStyleDesc)(((PropertyChangedEventArgs)e).Data);
			EDSDKLib.EDSDK.EdsPictureStyleDesc data2 = (EDSDKLib.EDSDK.EdsPictureStyleDesc)(((PropertyChangedEventArgs)args).Data);
			// Fineness and threshold are not compared, so a response that differs only in those
			// still counts as a match.
			return (data1.sharpness == data2.sharpness) && (data1.contrast == data2.contrast) && (data1.saturation == data2.saturation) &&
					(data1.colorTone == data2.colorTone) && (data1.filterEffect == data2.filterEffect) && (data1.toningEffect == data2.toningEffect);
		}
	} // PSDescScripter

	/// <summary>
	/// Derives from Scripter rather than PropScripter and holds a SpecialPropertyChangedEventArgs,
	/// or null for the down state, instead of a property value.
	/// </summary>
	public class MirrorUpCFScripter : Scripter {
		public MirrorUpCFScripter() : base() {
			// The action Execute dispatches for every state except down.
			this.theAction = "SetSpecialProperty";
		}

		public override bool SetArgs(EventArgs arg) {
			// Any other argument type is refused, leaving the current args untouched.
			var result = (arg is SpecialPropertyChangedEventArgs);
			if (arg is SpecialPropertyChangedEventArgs) {
				args = arg;
			}
			return result;
		}

		public override string Command {
			get {
				return commandKey [(int)commandKeyIndex.MirrorUp];
			}
		}

		public override string ToString() {
			string label = string.Empty;
			// Null args show "Down". Data values other than 0, 1 and 2 leave the label empty, so
			// the text ends in " = ".
			SpecialPropertyChangedEventArgs pc = (SpecialPropertyChangedEventArgs)args;
			if(pc==null){ label="Down";}
			else {
				switch ((int)(pc.Data)) {
				case 0: label = "Off"; break;
				case 1: label = "Lockup"; break;
				case 2: label = "LockKeep"; break;
				}
			}
			return Command + " = " + label;
		}

		public override bool SetParam(string text) {
			// Matching is case-insensitive. "DOWN" clears args instead of storing a value, and
			// Execute treats null args as a request to lower the mirror.
			switch (text.ToUpper()) {
			case "DOWN":
				args = null;
				break;
			case "OFF":
				// Only the third argument differs between the three states.
				args = new SpecialPropertyChangedEventArgs("mirrorup", 4, 0);
				break;
			case "LOCKUP":
				args = new SpecialPropertyChangedEventArgs("mirrorup", 4, 1);
				break;
			case "LOCKKEEP":
				args = new SpecialPropertyChangedEventArgs("mirrorup", 4, 2);
				break;
			default:
				return false;
			}
			return true;
		}
		public override int Execute(CameraController cameraController, AsyncCallback callback) {
			// Lowering is sent only for a CameraModelK281 controller; other models get -1 and
			// nothing is sent.
			if (args == null) {
				// Mirror Up Down
				if (!(cameraController.CameraModel is CameraModelK281)){
					return -1;
				}
				cameraController.actionPerformed("resetMirrorUpState", this.Args, callback);
			} else {
				// LockKeep (2) is likewise limited to CameraModelK281, while Off and Lockup go to
				// any model through the stored action.
				if (!(cameraController.CameraModel is CameraModelK281) && (int)(((SpecialPropertyChangedEventArgs)this.Args).Data) == 2) {
					return -1;
				}
				cameraController.actionPerformed(this.Action, this.Args, callback);
			}
			// 0 only reports that an action was dispatched.
			return 0;
		}
	} // MirrorUpCFScripter

	// MirrorUpScripter
	public class MirrorUpScripter : PropScripter {
		// プロパティID
		public override uint PropID {get{return EDSDKLib.EDSDK.PropID_MirrorUpSetting;} }

		// コマンド
		public override string Command {
			get {
				// Uses the same MirrorUp command key as MirrorUpCFScripter.
				return commandKey[(int)commandKeyIndex.MirrorUp];
			}
		}

		// ラベルを解析しディクショナリを作る（システムプロパティ以外で設定可能な物をターゲットとする）
		public MirrorUpScripter():base() {
			// Same three names as MirrorUpCFScripter, but here they are plain property values in
			// the inherited labels, and there is no Down entry.
			labels = new Dictionary<uint, string> ();
			labels.Add(0, "Off");
			labels.Add(1, "Lockup");
			labels.Add(2, "LockKeep");
		}
	} // MirrorUpScripter

	// JpegQuality で指定されている JPEG 画質等を指定する
	public class JpegQualityScripter : PropScripter {
		public override uint PropID {get{return 0x101;} }

		// コマンド
		public override string Command {
			get {
				return commandKey[(int)commandKeyIndex.JpegQuality];
			}
		}

		// パラメータの取得
		public override string GetData() {
			// Param selects the size letter and Data is appended after a colon; for example, Param
			// 5 with Data 8 gives "M1:8". An unlisted Param returns an empty string even when args
			// is set.
			string sval = string.Empty;
			if (args != null) {
				PropertyChangedEventArgs propParams = (PropertyChangedEventArgs)args;
				switch (propParams.Param) {
					case 0:
						sval = "L";
						break;
					case 5:
						sval = "M1";
						break;
					case 6:
						sval = "M2";
						break;
					case 2:
						sval = "S";
						break;
					case 1:
						sval = "M";
						break;
					case 14:
						sval = "S1";
						break;
					case 15:
						sval = "S2";
						break;
				}
				if (sval.Length > 0) {
					sval = sval + ":" + propParams.Data;
				} 
			}
			return sval;
		}

		public override bool SetParam(string text) {
			// GetValue always returns a boxed uint, so the unbox holds. Text with no ':' or ','
			// gives 0.
			uint n  = (uint)GetValue(text);
			int param = -1;
			// Checks run in order, later matches overwrite earlier ones, and all are
			// case-sensitive. "S1:8" sets 2 via "S" then 14, "M2:3" gives 6, "S3:1" stays 2, and
			// lowercase "l:8" matches nothing and returns false.
			if (text.Contains("L")) {
				param = 0;
			}
			if (text.Contains("M1")) {
				param = 5;
			}
			if (text.Contains("M2")) {
				param = 6;
			}
			if (text.Contains("S")) {
				param = 2;
			}
			if (text.Contains("M") && !text.Contains("M1") && !text.Contains("M2")) {
				param = 1;
			}
			if (text.Contains("S1")) {
				param = 14;
			}
			if (text.Contains("S2")) {
				param = 15;
			}
			if (param != -1) {
				// The size passed is Marshal.SizeOf of a uint, which is 4 bytes.
				SetArgs(new PropertyChangedEventArgs(PropID, param, System.Runtime.InteropServices.Marshal.SizeOf(n), n));
				return true;
			}
			return false;
		}

		// GetParamの入力値 → 取得値 変換関数
		// 取得値は uint 型であることが前提
		protected override object GetValue(string text) {
			uint val = 0;
			// Splitting on ':' or ',' takes the number after the size letter, and uint.Parse
			// throws on non-numeric or negative text.
			string[] atext = text.ToUpper().Split(new char[] { ',', ':' });
			if (atext.Length >= 2) {
				val = uint.Parse(atext[1]);
			}
			return val;
		}

		/* SetBySelfTimer / KeepSelfTimer 使用時のプロパティセット処理（レスポンス確認） */
		public override bool PropertyResult(EventArgs e) {
			PropertyChangedEventArgs p = (PropertyChangedEventArgs)e;
			// Both the size code in Param and the unboxed uint quality in Data must match the
			// stored args.
			return (p.Param == ((PropertyChangedEventArgs)args).Param) && ((uint)(p.Data) == (uint)(((PropertyChangedEventArgs)args).Data));
		}
	} // JpegQualityScripter
}
