/*
 * Turns the FocusDrive script keyword into a "SendEvfCommand" action and back again. SetParam maps
 * the six names Near1 to Near3 and Far1 to Far3 to a SendCommandEventArgs built with command 259
 * and a step parameter. GetData maps that parameter back to its name for ToString. For example,
 * SetParam("Far2") stores Param 32770, and ToString then writes "FocusDrive(Far2)".
 */
using System;

namespace BellaLin
{
  public class FocusDriveScripter : Scripter
  {
    #region Base Scripter
    public override bool SetArgs(System.EventArgs arg)
    {
      // Only a SendCommandEventArgs is kept; any other type, or null, leaves the previous args in
      // place and returns false, which makes CreateScripter drop the scripter.
      bool ret = arg is SendCommandEventArgs;
      if (arg is SendCommandEventArgs)
      {
        args = arg;
      }
      return ret;
    }

    public FocusDriveScripter()
    {
      theAction = "SendEvfCommand";
    }

    public override string ToString()
    {
      if (args == null)
      {
        return "Unknown";
      }
      return Command + "(" + GetData() + ")";
    }

    public virtual string GetData()
    {
      if (args == null)
      {
        return string.Empty;
      }

      switch (((BellaLin.SendCommandEventArgs)args).Param)
      {
        case 1:
          return "Near1";
        case 2:
          return "Near2";
        case 3:
          return "Near3";

        case 32769:
          return "Far1";
        case 32770:
          return "Far2";
        case 32771:
          return "Far3";

        default:
          // A parameter outside the six known values is written as its decimal number, which
          // SetParam does not accept back.
          return ((BellaLin.SendCommandEventArgs)args).Param.ToString();
      }
    }


    public override string Command
    {
      get
      {
        return commandKey[(int)commandKeyIndex.FocusDrive];
      }
    }

    public override bool SetParam(string text)
    {
      switch (text)
      {
        case "Near1":
          SetArgs(new SendCommandEventArgs(259u,
                                         1));
          return true;
        case "Near2":
          SetArgs(new SendCommandEventArgs(259u,
                                         2));
          return true;
        case "Near3":
          SetArgs(new SendCommandEventArgs(259u,
                                         3));
          return true;

        case "Far1":
          SetArgs(new SendCommandEventArgs(259u,
                                         32769));
          return true;
        case "Far2":
          SetArgs(new SendCommandEventArgs(259u,
                                         32770));
          return true;
        case "Far3":
          SetArgs(new SendCommandEventArgs(259u,
                                         32771));
          return true;

        default:
          // Names are matched case-sensitively; anything else returns false and leaves args
          // unchanged.
          return false;
      }
    }
    #endregion
  }
}
