using System.Drawing;

namespace BellaLin {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    internal partial class CaptureResource {

        ///<summary>EU_IMG_SET_RAW_S_N</summary>
        internal static Bitmap EU_IMG_SET_RAW_S_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S_R</summary>
        internal static Bitmap EU_IMG_SET_RAW_S_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S1_C</summary>
        internal static Bitmap EU_IMG_SET_RAW_S1_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S1_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S1_N</summary>
        internal static Bitmap EU_IMG_SET_RAW_S1_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S1_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S1_R</summary>
        internal static Bitmap EU_IMG_SET_RAW_S1_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S1_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S1F_C</summary>
        internal static Bitmap EU_IMG_SET_RAW_S1F_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S1F_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S1F_N</summary>
        internal static Bitmap EU_IMG_SET_RAW_S1F_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S1F_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S1F_R</summary>
        internal static Bitmap EU_IMG_SET_RAW_S1F_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S1F_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S1N_C</summary>
        internal static Bitmap EU_IMG_SET_RAW_S1N_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S1N_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S1N_N</summary>
        internal static Bitmap EU_IMG_SET_RAW_S1N_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S1N_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S1N_R</summary>
        internal static Bitmap EU_IMG_SET_RAW_S1N_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S1N_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S2_C</summary>
        internal static Bitmap EU_IMG_SET_RAW_S2_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S2_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S2_N</summary>
        internal static Bitmap EU_IMG_SET_RAW_S2_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S2_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S2_R</summary>
        internal static Bitmap EU_IMG_SET_RAW_S2_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S2_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S3_C</summary>
        internal static Bitmap EU_IMG_SET_RAW_S3_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S3_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S3_N</summary>
        internal static Bitmap EU_IMG_SET_RAW_S3_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S3_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_S3_R</summary>
        internal static Bitmap EU_IMG_SET_RAW_S3_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_S3_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_SF_C</summary>
        internal static Bitmap EU_IMG_SET_RAW_SF_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_SF_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_SF_N</summary>
        internal static Bitmap EU_IMG_SET_RAW_SF_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_SF_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_SF_R</summary>
        internal static Bitmap EU_IMG_SET_RAW_SF_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_SF_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_SN_C</summary>
        internal static Bitmap EU_IMG_SET_RAW_SN_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_SN_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_SN_N</summary>
        internal static Bitmap EU_IMG_SET_RAW_SN_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_SN_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_RAW_SN_R</summary>
        internal static Bitmap EU_IMG_SET_RAW_SN_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_RAW_SN_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S_C</summary>
        internal static Bitmap EU_IMG_SET_S_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S_N</summary>
        internal static Bitmap EU_IMG_SET_S_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S_R</summary>
        internal static Bitmap EU_IMG_SET_S_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S1_C</summary>
        internal static Bitmap EU_IMG_SET_S1_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S1_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S1_N</summary>
        internal static Bitmap EU_IMG_SET_S1_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S1_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S1_R</summary>
        internal static Bitmap EU_IMG_SET_S1_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S1_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S1F_C</summary>
        internal static Bitmap EU_IMG_SET_S1F_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S1F_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S1F_N</summary>
        internal static Bitmap EU_IMG_SET_S1F_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S1F_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S1F_R</summary>
        internal static Bitmap EU_IMG_SET_S1F_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S1F_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S1N_C</summary>
        internal static Bitmap EU_IMG_SET_S1N_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S1N_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S1N_N</summary>
        internal static Bitmap EU_IMG_SET_S1N_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S1N_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S1N_R</summary>
        internal static Bitmap EU_IMG_SET_S1N_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S1N_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S2_C</summary>
        internal static Bitmap EU_IMG_SET_S2_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S2_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S2_N</summary>
        internal static Bitmap EU_IMG_SET_S2_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S2_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S2_R</summary>
        internal static Bitmap EU_IMG_SET_S2_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S2_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S3_C</summary>
        internal static Bitmap EU_IMG_SET_S3_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S3_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S3_N</summary>
        internal static Bitmap EU_IMG_SET_S3_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S3_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_S3_R</summary>
        internal static Bitmap EU_IMG_SET_S3_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_S3_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SF_C</summary>
        internal static Bitmap EU_IMG_SET_SF_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SF_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SF_N</summary>
        internal static Bitmap EU_IMG_SET_SF_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SF_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SF_R</summary>
        internal static Bitmap EU_IMG_SET_SF_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SF_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE</summary>
        internal static Bitmap EU_IMG_SET_SIZE {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_CRAW</summary>
        internal static Bitmap EU_IMG_SET_SIZE_CRAW {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_CRAW", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_L</summary>
        internal static Bitmap EU_IMG_SET_SIZE_L {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_L", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_LONG</summary>
        internal static Bitmap EU_IMG_SET_SIZE_LONG {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_LONG", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_M</summary>
        internal static Bitmap EU_IMG_SET_SIZE_M {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_M", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_M1</summary>
        internal static Bitmap EU_IMG_SET_SIZE_M1 {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_M1", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_M2</summary>
        internal static Bitmap EU_IMG_SET_SIZE_M2 {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_M2", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_MRAW</summary>
        internal static Bitmap EU_IMG_SET_SIZE_MRAW {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_MRAW", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_PLUS</summary>
        internal static Bitmap EU_IMG_SET_SIZE_PLUS {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_PLUS", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_RAW</summary>
        internal static Bitmap EU_IMG_SET_SIZE_RAW {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_RAW", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_S</summary>
        internal static Bitmap EU_IMG_SET_SIZE_S {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_S", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_S1</summary>
        internal static Bitmap EU_IMG_SET_SIZE_S1 {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_S1", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_S2</summary>
        internal static Bitmap EU_IMG_SET_SIZE_S2 {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_S2", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_S3</summary>
        internal static Bitmap EU_IMG_SET_SIZE_S3 {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_S3", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_SRAW</summary>
        internal static Bitmap EU_IMG_SET_SIZE_SRAW {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_SRAW", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_SRAW1</summary>
        internal static Bitmap EU_IMG_SET_SIZE_SRAW1 {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_SRAW1", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SIZE_SRAW2</summary>
        internal static Bitmap EU_IMG_SET_SIZE_SRAW2 {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SIZE_SRAW2", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SN_C</summary>
        internal static Bitmap EU_IMG_SET_SN_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SN_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SN_N</summary>
        internal static Bitmap EU_IMG_SET_SN_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SN_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SN_R</summary>
        internal static Bitmap EU_IMG_SET_SN_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SN_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_L_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_L_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_L_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_L_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_L_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_L_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_L_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_L_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_L_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_LF_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_LF_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_LF_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_LF_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_LF_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_LF_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_LF_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_LF_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_LF_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_LN_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_LN_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_LN_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_LN_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_LN_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_LN_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_LN_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_LN_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_LN_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M1_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M1_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M1_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M1_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M1_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M1_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M1_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M1_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M1_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M1F_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M1F_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M1F_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M1F_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M1F_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M1F_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M1F_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M1F_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M1F_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M1N_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M1N_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M1N_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M1N_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M1N_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M1N_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M1N_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M1N_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M1N_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M2_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M2_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M2_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M2_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M2_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M2_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M2_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M2_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M2_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M2F_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M2F_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M2F_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M2F_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M2F_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M2F_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M2F_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M2F_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M2F_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M2N_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M2N_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M2N_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M2N_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M2N_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M2N_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_M2N_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_M2N_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_M2N_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_MF_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_MF_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_MF_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_MF_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_MF_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_MF_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_MF_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_MF_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_MF_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_MN_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_MN_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_MN_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_MN_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_MN_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_MN_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_MN_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_MN_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_MN_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S1F_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S1F_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S1F_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S1F_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S1F_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S1F_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S1F_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S1F_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S1F_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S1N_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S1N_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S1N_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S1N_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S1N_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S1N_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S1N_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S1N_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S1N_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S2_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S2_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S2_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S2_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S2_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S2_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S2_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S2_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S2_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S3_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S3_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S3_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S3_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S3_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S3_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_S3_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_S3_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_S3_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_SF_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_SF_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_SF_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_SF_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_SF_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_SF_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_SF_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_SF_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_SF_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_SN_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW_SN_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_SN_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_SN_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW_SN_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_SN_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW_SN_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW_SN_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW_SN_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW1_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW1_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW1_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW1_LF_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW1_LF_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW1_LF_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW1_LF_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW1_LF_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW1_LF_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW1_LF_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW1_LF_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW1_LF_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW1_LN_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW1_LN_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW1_LN_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW1_LN_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW1_LN_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW1_LN_N", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW1_LN_R</summary>
        internal static Bitmap EU_IMG_SET_SRAW1_LN_R {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW1_LN_R", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW1_MF_C</summary>
        internal static Bitmap EU_IMG_SET_SRAW1_MF_C {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW1_MF_C", resourceCulture);
               }
        }
      
        ///<summary>EU_IMG_SET_SRAW1_MF_N</summary>
        internal static Bitmap EU_IMG_SET_SRAW1_MF_N {
               get{
                   return (Bitmap)ResourceManager.GetObject("EU_IMG_SET_SRAW1_MF_N", resourceCulture);
               }
        }
    }
}
