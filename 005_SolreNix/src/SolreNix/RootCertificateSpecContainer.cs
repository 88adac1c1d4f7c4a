/*
 * Reads the fields of the camera's root-certificate spec property from a byte image held in a
 * MemoryStream. The image holds a UInt16 version, a UInt16 item number that is read past, and a
 * UInt32 available size, in the platform's byte order. Data must be set before WebServiceSpecData
 * is read.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace SolreNix
{
    class RootCertificateSpecContainer
    {
        /// <summary>
        /// The getter fills the fields one at a time from the stream, so this Pack=1 layout does
        /// not drive parsing. The image also holds an extra UInt16 that the struct lacks.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct RootCertificateSpecDataSet
        {
            public UInt16 VersionID;
            public UInt32 AvailableSize; //ルート証明書Data領域の格納可能サイズ※上記VersionIDに依存
        }

        private MemoryStream stream;

        public byte[] Data
        {
            get
            {
                return stream.ToArray();
            }
            set
            {
                stream = new MemoryStream(value);
            }
        }

        public RootCertificateSpecDataSet WebServiceSpecData
        {
            get
            {
                RootCertificateSpecDataSet ServiceData = new RootCertificateSpecDataSet();

                stream.Seek(0, SeekOrigin.Begin);

                // Reads at offsets 0, 2 and 4. The item number at 2 only advances the position, so
                // the size comes from bytes 4 to 7.
                read(out ServiceData.VersionID);
                UInt16 ItemNumber;
                read(out ItemNumber);
                read(out ServiceData.AvailableSize);

                return ServiceData;
            }
        }

        /// <summary>
        /// When fewer than two bytes remain, the missing bytes stay zero and true is still
        /// returned.
        /// </summary>
        private bool read(out UInt16 data)
        {
            byte[] byteArray;
            bool ret = false;
            data = 0;
            int size = Marshal.SizeOf(data.GetType());
            byteArray = new byte[size];
            try
            {
                stream.Read(byteArray, 0, size);
                data = BitConverter.ToUInt16(byteArray, 0);
                ret = true;
            }
            catch (Exception)
            {
            }
            return ret;
        }

        private bool read(out UInt32 data)
        {
            byte[] byteArray;
            bool ret = false;
            data = 0;
            int size = Marshal.SizeOf(data.GetType());
            byteArray = new byte[size];
            try
            {
                stream.Read(byteArray, 0, size);
                data = BitConverter.ToUInt32(byteArray, 0);
                ret = true;
            }
            catch (Exception)
            {
            }
            return ret;
        }
    }
}
