/*
 * Answers whether a camera model is supported by checking its model ID against fixed lists of
 * values. One CameraManager is created when the class is initialised and is reached through
 * Instance, and the private constructor keeps other code from creating more.
 * isSupportConnectedCamera asks EOSCore for the connected camera and passes that camera's model ID
 * to isSupportCamera. The two other checks take a model ID directly, and each returns true for a
 * smaller subset of the isSupportCamera list.
 */
namespace ENST
{
    using com.selnevel.eos;    
    
    class CameraManager
    {
        /// <summary>
        /// シングルトンオブジェクトが格納される静的プロパティ
        /// </summary>
        public static CameraManager Instance { get => instance; set => instance = value; }

        /// <summary>
        /// シングルトンインスタンスを保持する静的メンバー
        /// </summary>
        private static CameraManager instance = new CameraManager();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private CameraManager() { }

        /// <summary>
        /// 接続カメラがサポート対象であることを確認
        /// </summary>
        public bool isSupportConnectedCamera()
        {
            // The result stays false when no camera is connected, so a missing camera reads as
            // unsupported instead of raising an error.
            bool isSupported = false;
            EOSCamera camera = EOSCore.getInstance().getConnectedCamera();

            if (camera != null)
            {
                // The model ID is cast to uint so that it can be matched against the unsigned
                // constants in isSupportCamera.
                uint modelID = (uint)camera.getModelId();

                isSupported = isSupportCamera(modelID);
            }
            return isSupported;
        }

        /// <summary>
        /// 機種ID毎でサポートされているか直接指定して確認する
        /// </summary>
        public bool isSupportCamera(uint inModelID)
        {
            bool supported = false;

            // Six model IDs return true; any other value falls through to default and leaves the
            // result false.
            switch (inModelID)
            {
                case 0x80000428u:
                    supported = true;
                    break;
                case 0x80000421u:
                    supported = true;
                    break;
                case 0x80000450u:
                    supported = true;
                    break;
                case 0x40000218u:
                    supported = true;
                    break;
                case 0x80000495u:
                    supported = true;
                    break;
                case 0x80000496u:
                    supported = true;
                    break;
                default:
                    break;
            }

            return supported;
        }

        /// <summary>
        /// 内蔵WiFi機のかどうかを直接指定して確認する
        /// </summary>
        public bool isNotSupportBuiltInWiFiCamera(uint inModelID)
        {
            bool supported = false;

            // Only two IDs return true, and both of them also appear in the isSupportCamera list.
            switch (inModelID)
            {
                case 0x40000218u:
                    supported = true;
                    break;
                case 0x80000421u:
                    supported = true;
                    break;
                default:
                    break;
            }

            return supported;
        }

        /// <summary>
        /// 静止画のみ対応機かどうかを直接指定して確認する
        /// </summary>
        public bool isSupportOnlyStillModeCamera(uint inModelID)
        {
            bool supported = false;

            // Only one ID returns true, and it is one of the two that
            // isNotSupportBuiltInWiFiCamera also accepts.
            switch (inModelID)
            {
                case 0x40000218u:
                    supported = true;
                    break;
                default:
                    break;
            }

            return supported;
        }
    }
}
