namespace ENST
{
    /// <summary>
    /// ビルド番号
    /// </summary>
    public static class Build
    {
        public const int BuildNumber = 0;
    }
}
