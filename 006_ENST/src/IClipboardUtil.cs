/*
 * Declares reading and writing clipboard text; the setter reports success as a bool.
 */
namespace ENST
{
    /// <summary>
    /// クリップボード操作
    /// </summary>
    public interface IClipboardUtil
    {
        string GetClipboardString();
        bool SetClipboardString(string value);
    }
}
