namespace ENST
{
    /// <summary>
    /// Marks the kinds of data an IDataStore keeps: SettingData and the boxes.
    /// </summary>
    public interface IStoreData
    {
    }
}
