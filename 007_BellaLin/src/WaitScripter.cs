/*
 * Script step for the Wait keyword: its number becomes a DelayEventArgs run as the "delay" action,
 * and ToString writes it back as "Wait(n)".
 */
namespace BellaLin
{
  public class WaitScripter : Scripter
  {

    protected int time;
    public int Time
    {
      get
      {
        return time;
      }
      set
      {
        time = value;
        // Setting Time rebuilds args too, so the delay that runs always matches the stored time.
        args = new DelayEventArgs(time);
      }
    }

    public WaitScripter()
    {
      theAction = "delay";
    }

    public override string ToString()
    {
      return Command + "(" + GetData() + ")";
    }


    public virtual string GetData()
    {
      return time.ToString();
    }

    public override string Command
    {
      get
      {
        return commandKey[(int)commandKeyIndex.Wait];
      }
    }


    public override bool SetParam(string text)
    {
      time = int.Parse(text);
      args = new DelayEventArgs(time);
      return true;
    }
  }
}
