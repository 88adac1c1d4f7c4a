/*
 * Packs a list of RootCertificateData into one byte image and reads it back, keeping the image in
 * a single MemoryStream. The image holds three UInt32 header fields (version at 0, total size at
 * 4, record count at 8), then one UInt32 offset per record from 12, then the records. Each record
 * is an algorithm code, a byte length and the raw bytes, all written in the platform's byte order
 * through BitConverter. Setting Data or RootCertificateList creates the stream, and every other
 * member seeks on it, so one of those two must be set first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace SolreNix
{
    class RootCertificateContainer
    {
        /// <summary>
        /// Null until Data or RootCertificateList is set, so any getter called before that throws
        /// on the first Seek.
        /// </summary>
        private MemoryStream stream;
        /// <summary>
        /// The only image version the RootCertificateList getter decodes, and the one value the
        /// setter writes.
        /// </summary>
        private const UInt32 DATA_SET_VERSION_VER_1_0 = 0x00010000;

        //データコード生成
        public Byte[] Data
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

        public List<RootCertificateData> RootCertificateList
        {
            get
            {
                List<RootCertificateData> certificateList = new List<RootCertificateData>();

                stream.Seek(0, SeekOrigin.Begin);
                UInt32 VersionID;
                read(out VersionID);
                // An image with any other version gives an empty list rather than an error.
                if (VersionID == DATA_SET_VERSION_VER_1_0)
                {
                    UInt32[] DataOffset = this.DataOffset;
                    foreach (UInt32 Offset in DataOffset)
                    {
                        UInt32 tmp;
                        UInt32 data_length;
                        Byte[] tmpData;
                        // Each record is reached through its table offset, because reading the
                        // offset table leaves the position at the end of the table.
                        stream.Seek(Offset, SeekOrigin.Begin);
                        RootCertificateData certificate = new RootCertificateData();
                        read(out tmp);
                        certificate.SignatureAlgorithm = (RootCertificateData.AlgorithmType)tmp;
                        read(out data_length);
                        
                        tmpData = new byte[data_length];
                        
                        stream.Read(tmpData, 0, (int)data_length);
                        certificate.RawData = new MemoryStream(tmpData);

                        certificateList.Add(certificate);
                    }
                }

                return certificateList;
            }
            set
            {
                UInt32 VersionID = DATA_SET_VERSION_VER_1_0;
                UInt32 DataSize = 0;
                UInt32 ContentsCount = (UInt32)value.Count;
                UInt32 DataOffset = 0;
                List<UInt32> DataOffsetList = new List<UInt32>();

                stream = new MemoryStream();
                stream.Seek(0, SeekOrigin.Begin);
                stream.Write(BitConverter.GetBytes(VersionID), 0, Marshal.SizeOf(VersionID.GetType()));
                stream.Write(BitConverter.GetBytes(DataSize), 0, Marshal.SizeOf(DataSize.GetType()));
                stream.Write(BitConverter.GetBytes(ContentsCount), 0, Marshal.SizeOf(ContentsCount.GetType()));
                // Offsets are not known until each record is written, so these zero placeholders
                // reserve one UInt32 slot per record and are patched below.
                for (int i = 0; i < ContentsCount; i++)
                {
                    stream.Write(BitConverter.GetBytes(DataOffset), 0, Marshal.SizeOf(DataOffset.GetType()));
                }

                DataOffset = (UInt32)stream.Position;
                for (int i = 0; i < ContentsCount; i++)
                {
                    DataOffsetList.Add(DataOffset);
                    UInt32 tmp = (UInt32)value[i].SignatureAlgorithm;
                    stream.Write(BitConverter.GetBytes(tmp), 0, Marshal.SizeOf(tmp.GetType()));
                    tmp = (UInt32)value[i].RawData.Length;
                    stream.Write(BitConverter.GetBytes(tmp), 0, Marshal.SizeOf(tmp.GetType()));
                    stream.Write(value[i].RawData.ToArray(), 0, (int)value[i].RawData.Length);

                    DataOffset = (UInt32)stream.Position;
                }

                // DataSize is the length of the whole image, header included. For records of 100
                // and 200 bytes the table ends at 12 + 2×4 = 20, the first record spans 20 to 128
                // (4 + 4 + 100) and the second spans 128 to 336, so the offsets are 20 and 128 and
                // DataSize is 336.
                DataSize = (UInt32)stream.Position;

                // Back-patching relies on the header layout, so constOffsetDataSize and
                // constOffsetData must match the write order above.
                stream.Seek(constOffsetDataSize, SeekOrigin.Begin);
                stream.Write(BitConverter.GetBytes(DataSize), 0, Marshal.SizeOf(DataSize.GetType()));

                stream.Seek(constOffsetData, SeekOrigin.Begin);
                for (int i = 0; i < ContentsCount; i++)
                {
                    stream.Write(BitConverter.GetBytes(DataOffsetList[i]), 0, Marshal.SizeOf(DataOffsetList[i].GetType()));
                }

                stream.Seek(0, SeekOrigin.Begin);
            }
        }

        //バージョン
        public UInt32 VersionID
        {
            get
            {
                stream.Seek(0, SeekOrigin.Begin);
                UInt32 version;
                read(out version);
                return version;
            }
        }

        //データサイズ
        private const Int32 constOffsetDataSize = 4;
        public UInt32 DataSize
        {
            get
            {
                stream.Seek(constOffsetDataSize, SeekOrigin.Begin);
                UInt32 size;
                read(out size);
                return size;
            }
        }

        //コンテンツカウント
        private const Int32 constOffsetContentsCount = 8;
        public UInt32 ContentsCount
        {
            get
            {
                stream.Seek(constOffsetContentsCount, SeekOrigin.Begin);
                UInt32 count;
                read(out count);
                return count;
            }
        }

        //データオフセット
        private const Int32 constOffsetData = 12;
        /// <summary>
        /// Reading ContentsCount seeks to 8; this getter then seeks to 12 and reads that many
        /// UInt32 values.
        /// </summary>
        private UInt32[] DataOffset
        {
            get
            {
                Int32 Count = (Int32)ContentsCount;
                UInt32[] DataOffset = new UInt32[Count];
                stream.Seek(constOffsetData, SeekOrigin.Begin);
                UInt32 tmp;
                for (Int32 i = 0; i < Count; i++)
                {
                    read(out tmp);
                    DataOffset[i] = tmp;
                }
                return DataOffset;
            }
        }

        /// <summary>
        /// Reads four bytes at the current position and advances past them. When fewer bytes
        /// remain, the rest of the buffer stays zero and true is still returned. It returns false
        /// with data 0 only when an exception is caught.
        /// </summary>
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
