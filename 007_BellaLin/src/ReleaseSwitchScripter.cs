/*
 * Represents a shutter-button step in a script, written under the keyword ShutterButton and run as
 * the "ReleaseSwitch" action. SetParam turns a name such as Halfway into a SendCommandEventArgs
 * parameter, and GetData turns the parameter back into that name. So "ShutterButton(Completely)"
 * reads in as Param 3 and is written out the same way.
 */
namespace BellaLin
{
  public class ReleaseSwitchScripter : Scripter
  {
    public override bool SetArgs(System.EventArgs arg)
    {
      // Only a SendCommandEventArgs is accepted; for any other argument, args stays as it was and
      // false is returned.
      bool ret = arg is SendCommandEventArgs;
      if (arg is SendCommandEventArgs)
      {
        args = arg;
      }
      return ret;
    }
      

    public ReleaseSwitchScripter()
    {
      theAction = "ReleaseSwitch";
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
	    if(args == null)
	    {
		    return string.Empty;
	    }
      switch (((SendCommandEventArgs)args).Param)
      {
        case 0:
          return "Off";

        case 1:
          return "Halfway";
        case 3:
          return "Completely";

        case 65537:
          return "NonAF Halfway";

        case 65539:
          return "NonAF Completely";

        // These two parameters print as an empty name, which gives "ShutterButton()", and no
        // SetParam case produces them.
        case 131072:
        case 196608:
          return "";

        default:
          // Other values fall back to their decimal text.
          return ((SendCommandEventArgs)args).Param.ToString();
      }
    }


    public override string Command
    {
      get
      {
        return commandKey[(int)commandKeyIndex.ShutterButton];
      }
    }


    /// <summary>
    /// Accepts the spaceless names as well as the spaced forms that GetData writes, such as
    /// "NonAF Halfway".
    /// </summary>
    public override bool SetParam(string text)
    {
      switch (text)
      {
        case "Off":
          SetArgs(new SendCommandEventArgs(0));
          return true;

        case "Halfway":
          SetArgs(new SendCommandEventArgs(1));
          return true;

        case "Completely":
          SetArgs(new SendCommandEventArgs(3));
          return true;

        case "NonAFHalfway":
        case "NonAF Halfway":
          SetArgs(new SendCommandEventArgs(65537));
          return true;

        case "NonAFCompletely":
        case "NonAF Completely":
          SetArgs(new SendCommandEventArgs(65539));
          return true;

        default:
          return false;
      }
    }
  }
}
