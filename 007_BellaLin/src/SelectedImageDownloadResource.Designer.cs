namespace BellaLin {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder
    // クラスが ResGen または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SelectedImageDownloadResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SelectedImageDownloadResource() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BellaLin.SelectedImageDownloadResource", typeof(SelectedImageDownloadResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース クラスを使用して、すべての検索リソースに対し、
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

        internal static System.Drawing.Bitmap EU_BRACKET_ICON {
            get {
                object obj = ResourceManager.GetObject("EU_BRACKET_ICON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN__DEFAULT_C {
            get {
                object obj = ResourceManager.GetObject("EU_BTN__DEFAULT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN__DEFAULT_D {
            get {
                object obj = ResourceManager.GetObject("EU_BTN__DEFAULT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN__DEFAULT_F {
            get {
                object obj = ResourceManager.GetObject("EU_BTN__DEFAULT_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN__DEFAULT_FO {
            get {
                object obj = ResourceManager.GetObject("EU_BTN__DEFAULT_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN__DEFAULT_N {
            get {
                object obj = ResourceManager.GetObject("EU_BTN__DEFAULT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN__DEFAULT_R {
            get {
                object obj = ResourceManager.GetObject("EU_BTN__DEFAULT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN__DEFAULT_SC {
            get {
                object obj = ResourceManager.GetObject("EU_BTN__DEFAULT_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN__DEFAULT_SF {
            get {
                object obj = ResourceManager.GetObject("EU_BTN__DEFAULT_SF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN__DEFAULT_SR {
            get {
                object obj = ResourceManager.GetObject("EU_BTN__DEFAULT_SR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN_INIT_CARD_C {
            get {
                object obj = ResourceManager.GetObject("EU_BTN_INIT_CARD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN_INIT_CARD_D {
            get {
                object obj = ResourceManager.GetObject("EU_BTN_INIT_CARD_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN_INIT_CARD_FO {
            get {
                object obj = ResourceManager.GetObject("EU_BTN_INIT_CARD_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN_INIT_CARD_N {
            get {
                object obj = ResourceManager.GetObject("EU_BTN_INIT_CARD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_BTN_INIT_CARD_R {
            get {
                object obj = ResourceManager.GetObject("EU_BTN_INIT_CARD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_Check_OFF_C {
            get {
                object obj = ResourceManager.GetObject("EU_Check_OFF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_Check_OFF_D {
            get {
                object obj = ResourceManager.GetObject("EU_Check_OFF_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_Check_OFF_F {
            get {
                object obj = ResourceManager.GetObject("EU_Check_OFF_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_Check_OFF_FO {
            get {
                object obj = ResourceManager.GetObject("EU_Check_OFF_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_Check_OFF_N {
            get {
                object obj = ResourceManager.GetObject("EU_Check_OFF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_Check_OFF_R {
            get {
                object obj = ResourceManager.GetObject("EU_Check_OFF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_Check_ON_C {
            get {
                object obj = ResourceManager.GetObject("EU_Check_ON_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_Check_ON_D {
            get {
                object obj = ResourceManager.GetObject("EU_Check_ON_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_Check_ON_F {
            get {
                object obj = ResourceManager.GetObject("EU_Check_ON_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_Check_ON_FO {
            get {
                object obj = ResourceManager.GetObject("EU_Check_ON_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_Check_ON_N {
            get {
                object obj = ResourceManager.GetObject("EU_Check_ON_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_Check_ON_R {
            get {
                object obj = ResourceManager.GetObject("EU_Check_ON_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_DELETE_IMAGE_C {
            get {
                object obj = ResourceManager.GetObject("EU_DELETE_IMAGE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_DELETE_IMAGE_D {
            get {
                object obj = ResourceManager.GetObject("EU_DELETE_IMAGE_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_DELETE_IMAGE_FO {
            get {
                object obj = ResourceManager.GetObject("EU_DELETE_IMAGE_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_DELETE_IMAGE_N {
            get {
                object obj = ResourceManager.GetObject("EU_DELETE_IMAGE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_DELETE_IMAGE_R {
            get {
                object obj = ResourceManager.GetObject("EU_DELETE_IMAGE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_DIGEST_ICON {
            get {
                object obj = ResourceManager.GetObject("EU_DIGEST_ICON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_DOWNLOAD_IMAGE_C {
            get {
                object obj = ResourceManager.GetObject("EU_DOWNLOAD_IMAGE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_DOWNLOAD_IMAGE_D {
            get {
                object obj = ResourceManager.GetObject("EU_DOWNLOAD_IMAGE_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_DOWNLOAD_IMAGE_F {
            get {
                object obj = ResourceManager.GetObject("EU_DOWNLOAD_IMAGE_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_DOWNLOAD_IMAGE_FO {
            get {
                object obj = ResourceManager.GetObject("EU_DOWNLOAD_IMAGE_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_DOWNLOAD_IMAGE_N {
            get {
                object obj = ResourceManager.GetObject("EU_DOWNLOAD_IMAGE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_DOWNLOAD_IMAGE_R {
            get {
                object obj = ResourceManager.GetObject("EU_DOWNLOAD_IMAGE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_DOWNLOADED {
            get {
                object obj = ResourceManager.GetObject("EU_DOWNLOADED", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_FORMAT_CF_EX_1_N {
            get {
                object obj = ResourceManager.GetObject("EU_FORMAT_CF_EX_1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_FORMAT_CF_EX_2_N {
            get {
                object obj = ResourceManager.GetObject("EU_FORMAT_CF_EX_2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_FORMAT_CF1_N {
            get {
                object obj = ResourceManager.GetObject("EU_FORMAT_CF1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_FORMAT_CF2_N {
            get {
                object obj = ResourceManager.GetObject("EU_FORMAT_CF2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_FORMAT_CFAST1_N {
            get {
                object obj = ResourceManager.GetObject("EU_FORMAT_CFAST1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_FORMAT_CFAST2_N {
            get {
                object obj = ResourceManager.GetObject("EU_FORMAT_CFAST2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_FORMAT_SD1_N {
            get {
                object obj = ResourceManager.GetObject("EU_FORMAT_SD1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_FORMAT_SD2_N {
            get {
                object obj = ResourceManager.GetObject("EU_FORMAT_SD2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_HDR_NO_DISP_L_ICON {
            get {
                object obj = ResourceManager.GetObject("EU_HDR_NO_DISP_L_ICON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_INVERT_SELECT_C {
            get {
                object obj = ResourceManager.GetObject("EU_INVERT_SELECT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_INVERT_SELECT_D {
            get {
                object obj = ResourceManager.GetObject("EU_INVERT_SELECT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_INVERT_SELECT_F {
            get {
                object obj = ResourceManager.GetObject("EU_INVERT_SELECT_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_INVERT_SELECT_FO {
            get {
                object obj = ResourceManager.GetObject("EU_INVERT_SELECT_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_INVERT_SELECT_N {
            get {
                object obj = ResourceManager.GetObject("EU_INVERT_SELECT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_INVERT_SELECT_R {
            get {
                object obj = ResourceManager.GetObject("EU_INVERT_SELECT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_IP_BACK_TOOLBAR_TOP {
            get {
                object obj = ResourceManager.GetObject("EU_IP_BACK_TOOLBAR_TOP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_IP_SELECT_TOOL {
            get {
                object obj = ResourceManager.GetObject("EU_IP_SELECT_TOOL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_IP_SET_BAR_TITLE_LEFT {
            get {
                object obj = ResourceManager.GetObject("EU_IP_SET_BAR_TITLE_LEFT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_MOVIE_ICON {
            get {
                object obj = ResourceManager.GetObject("EU_MOVIE_ICON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_PROTECT_ICON {
            get {
                object obj = ResourceManager.GetObject("EU_PROTECT_ICON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_QUESTION {
            get {
                object obj = ResourceManager.GetObject("EU_QUESTION", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_RATING0_ICON_N {
            get {
                object obj = ResourceManager.GetObject("EU_RATING0_ICON_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_RATING1_ICON_N {
            get {
                object obj = ResourceManager.GetObject("EU_RATING1_ICON_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_RATING2_ICON_N {
            get {
                object obj = ResourceManager.GetObject("EU_RATING2_ICON_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_RATING3_ICON_N {
            get {
                object obj = ResourceManager.GetObject("EU_RATING3_ICON_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_RATING4_ICON_N {
            get {
                object obj = ResourceManager.GetObject("EU_RATING4_ICON_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_RATING5_ICON_N {
            get {
                object obj = ResourceManager.GetObject("EU_RATING5_ICON_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_RAW_ICON {
            get {
                object obj = ResourceManager.GetObject("EU_RAW_ICON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_RAW_JPG_ICON {
            get {
                object obj = ResourceManager.GetObject("EU_RAW_JPG_ICON", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_SELECT_IMAGE_C {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_IMAGE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_IMAGE_D {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_IMAGE_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_IMAGE_FO {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_IMAGE_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_IMAGE_N {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_IMAGE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_IMAGE_R {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_IMAGE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_IMAGE_SORT_C {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_IMAGE_SORT_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_IMAGE_SORT_D {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_IMAGE_SORT_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_IMAGE_SORT_FO {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_IMAGE_SORT_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_IMAGE_SORT_N {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_IMAGE_SORT_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_IMAGE_SORT_R {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_IMAGE_SORT_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_ONLY_C {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_ONLY_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_ONLY_D {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_ONLY_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_ONLY_FO {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_ONLY_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_ONLY_N {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_ONLY_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_ONLY_R {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_ONLY_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_ONLY_SF {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_ONLY_SF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_SELECT_ONLY_SR {
            get {
                object obj = ResourceManager.GetObject("EU_SELECT_ONLY_SR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CF_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CF_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_1_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_1_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_1_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_1_F {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_1_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_1_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_1_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_1_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_1_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_1_SC {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_1_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_2_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_2_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_2_F {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_2_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_2_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_2_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_2_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_2_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_EX_2_SC {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_EX_2_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TAB_CF_F {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CF_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CF_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CF2_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CF2_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CF2_F {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF2_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CF2_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CF2_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CF2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST1_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST1_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST1_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST1_F {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST1_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST1_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST1_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST1_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST1_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST1_SC {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST1_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST1_SF {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST1_SF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST1_SR {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST1_SR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST2_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST2_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST2_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST2_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST2_F {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST2_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST2_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST2_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST2_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST2_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST2_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST2_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST2_SC {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST2_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST2_SF {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST2_SF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_CFAST2_SR {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_CFAST2_SR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD_F {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD1_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD1_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD1_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD1_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD1_F {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD1_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD1_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD1_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD1_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD1_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD1_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD1_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD1_SC {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD1_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD1_SF {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD1_SF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_SD1_SR {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_SD1_SR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_STORAGE_C {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_STORAGE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_STORAGE_D {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_STORAGE_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_STORAGE_F {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_STORAGE_F", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_STORAGE_N {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_STORAGE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TAB_STORAGE_R {
            get {
                object obj = ResourceManager.GetObject("EU_TAB_STORAGE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_DATE_C {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_DATE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_DATE_D {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_DATE_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_DATE_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_DATE_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_DATE_N {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_DATE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_DATE_R {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_DATE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_SELECTED_C {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_SELECTED_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_SELECTED_D {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_SELECTED_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_SELECTED_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_SELECTED_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_SELECTED_N {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_SELECTED_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_SELECTED_R {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_SELECTED_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_SELECTED_S {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_SELECTED_S", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_SELECTED_SC {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_SELECTED_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_SELECTED_SF {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_SELECTED_SF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_FILTER_SELECTED_SR {
            get {
                object obj = ResourceManager.GetObject("EU_TB_FILTER_SELECTED_SR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_INFO_C {
            get {
                object obj = ResourceManager.GetObject("EU_TB_INFO_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_INFO_D {
            get {
                object obj = ResourceManager.GetObject("EU_TB_INFO_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_INFO_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TB_INFO_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_INFO_N {
            get {
                object obj = ResourceManager.GetObject("EU_TB_INFO_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_INFO_R {
            get {
                object obj = ResourceManager.GetObject("EU_TB_INFO_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SELECT_CONDITION_C {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SELECT_CONDITION_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SELECT_CONDITION_D {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SELECT_CONDITION_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SELECT_CONDITION_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SELECT_CONDITION_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SELECT_CONDITION_N {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SELECT_CONDITION_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SELECT_CONDITION_R {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SELECT_CONDITION_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SELECT_REVERSE_C {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SELECT_REVERSE_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SELECT_REVERSE_D {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SELECT_REVERSE_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SELECT_REVERSE_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SELECT_REVERSE_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SELECT_REVERSE_N {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SELECT_REVERSE_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SELECT_REVERSE_R {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SELECT_REVERSE_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_TB_SORT_ASCENDING_C {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SORT_ASCENDING_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SORT_ASCENDING_D {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SORT_ASCENDING_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SORT_ASCENDING_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SORT_ASCENDING_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SORT_ASCENDING_N {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SORT_ASCENDING_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SORT_ASCENDING_R {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SORT_ASCENDING_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SORT_DESCENDING_C {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SORT_DESCENDING_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SORT_DESCENDING_D {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SORT_DESCENDING_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SORT_DESCENDING_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SORT_DESCENDING_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SORT_DESCENDING_N {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SORT_DESCENDING_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_SORT_DESCENDING_R {
            get {
                object obj = ResourceManager.GetObject("EU_TB_SORT_DESCENDING_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_LIST_C {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_LIST_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_LIST_D {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_LIST_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_LIST_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_LIST_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_LIST_N {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_LIST_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_LIST_R {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_LIST_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_LIST_S {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_LIST_S", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_LIST_SC {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_LIST_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_LIST_SF {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_LIST_SF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_LIST_SR {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_LIST_SR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_THUMBNAIL_C {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_THUMBNAIL_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_THUMBNAIL_D {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_THUMBNAIL_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_THUMBNAIL_FO {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_THUMBNAIL_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_THUMBNAIL_N {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_THUMBNAIL_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_THUMBNAIL_R {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_THUMBNAIL_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_THUMBNAIL_S {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_THUMBNAIL_S", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_THUMBNAIL_SC {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_THUMBNAIL_SC", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_THUMBNAIL_SF {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_THUMBNAIL_SF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_TB_VIEW_THUMBNAIL_SR {
            get {
                object obj = ResourceManager.GetObject("EU_TB_VIEW_THUMBNAIL_SR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EU_VIDEOSNAP_ICON_N {
            get {
                object obj = ResourceManager.GetObject("EU_VIDEOSNAP_ICON_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_ZOOM_mainus_C {
            get {
                object obj = ResourceManager.GetObject("EU_ZOOM_mainus_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_ZOOM_mainus_D {
            get {
                object obj = ResourceManager.GetObject("EU_ZOOM_mainus_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_ZOOM_mainus_FO {
            get {
                object obj = ResourceManager.GetObject("EU_ZOOM_mainus_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_ZOOM_mainus_N {
            get {
                object obj = ResourceManager.GetObject("EU_ZOOM_mainus_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_ZOOM_mainus_R {
            get {
                object obj = ResourceManager.GetObject("EU_ZOOM_mainus_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_ZOOM_plus_C {
            get {
                object obj = ResourceManager.GetObject("EU_ZOOM_plus_C", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_ZOOM_plus_D {
            get {
                object obj = ResourceManager.GetObject("EU_ZOOM_plus_D", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_ZOOM_plus_FO {
            get {
                object obj = ResourceManager.GetObject("EU_ZOOM_plus_FO", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_ZOOM_plus_N {
            get {
                object obj = ResourceManager.GetObject("EU_ZOOM_plus_N", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EU_ZOOM_plus_R {
            get {
                object obj = ResourceManager.GetObject("EU_ZOOM_plus_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Handle_Bar_R {
            get {
                object obj = ResourceManager.GetObject("Handle_Bar_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Handle_R {
            get {
                object obj = ResourceManager.GetObject("Handle_R", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ICON_FOLDER {
            get {
                object obj = ResourceManager.GetObject("ICON_FOLDER", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Line2 {
            get {
                object obj = ResourceManager.GetObject("Line2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
