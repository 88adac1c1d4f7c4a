/*
 * Builds an unmanaged SECURITY_ATTRIBUTES block for the mailslot calls. It points at an unmanaged
 * security descriptor whose DACL is present but null, which Windows treats as granting all access,
 * and its handles are marked inheritable. Create fills both buffers, Attributes exposes the
 * attributes pointer, and Dispose frees them.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace WFTPairing
{
    class SecurityAttribute : IDisposable
    {
        #region ========== Field ==========
        /// <summary>
        /// Both pointers stay IntPtr.Zero until Create runs, so Attributes read before then passes
        /// no security attributes to the Win32 calls.
        /// </summary>
        private IntPtr pAttributes = IntPtr.Zero;
        private IntPtr pDescriptor = IntPtr.Zero;
        public IntPtr Attributes
        {
            get { return this.pAttributes; }
        }
        #endregion ========== ==========

        #region ========== Win API ==========

        [StructLayout(LayoutKind.Sequential)]
        internal struct SECURITY_ATTRIBUTES
        {
            internal int nLength;
            internal IntPtr lpSecurityDescriptor;
            internal bool bInheritHandle;
        }

        /// <summary>
        /// Mirrors the absolute-format descriptor layout, so that Marshal.SizeOf gives the
        /// unmanaged size to allocate and StructureToPtr can copy the initialized fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct SECURITY_DESCRIPTOR
        {
            internal byte Revision;
            internal byte Sbz1;
            internal short Control;
            internal IntPtr Owner;
            internal IntPtr Group;
            internal IntPtr Sacl;
            internal IntPtr Dacl;
        }

        [DllImport("advapi32.dll", SetLastError = true)]
        static internal extern bool InitializeSecurityDescriptor(
            [In] ref SECURITY_DESCRIPTOR pSecurityDescriptor,
            Int32 dwRevision);

        [DllImport("advapi32.dll", SetLastError = true)]
        static internal extern bool SetSecurityDescriptorDacl
                    ([In] ref SECURITY_DESCRIPTOR pSecurityDescriptor,
                     bool bDaclPresent, IntPtr pDacl,
                     bool bDaclDefaulted);

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern IntPtr CreateEvent(
            IntPtr lpEventAttributes,
            Boolean bManualReset, Boolean bInitialState,
            String lpName);

        #endregion ========================================

        /// <summary>
        /// プロセス間通信用のセキュリティ構造体を生成する
        /// </summary>
        public void Create()
        {
            SECURITY_ATTRIBUTES attributesStruct =
                                new SECURITY_ATTRIBUTES();
            SECURITY_DESCRIPTOR descriptorStruct =
                                new SECURITY_DESCRIPTOR();

            // Frees the buffers from any earlier Create before allocating new ones.
            Dispose();

            try
            {
                this.pDescriptor = Marshal.AllocHGlobal(
                       Marshal.SizeOf(descriptorStruct));
                this.pAttributes = Marshal.AllocHGlobal(
                       Marshal.SizeOf(attributesStruct));


                // nLength must hold the structure's own unmanaged size. The descriptor pointer is
                // set to the unmanaged block, which is filled further down before anything reads
                // it.
                attributesStruct.nLength = Marshal.SizeOf(attributesStruct);

                attributesStruct.bInheritHandle = true;
                attributesStruct.lpSecurityDescriptor = this.pDescriptor;
                // The descriptor is initialized and given its DACL in the managed copy first, then
                // copied into pDescriptor. If either API fails, ApplicationException is thrown
                // with the Win32 error code, and the buffers stay allocated until the next Create
                // or Dispose.
                if (!InitializeSecurityDescriptor(ref descriptorStruct, 1))
                    throw new System.ApplicationException(
                            "InitializeSecurityDescriptor failed: " +
                            Marshal.GetLastWin32Error());

                if (!SetSecurityDescriptorDacl(ref descriptorStruct,
                        true, IntPtr.Zero, false))
                    throw new System.ApplicationException(
                            "SetSecurityDescriptorDacl failed: " +
                            Marshal.GetLastWin32Error());

                Marshal.StructureToPtr(descriptorStruct,
                        this.pDescriptor, false);

                // Copied last, after nLength, the inherit flag and the descriptor pointer are all
                // set, because later changes to the managed struct would not reach the unmanaged
                // copy.
                Marshal.StructureToPtr(attributesStruct,
                        this.pAttributes, false);

                if (Marshal.GetLastWin32Error() == 183)
                {  // ERROR_ALREADY_EXISTS
                    // 既に同名のイベントまたはセマフォオブジェクト
                    // またはファイル マッピングオブジェクトが存在するが、
                    // IpName パラメータで指定される名前を使用して、
                    // 既に存在するイベントオブジェクトを開くことはない
                }
            }
            finally
            {
            }
        }

        // Disposeメソッドの定義
        public void Dispose()
        {
            if (this.pDescriptor != IntPtr.Zero)
                Marshal.FreeHGlobal(this.pDescriptor);
            if (this.pAttributes != IntPtr.Zero)
                Marshal.FreeHGlobal(this.pAttributes);

        }
    }
}
