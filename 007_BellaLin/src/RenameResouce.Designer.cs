namespace BellaLin {
    /// <summary>
    ///   厳密に型指定されたリソース クラスです。文字列の検索などを行います。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder というクラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RenameResouce {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RenameResouce() {
        }
        
        /// <summary>
        ///   このクラスによって使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BellaLin.RenameResouce", typeof(RenameResouce).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべてについて、現在のスレッドの CurrentUICulture プロパティをオーバーライドします
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   bodyNo に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string BodyNo {
            get {
                return ResourceManager.GetString("BodyNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   cameraModel に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string CameraModel {
            get {
                return ResourceManager.GetString("CameraModel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DateOrderDMY に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string DateOrderDMY {
            get {
                return ResourceManager.GetString("DateOrderDMY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DateOrderMDY に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string DateOrderMDY {
            get {
                return ResourceManager.GetString("DateOrderMDY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DateOrderYMD に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string DateOrderYMD {
            get {
                return ResourceManager.GetString("DateOrderYMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   downloadTime に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string DownloadTime {
            get {
                return ResourceManager.GetString("DownloadTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   folderNumber に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string FolderNumber {
            get {
                return ResourceManager.GetString("FolderNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   imageNumber に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ImageNumber {
            get {
                return ResourceManager.GetString("ImageNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ISO に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ISO {
            get {
                return ResourceManager.GetString("ISO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ownerName に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string OwnerName {
            get {
                return ResourceManager.GetString("OwnerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   prefix に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string Prefix {
            get {
                return ResourceManager.GetString("Prefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   G プリセット 90D に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string PresetFileCNum {
            get {
                return ResourceManager.GetString("PresetFileCNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリセット EOS に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string PresetFileIntact {
            get {
                return ResourceManager.GetString("PresetFileIntact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリセット G90D に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string PresetFilePrefixNum {
            get {
                return ResourceManager.GetString("PresetFilePrefixNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリセット G90 D に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string PresetFilePrefixYMDNum {
            get {
                return ResourceManager.GetString("PresetFilePrefixYMDNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリセット 90D に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string PresetFileYMDNum {
            get {
                return ResourceManager.GetString("PresetFileYMDNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリセット 90 D に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string PresetFileYMDPrefixNum {
            get {
                return ResourceManager.GetString("PresetFileYMDPrefixNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリセット C_2021年05月30日 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string PresetFolderC_YMD {
            get {
                return ResourceManager.GetString("PresetFolderC_YMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリセット 2021_5月_2021年05月30日 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string PresetFolderY_M_YMD {
            get {
                return ResourceManager.GetString("PresetFolderY_M_YMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリセット 2021_2021年05月30日 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string PresetFolderY_YMD {
            get {
                return ResourceManager.GetString("PresetFolderY_YMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プリセット 2021年05月30日 に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string PresetFolderYMD {
            get {
                return ResourceManager.GetString("PresetFolderYMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   separatorHyphen に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string SeparatorHyphen {
            get {
                return ResourceManager.GetString("SeparatorHyphen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   seperatorNone に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string SeparatorNone {
            get {
                return ResourceManager.GetString("SeparatorNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   separatorUnderBar に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string SeparatorUnderBar {
            get {
                return ResourceManager.GetString("SeparatorUnderBar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   sequentialNumber に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string SequentialNumber {
            get {
                return ResourceManager.GetString("SequentialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   shootingDate に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShootingDate {
            get {
                return ResourceManager.GetString("ShootingDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   shootingDateDMY に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShootingDateDMY {
            get {
                return ResourceManager.GetString("ShootingDateDMY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   shootingDateMDY に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShootingDateMDY {
            get {
                return ResourceManager.GetString("ShootingDateMDY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   shootingDateYMD に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShootingDateYMD {
            get {
                return ResourceManager.GetString("ShootingDateYMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   shootingDay に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShootingDay {
            get {
                return ResourceManager.GetString("ShootingDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   shootingMonth に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShootingMonth {
            get {
                return ResourceManager.GetString("ShootingMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   shootingTime に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShootingTime {
            get {
                return ResourceManager.GetString("ShootingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   shootingYear に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShootingYear {
            get {
                return ResourceManager.GetString("ShootingYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   shootingYearYY に類似したローカライズされた文字列を検索します。
        /// </summary>
        internal static string ShootingYearYY {
            get {
                return ResourceManager.GetString("ShootingYearYY", resourceCulture);
            }
        }
    }
}
