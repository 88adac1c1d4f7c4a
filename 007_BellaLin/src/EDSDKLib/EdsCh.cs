using System;
using System.Runtime.InteropServices;

namespace EDSDKLib
{
    internal class EdsCh
    {
        /// <summary>
        /// For query the check bits.
        /// </summary>
        public enum EDSCH_CMD : uint
        {
            /// <summary>
            /// Activation code
            /// </summary>
            ACTIVATE_CODE = 0x03130400,

            /// <summary>
            /// No scramble model type
            /// </summary>
            NO_SCRAMBLE = 1,
        };

        /// <summary>
        /// Initializes the check bits.  
        /// This API must be called before using the camera model list.
        /// </summary>
        /// <param name="inCommand">Command type to be checked.</param>
        /// <returns>notError: success; error: failure</returns>
        [DllImport("EdsCh.dll", EntryPoint = "EdsChInitialize")]
        public static extern uint EdsChInitialize(EDSCH_CMD inCommand);

        /// <summary>
        /// Resets the camera model list.
        /// </summary>
        /// <returns>notError: success; error: failure</returns>
        [DllImport("EdsCh.dll", EntryPoint = "EdsChResetHistory")]
        public static extern uint EdsChResetHistory();

        /// <summary>
        /// Gets camera scrambler model history.
        /// </summary>
        /// <param name="ptr">The history of the camera model.</param>
        /// <param name="outModelCount">Count of the camera model.</param>
        /// <returns>notError: success; error: failure</returns>
        [DllImport("EdsCh.dll", EntryPoint = "EdsChGetHistory")]
        public static extern uint EdsChGetHistory(IntPtr ptr, out int outModelCount);

        /// <summary>
        /// Sets the specified camera model.
        /// </summary>
        /// <param name="inModelId">Model ID of the device to be added to the camera model list.</param>
        /// <returns>notError: success; error: failure</returns>
        [DllImport("EdsCh.dll", EntryPoint = "EdsChSetHistory")]
        public static extern uint EdsChSetHistory(uint inModelId);

        /// <summary>
        /// Reads the model history into a fixed 200-byte buffer, which has room for 50 ints. It
        /// then copies out as many entries as the native call reports.
        /// </summary>
        public static uint EdsChGetHistory(out int[] outModelCount)
        {
            var buffer = Marshal.AllocHGlobal(200);
            var result = EdsChGetHistory(buffer, out int count);
            outModelCount = new int[count];
            Marshal.Copy(buffer, outModelCount, 0, count);
            Marshal.FreeHGlobal(buffer);
            return result;
        }

        /// <summary>
        /// Returns true only when the history is read with a zero result and contains inModelId.
        /// Any read failure counts as unsupported.
        /// </summary>
        public static Boolean EdsChIsSupport(uint inModelId)
        {
            // 控えがあるか確認
            int[] history;
            if (EdsChGetHistory(out history) == 0)
            {
                foreach (int id in history)
                {
                    // The cast to int keeps the bit pattern, so ids above int.MaxValue still match
                    // their signed form in the history.
                    if (id == (int)inModelId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
