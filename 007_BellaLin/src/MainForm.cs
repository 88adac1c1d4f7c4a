using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>Names the program shows in its message boxes.</summary>
    internal static class MainForm
    {
        /// <summary>The program's name (the assembly's product name).</summary>
        public static string SoftName
        {
            get { return Application.ProductName; }
        }
    }
}
