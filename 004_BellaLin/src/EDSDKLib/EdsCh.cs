/*
 * Declares entry points of the native EdsCh.dll that set up a model-ID list and read, reset or
 * append to its history, and adds managed helpers on top of them. EdsChGetHistory copies the
 * native history into an int array. EdsChIsSupport answers a membership question only when that
 * read returns code 0; any other code counts as not supported.
 */
using System;
using System.Runtime.InteropServices;

namespace EDSDKLib
{
    class EdsCh
    {
        public enum EDSCH_CMD : uint
        {
            /// <summary>
            /// 触媒コード管理用ルーチンを初期化し、モデルIDリストを生成する
            /// </summary>
            ACTIVATE_CODE = 0x03120000,

            NO_SCRAMBLE = 0x00000001
        }

        /// <summary>
        /// EdsCh.dll内部がネイティブで使われているので、インタフェースもそれにならう。
        /// </summary>
        [DllImport("EdsCh.dll")]
        public static extern uint EdsChInitialize(EDSCH_CMD inCommand);

        [DllImport("EdsCh.dll")]
        public static extern uint EdsChResetHistory();

        [DllImport("EdsCh.dll")]
        public static extern uint EdsChGetHistory(IntPtr ptr, out int outModelCount);

        [DllImport("EdsCh.dll")]
        public static extern uint EdsChSetHistory(uint inModelId);

        /// <summary>
        /// モデルIDのコレクションを数値の配列として取得する。
        /// outModelCountは戻り値が0以上ならリスト要素数を返す。
        /// </summary>
        public static uint EdsChGetHistory(out int[] outModelCount)
        {
            int modelCount;
            // The native call fills this 200-byte unmanaged buffer with int model IDs and reports
            // their count; exactly that many ints are copied out before the buffer is freed.
            IntPtr ptr = Marshal.AllocHGlobal(200);

            // 履歴の列挙完了
            uint code = EdsCh.EdsChGetHistory(ptr, out modelCount);

            outModelCount = new int[modelCount];
            Marshal.Copy(ptr, outModelCount, 0, modelCount);

            Marshal.FreeHGlobal(ptr);
            return code;
        }

        public static bool EdsChIsSupport(uint inModelId)
        {
            int[] models;
            if (EdsCh.EdsChGetHistory(out models) == 0)
            {
                foreach (int j in models)
                {
                    if (j == (int)inModelId) return true;
                }
            }
            return false;
        }
    }
}
