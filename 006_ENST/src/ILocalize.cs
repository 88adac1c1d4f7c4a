using System.Globalization;

namespace ENST
{
    /// <summary>
    /// Platform service that gives the user's culture and applies it (macOS only).
    /// </summary>
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
        void SetLocale(CultureInfo ci);
    }
}
