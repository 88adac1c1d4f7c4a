namespace ENST
{
    /// <summary>
    /// アプリバージョン
    /// </summary>
    public interface IAppVersion
    {
        string GetAppVersionString();
    }
}
