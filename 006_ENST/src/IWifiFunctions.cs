namespace ENST
{
    /// <summary>
    /// 無線LAN機能
    /// </summary>
    public interface IWifiFunctions
    {
        List<string> GetSSIDs();
    }
}
