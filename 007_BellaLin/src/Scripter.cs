/*
 * Base of the script step classes, plus the two factories that build them. A step is made either
 * from a camera action seen in the UI (an action string plus EventArgs) or from one line of a
 * script file. Either way the subclass stores an action name in theAction and its EventArgs in
 * args, and Execute later hands both to CameraController.actionPerformed. Writing a step back uses
 * Command, the keyword from commandKey, followed by the subclass's value text, so each subclass's
 * SetParam and GetData must agree on spellings. The static mirror-up type set through
 * TypeOfMirrorUp decides which mirror-up class the file parser builds.
 */
using EDSDKLib;
using System;

namespace BellaLin
{
  /****
	  Scripter の基本クラス .
   ****/
  public class Scripter
  {
    ////mirror up 
    public static int TypeOfMirrorUp
    {

      // Write-only; it sets the static value that is read when a MirrorUp line is parsed, so it
      // must be set before the script is loaded, and it applies to every later parse.
      set
      {
        typeOfMirrorUp = value;
      }

    }

    protected string theAction;
    public string Action
    {
      get
      {
        return theAction;
      }
      set
      {
        theAction = value;
      }
    }

    protected System.EventArgs args;
    public virtual System.EventArgs Args
    {
      get
      {
        return args;
      }
    }

    protected object tag;
    public object Tag
    {
      get
      {
        return tag;
      }
      set
      {
        tag = value;
      }
    }


    //引数の EventArgs の型が使えるかどうかを返す
    public virtual bool SetArgs(System.EventArgs arg)
    {
      //正しく設定されたかどうかを返す
      args = arg;
      // The base accepts any EventArgs, null included; subclasses override this to refuse types
      // they cannot run.
      return true;
    }

    //action を実行する 
    public virtual int Execute(CameraController cameraController,
                          System.AsyncCallback callback)
    {
      //cameraController に actionPerformed させる
      cameraController.actionPerformed(Action, Args, callback);
      // Always returns 0 whatever actionPerformed does, so the return value carries no outcome.
      return 0;
    }

    //引数のEventArgs に含まれている文字列は、設定値として対応しているかを返す 
    public virtual bool PropertyResult(System.EventArgs e)
    {
      return false;
    }

    //ファイル書き込み用コマンド（baseでは何も書かない）
    public virtual string Command
    {
      get
      {
        return string.Empty;
      }
    }

    //ファイル読み込み用コマンド （baseでは何もしないでfalse）
    public virtual bool SetParam(string text)
    {
      return false;
    }
    public virtual int Param //読み込んだスクリプトの情報をGUI上で表示する際に使用する
    {
      get
      {
        return -1;
      }
    }


    //主にUI上から Scripterを作成する際に使用する
    public static Scripter CreateScripter(string action, System.EventArgs e)
    {
      // Returns null for any action it does not turn into a step, and also when the new step's
      // SetArgs rejects e.
      Scripter s = null;
      switch (action)
      {
        case "setproperty":
          // For setproperty, e must be a PropertyChangedEventArgs; casting any other type throws
          // InvalidCastException.
          PropertyChangedEventArgs pe = (PropertyChangedEventArgs)e;
          switch (pe.PropertyID)
          {
            case EDSDK.PropID_AEModeSelect:
              s = new AEModeScripter();
              break;
            case EDSDK.PropID_Av:
              s = new AvScripter();
              break;
            case EDSDK.PropID_ISOSpeed:
              s = new IsoScripter();
              break;
            case EDSDK.PropID_Tv:
              s = new TvScripter();
              break;
            case EDSDK.PropID_ImageQuality:
              s = new ImageQualityScripter();
              break;
            case EDSDK.PropID_WhiteBalance:
              s = new WBScripter();
              break;
            case EDSDK.PropID_ColorTemperature:
              s = new ColorTempScripter();
              break;
            case EDSDK.PropID_ColorTemperature2:
              s = new ColorTempScripter2();
              break;
            case EDSDK.PropID_ColorTemperature3:
              s = new ColorTempScripter3();
              break;
            case EDSDK.PropID_ColorTemperature4:
              s = new ColorTempScripter4();
              break;
            case EDSDK.PropID_MeteringMode:
              s = new MeteringModeScripter();
              break;
            case EDSDK.PropID_ExposureCompensation:
              s = new ExposureCompScripter();
              break;
            // This property ID has no named constant here and creates an AEBScripter.
            case 0x0000040e:
              s =new AEBScripter();
              break;
            case EDSDK.PropID_DriveMode:
              s = new DriveModeScripter();
              break;
            case EDSDK.PropID_PictureStyle:
              s = new PictureStyleScripter();
              break;
            case EDSDK.PropID_PictureStyleDesc:
              s = new PSDescScripter();
              break;
            case EDSDK.PropID_WhiteBalanceShift:
              s = new WBShiftScripter();
              break;
            case EDSDK.PropID_JpegQuality:
              s = new JpegQualityScripter();
              break;
            case EDSDK.PropID_TimeZone:
              s = new TimeZoneScripter();
              break;
            case EDSDK.PropID_SummerTimeSetting:
              s = new SummerTimeScripter();
              break;
            case EDSDK.PropID_MirrorUpSetting:
              s = new MirrorUpScripter();
              break;
            case EDSDK.PropID_ProductName:
              // The product name, and any property ID not listed, yields no step.
              return null;
            default:
              return null;
          }

          if (!s.SetArgs(pe))
          {
            s = null;
          }
          break;
        case "ReleaseSwitch":
          s = new ReleaseSwitchScripter();
          if (!s.SetArgs(e))
          {
            s = null;
          }
          break;
        case "SetSpecialProperty":
          s = new MirrorUpCFScripter();
          if (!s.SetArgs(e))
          {
            s = null;
          }
          break;
        case "resetMirrorUpState":
          // resetMirrorUpState builds the step without calling SetArgs, so e is ignored.
          s = new MirrorUpCFScripter();
          break;
        case "SendEvfCommand":
          s = new FocusDriveScripter();
          if (!s.SetArgs(e))
          {
            s = null;
          }
          break;
        case "getproperty":
        case "updateCapacity":
        case "volumeInfoChange":  ////従来は記録されていない
          // These actions are recognized but produce no step, so null is returned.
          break;
        default: //不明なコマンド
          // An unknown action is written to the console and gives null.
          System.Console.WriteLine(action);
          break;
      }
      return s;
    }
    
    //主にスクリプトファイルからパースする際に使用する
    public static Scripter CreateScripter(string scriptText)
    {
      Scripter s = null;
      int i;
      // Splitting on = ( [ ) ] leaves the keyword in arg[0] and the value in arg[1]. For example,
      // "Tv(1/125)" gives "Tv", "1/125" and an empty tail, and "Wait=500" gives "Wait" and "500".
      string[] arg = scriptText.Split(new Char[] { '=', '(', '[', ')', ']' });

      for (i = 0; i < commandKey.Length; i++)
      {
        // Keywords match case-insensitively; i ends at commandKey.Length when none matches, and
        // otherwise doubles as the commandKeyIndex value.
        if (string.Compare(commandKey[i], arg[0], true) == 0) break;
      }
      if (i < commandKey.Length)
      {
        // A matched keyword must be followed by a delimiter; with none, arg has a single element
        // and reading arg[1] throws IndexOutOfRangeException.
        string param = arg[1];
        switch ((commandKeyIndex)i)
        {
          case commandKeyIndex.AE:

            s = new AEModeScripter();

            break;
          case commandKeyIndex.Tv:

            s = new TvScripter();
            break;

          case commandKeyIndex.Av:

            s = new AvScripter();
            break;

          case commandKeyIndex.ISO:

            s = new IsoScripter();

            break;

          case commandKeyIndex.MeteringMode:

            s = new MeteringModeScripter();

            break;

          case commandKeyIndex.WB:

            s = new WBScripter();

            break;

          case commandKeyIndex.ColorTemperature:

            s = new ColorTempScripter();

            break;

          case commandKeyIndex.ImageQuality:
            // For image quality the value is everything after the keyword and its one delimiter,
            // brackets included, so "ImageQuality(X)" passes "X)" rather than the split piece.
            s = new ImageQualityScripter();

            ///// パラメータに unknown がついていても良い
            param = scriptText.Substring(arg[0].Length + 1);
            break;

          case commandKeyIndex.ExposureCompensation:
            s = new ExposureCompScripter();
            break;

          case commandKeyIndex.AEB:

            s = new AEBScripter();
            break;

          case commandKeyIndex.Wait:

            s = new WaitScripter();

            break;

          case commandKeyIndex.ShutterButton:
            s = new ReleaseSwitchScripter();
            break;

          case commandKeyIndex.DriveMode:

            s = new DriveModeScripter();
            break;

          case commandKeyIndex.PictureStyle:

            s = new PictureStyleScripter();
            break;

          case commandKeyIndex.PictureStyleDetailset:

            s = new PSDescScripter();
            break;

          case commandKeyIndex.WBShift:

            s = new WBShiftScripter();

            break;
          case commandKeyIndex.MirrorUp:
            // The mirror-up type defaults to 0, so the CF variant is built unless TypeOfMirrorUp
            // was set to something else.
            if (typeOfMirrorUp == 0) // compact flash type mirror up
            {
              s = new MirrorUpCFScripter();
            }
            else // usb type mirror up
            {
              s = new MirrorUpScripter();
            }
            break;
          case commandKeyIndex.JpegQuality:
            s = new JpegQualityScripter();
            break;

          case commandKeyIndex.ExposureLevelIncrements:
            s = new ExposureLevelIncrementsScripter();

            break;

          case commandKeyIndex.IsoSpeedSettingIncrements:
            s = new IsoSpeedSettingIncrementsScripter();
            break;

          case commandKeyIndex.TimeZone:
            s = new TimeZoneScripter();
            break;

          case commandKeyIndex.SummerTime:
            s = new SummerTimeScripter();
            break;
          case commandKeyIndex.FocusDrive:
            s = new FocusDriveScripter();
            break;

          default:
            // Keywords listed in commandKey but without a case here, such as FlashCompensation,
            // AFMode, ColorTemperature2 to 4 and Comment, print their index and leave s null, so
            // the line yields null.
            System.Console.WriteLine(i);
            break;
        }
        // A known keyword whose value SetParam rejects gives null rather than a half-set step.
        if (s != null && !s.SetParam(param)) return null;
      }
      else
      {
        // A line that matches no keyword becomes a comment only when it is empty or starts with /
        // or ;. Even then, only arg[0], the text up to the first delimiter, is kept. Every other
        // unknown line gives null.
        if(string.IsNullOrEmpty(arg[0]) || arg[0][0] == '/' || arg[0][0] == ';') 
        {
          s = new CommentScripter();
          s.SetParam(arg[0]);
        }
      }
      return s;
    }
    /////////////////////////////////////////////////

    //ドキュメント表示用の文字列
    public override string ToString()
    {
      // The base writes only the keyword, which is empty for Scripter itself.
      return Command;
    }
    /////////////////////////////////////////////////

    private static int typeOfMirrorUp = 0;
    /////////////////////////////////////////////////
    protected static string[] commandKey = {"ShootingMode", "Tv", "Av", "WB", "ColorTemperature", "ColorTemperature2", "ColorTemperature3", "ColorTemperature4", "ISO",  "MeteringMode", "ImageQuality", "ExposureCompensation",
                                  "AEBSetting", "FlashCompensation", "DriveMode", "AFMode", "PictureStyle", "PictureStyleDetailset",
                                   "WBShift",  "ShutterButton" , "Wait", "Comment", "MirrorUp", "JpegQuality",
                                   "ExposureLevelIncrements",
                                   "ISOSpeedSettingIncrements",
                                   "TimeZone", "DaylightSaveingTime", "FocusDrive"};
    /// <summary>
    /// Positions in commandKey; Command getters index commandKey with these values.
    /// </summary>
    protected enum commandKeyIndex
    {
      /// <summary>
      /// Adding a keyword means inserting it at the same position here and in commandKey. The
      /// keyword written to file can differ from the member name: AE is written as "ShootingMode"
      /// and SummerTime as "DaylightSaveingTime".
      /// </summary>
      AE, Tv, Av, WB, ColorTemperature, ColorTemperature2, ColorTemperature3, ColorTemperature4, ISO, MeteringMode, ImageQuality, ExposureCompensation, AEB, FlashCompensation,
      DriveMode, AFMode, PictureStyle, PictureStyleDetailset, WBShift, ShutterButton, 
      Wait, Comment, MirrorUp, JpegQuality,
      ExposureLevelIncrements, 
      IsoSpeedSettingIncrements, TimeZone, SummerTime, FocusDrive,
    }
    /// <summary>Positions of the set-up keywords in commandKey.</summary>
    protected enum CMD_KEY
    {
      /// <summary>
      /// Aliases of commandKeyIndex values, so they move with it if that enum is reordered.
      /// </summary>
      EXPOSURE_LEVEL_INCREMENTS = (int)commandKeyIndex.ExposureLevelIncrements, ISO_SPEED_SETTING_INCREMENTS = (int)commandKeyIndex.IsoSpeedSettingIncrements,
      TIME_ZONE = (int)commandKeyIndex.TimeZone, SUMMER_TIME = (int)commandKeyIndex.SummerTime
    }
  }
}
