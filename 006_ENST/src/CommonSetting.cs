namespace ENST
{
    /// <summary>
    /// 設定データに結び付けられた共通設定
    /// </summary>
    [Serializable]
    public class CommonSetting
    {
    }
}
