/*
 * Holds a script comment line, keeps its text for ToString, and runs as a "delay" action with a
 * DelayEventArgs of 0.
 */
namespace BellaLin
{
  public class CommentScripter : Scripter
  {
    protected string comment;

    public CommentScripter():base()
    {
      theAction = "delay";
      args = new DelayEventArgs(0);
    }


    public override string ToString()
    {
      return comment;
    }


    public override string Command
    {
      get
      {
        return commandKey[(int)commandKeyIndex.Comment];
      }
    }


    public override bool SetParam(string text)
    {
      // Any text is accepted, so SetParam never fails.
      comment = text;
      return true;
    }
  }
}
