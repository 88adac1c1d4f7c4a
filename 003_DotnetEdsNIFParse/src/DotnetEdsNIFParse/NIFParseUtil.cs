/*
 * Wraps the typed get and set calls of NIFParseWrap on a container handle, and converts between
 * raw container bytes and readable text. Each Get or Set method runs the same chain: it asks for
 * the container's data type, then its size, and reads or writes the data only when both match what
 * the method expects. The ErrorCode of the first step that fails is the one returned. Error codes
 * are split into a detail part, selected by masking with EDS_ERR_CODE_, and domain flag bits,
 * which ErrorToString and its helpers turn into text. The other helpers convert strings, MAC text
 * and IPv4/IPv6 byte arrays to and from their text forms.
 */
using static DotnetEdsNIFParse.NIFParseWrap;
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;

namespace DotnetEdsNIFParse {
    public class NIFParseUtil {
        /// <summary>
        /// Reads a bool container whose value is stored as a 4-byte uint, so any non-zero stored
        /// value reads as true.
        /// </summary>
        public static ErrorCode GetBoolData(nint inRef, ContainerID inId,
               out bool outBool)
        {
            // EDS_ERR_CODE_ is only a placeholder here; the type query on the next step always
            // overwrites it.
            ErrorCode ret = ErrorCode.EDS_ERR_CODE_;
            uint work = 0;

            ret = NIFParseWrap.EdsCfpGetContainerDataType(inRef, inId, out EdsDataType type_);
            if (ret == ErrorCode.EDS_ERR_OK && type_ != EdsDataType.BoolContainer)
            {
                ret = ErrorCode.EDS_ERR_TYPE_MISMATCH;
            }
            if (ret == ErrorCode.EDS_ERR_OK)
            {
                ret = NIFParseWrap.EdsCfpGetContainerDataSize(inRef, inId, out uint size_);
                // The size is checked against a uint (4 bytes), not a bool, because the flag is
                // read back as a 32-bit value.
                if (ret == ErrorCode.EDS_ERR_OK && size_ != (uint)Marshal.SizeOf(work))
                {
                    ret = ErrorCode.EDS_ERR_SIZE;
                }
                if (ret == ErrorCode.EDS_ERR_OK)
                {
                    ret = NIFParseWrap.EdsCfpGetContainerData(inRef, inId, out work);
                }
            }
            // Derived from ret, so a type, size or read failure yields false instead of whatever
            // was left in work.
            outBool = (ret == ErrorCode.EDS_ERR_OK && work != 0);
            return (ret);
        }

        /// <summary>
        /// Reads a 32-bit unsigned container; outData is preset to 0, so a type or size failure
        /// returns 0.
        /// </summary>
        public static ErrorCode GetUInt32Data(nint inRef, ContainerID inId,
               out uint outData)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_CODE_;

            outData = 0;

            ret = NIFParseWrap.EdsCfpGetContainerDataType(inRef, inId, out EdsDataType type_);
            if (ret == ErrorCode.EDS_ERR_OK && type_ != EdsDataType.UInt32Container)
            {
                ret = ErrorCode.EDS_ERR_TYPE_MISMATCH;
            }
            if (ret == ErrorCode.EDS_ERR_OK)
            {
                ret = NIFParseWrap.EdsCfpGetContainerDataSize(inRef, inId, out uint size_);
                // Marshal.SizeOf of a uint is 4, so a container that reports any other size is
                // rejected with EDS_ERR_SIZE before reading.
                if (ret == ErrorCode.EDS_ERR_OK && size_ != (uint)Marshal.SizeOf(outData))
                {
                    ret = ErrorCode.EDS_ERR_SIZE;
                }
                if (ret == ErrorCode.EDS_ERR_OK)
                {
                    ret = NIFParseWrap.EdsCfpGetContainerData(inRef, inId, out outData);
                }
            }
            return (ret);
        }

        /// <summary>
        /// Same chain as GetUInt32Data, but a UInt64 container must report exactly 8 bytes.
        /// </summary>
        public static ErrorCode GetUInt64Data(nint inRef, ContainerID inId,
               out ulong outData)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_CODE_;

            outData = 0;

            ret = NIFParseWrap.EdsCfpGetContainerDataType(inRef, inId, out EdsDataType type_);
            if (ret == ErrorCode.EDS_ERR_OK && type_ != EdsDataType.UInt64Container)
            {
                ret = ErrorCode.EDS_ERR_TYPE_MISMATCH;
            }
            if (ret == ErrorCode.EDS_ERR_OK)
            {
                ret = NIFParseWrap.EdsCfpGetContainerDataSize(inRef, inId, out uint size_);
                if (ret == ErrorCode.EDS_ERR_OK && size_ != (uint)Marshal.SizeOf(outData))
                {
                    ret = ErrorCode.EDS_ERR_SIZE;
                }
                if (ret == ErrorCode.EDS_ERR_OK)
                {
                    ret = NIFParseWrap.EdsCfpGetContainerData(inRef, inId, out outData);
                }
            }
            return (ret);
        }

        /// <summary>
        /// Reads a bytes container of any length and sizes the buffer from the reported size, so a
        /// size of 0 yields an empty array; outData stays null if the type or size query fails.
        /// </summary>
        public static ErrorCode GetByteData(nint inRef, ContainerID inId, out byte[] outData)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_CODE_;

            outData = null;

            ret = NIFParseWrap.EdsCfpGetContainerDataType(inRef, inId, out EdsDataType type_);
            if (ret == ErrorCode.EDS_ERR_OK && type_ != EdsDataType.BytesContainer)
            {
                ret = ErrorCode.EDS_ERR_TYPE_MISMATCH;
            }
            if (ret == ErrorCode.EDS_ERR_OK)
            {
                ret = NIFParseWrap.EdsCfpGetContainerDataSize(inRef, inId, out uint size_);
                if (ret == ErrorCode.EDS_ERR_OK)
                {
                    // The array must exist before the call because the wrapper fills a
                    // caller-supplied array passed by ref.
                    outData = new byte[(int)size_];
                    ret = NIFParseWrap.EdsCfpGetContainerData(inRef, inId, ref outData);
                }
            }
            return (ret);
        }

        /// <summary>
        /// Reads a string container as raw bytes and decodes them with ByteToString, which stops at
        /// the first zero byte; outString is null on any failure.
        /// </summary>
        public static ErrorCode GetStringData(nint inRef, ContainerID inId, out string outString)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_CODE_;

            byte[] tmp = null;
            string ret_str = null;
            ret = NIFParseWrap.EdsCfpGetContainerDataType(inRef, inId, out EdsDataType type_);
            if (ret == ErrorCode.EDS_ERR_OK && type_ != EdsDataType.StringContainer)
            {
                ret = ErrorCode.EDS_ERR_TYPE_MISMATCH;
            }
            if (ret == ErrorCode.EDS_ERR_OK)
            {
                ret = NIFParseWrap.EdsCfpGetContainerDataSize(inRef, inId, out uint size_);
                if (ret == ErrorCode.EDS_ERR_OK)
                {
                    tmp = new byte[size_];
                    ret = NIFParseWrap.EdsCfpGetContainerData(inRef, inId, ref tmp);
                }
            }
            if (ret == ErrorCode.EDS_ERR_OK)
            {
                // Passing tmp.Length as the limit lets a buffer without a zero terminator decode
                // in full; for example, size 3 holding 'A','B','C' gives "ABC".
                ret = ByteToString(tmp, tmp.Length, out ret_str);
                if (ret != ErrorCode.EDS_ERR_OK)
                {
                    ret_str = null;
                }
            }
            outString = ret_str;
            return (ret);
        }

        /// <summary>
        /// Writes a bool container after the same type and size checks used for reading.
        /// </summary>
        public static ErrorCode SetBoolData(nint inRef, ContainerID inId,
               bool inData)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_CODE_;

            ret = NIFParseWrap.EdsCfpGetContainerDataType(inRef, inId, out EdsDataType type_);
            if (ret == ErrorCode.EDS_ERR_OK && type_ != EdsDataType.BoolContainer)
            {
                ret = ErrorCode.EDS_ERR_TYPE_MISMATCH;
            }
            if (ret == ErrorCode.EDS_ERR_OK)
            {
                ret = NIFParseWrap.EdsCfpGetContainerDataSize(inRef, inId, out uint size_);
                // Marshal.SizeOf(bool) is 4 because bool marshals as a 4-byte Win32 BOOL, which
                // matches the uint size checked in GetBoolData.
                if (ret == ErrorCode.EDS_ERR_OK && size_ != (uint)Marshal.SizeOf(inData))
                {
                    ret = ErrorCode.EDS_ERR_SIZE;
                }
                if (ret == ErrorCode.EDS_ERR_OK)
                {
                    ret = NIFParseWrap.EdsCfpSetContainerData(inRef, inId, inData);
                }
            }
            return (ret);
        }

        /// <summary>
        /// Writes a 32-bit container; the size the container already reports must be 4, or
        /// EDS_ERR_SIZE is returned without writing.
        /// </summary>
        public static ErrorCode SetUInt32Data(nint inRef, ContainerID inId,
               uint inData)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_CODE_;

            ret = NIFParseWrap.EdsCfpGetContainerDataType(inRef, inId, out EdsDataType type_);
            if (ret == ErrorCode.EDS_ERR_OK && type_ != EdsDataType.UInt32Container)
            {
                ret = ErrorCode.EDS_ERR_TYPE_MISMATCH;
            }
            if (ret == ErrorCode.EDS_ERR_OK)
            {
                ret = NIFParseWrap.EdsCfpGetContainerDataSize(inRef, inId, out uint size_);
                if (ret == ErrorCode.EDS_ERR_OK && size_ != (uint)Marshal.SizeOf(inData))
                {
                    ret = ErrorCode.EDS_ERR_SIZE;
                }
                if (ret == ErrorCode.EDS_ERR_OK)
                {
                    ret = NIFParseWrap.EdsCfpSetContainerData(inRef, inId, inData);
                }
            }
            return (ret);
        }

        /// <summary>
        /// Same as SetUInt32Data, with a required reported size of 8.
        /// </summary>
        public static ErrorCode SetUInt64Data(nint inRef, ContainerID inId,
               ulong inData)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_CODE_;

            ret = NIFParseWrap.EdsCfpGetContainerDataType(inRef, inId, out EdsDataType type_);
            if (ret == ErrorCode.EDS_ERR_OK && type_ != EdsDataType.UInt64Container)
            {
                ret = ErrorCode.EDS_ERR_TYPE_MISMATCH;
            }
            if (ret == ErrorCode.EDS_ERR_OK)
            {
                ret = NIFParseWrap.EdsCfpGetContainerDataSize(inRef, inId, out uint size_);
                if (ret == ErrorCode.EDS_ERR_OK && size_ != (uint)Marshal.SizeOf(inData))
                {
                    ret = ErrorCode.EDS_ERR_SIZE;
                }
                if (ret == ErrorCode.EDS_ERR_OK)
                {
                    ret = NIFParseWrap.EdsCfpSetContainerData(inRef, inId, inData);
                }
            }
            return (ret);
        }

        /// <summary>
        /// Writes a bytes container; inBytes must have exactly the length the container already
        /// reports, so a shorter or longer array is rejected with EDS_ERR_SIZE.
        /// </summary>
        public static ErrorCode SetByteData(nint inRef, ContainerID inId,
               byte[] inBytes)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_CODE_;

            ret = NIFParseWrap.EdsCfpGetContainerDataType(inRef, inId, out EdsDataType type_);
            if (ret == ErrorCode.EDS_ERR_OK && type_ != EdsDataType.BytesContainer)
            {
                ret = ErrorCode.EDS_ERR_TYPE_MISMATCH;
            }
            if (ret == ErrorCode.EDS_ERR_OK)
            {
                ret = NIFParseWrap.EdsCfpGetContainerDataSize(inRef, inId, out uint size_);
                if (ret == ErrorCode.EDS_ERR_OK)
                {
                    if (size_ != inBytes.Length)
                    {
                        ret = ErrorCode.EDS_ERR_SIZE;
                    }
                    if (ret == ErrorCode.EDS_ERR_OK)
                    {
                        // The data is copied to unmanaged memory because the wrapper takes a raw
                        // pointer; the block is freed right after the call, so the wrapper must
                        // not hold on to the pointer.
                        nint bytes_ptr_ = Marshal.AllocHGlobal(inBytes.Length);
                        Marshal.Copy(inBytes, 0, bytes_ptr_, inBytes.Length);

                        ret = NIFParseWrap.EdsCfpSetContainerData(inRef, inId, type_, size_, bytes_ptr_);

                        Marshal.FreeHGlobal(bytes_ptr_);
                    }
                }
            }
            return (ret);
        }

        /// <summary>
        /// Writes a string container by turning inString into exactly size_ bytes with
        /// StringToBytes, which zero-pads shorter strings and fails with EDS_ERR_SIZE when the
        /// string has more characters than size_.
        /// </summary>
        public static ErrorCode SetStringData(nint inRef, ContainerID inId,
               string inString)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_CODE_;

            ret = NIFParseWrap.EdsCfpGetContainerDataType(inRef, inId, out EdsDataType type_);
            if (ret == ErrorCode.EDS_ERR_OK && type_ != EdsDataType.StringContainer)
            {
                ret = ErrorCode.EDS_ERR_TYPE_MISMATCH;
            }
            if (ret == ErrorCode.EDS_ERR_OK)
            {
                ret = NIFParseWrap.EdsCfpGetContainerDataSize(inRef, inId, out uint size_);
                byte[] tmp = null;
                if (ret == ErrorCode.EDS_ERR_OK)
                {
                    ret = StringToBytes(inString, (int)size_, out tmp);
                }
                if (ret == ErrorCode.EDS_ERR_OK)
                {
                    if (size_ != tmp.Length)
                    {
                        ret = ErrorCode.EDS_ERR_SIZE;
                    }
                    // Same copy-to-unmanaged-memory, call, then free pattern as SetByteData.
                    nint bytes_ptr_ = Marshal.AllocHGlobal(tmp.Length);
                    Marshal.Copy(tmp, 0, bytes_ptr_, tmp.Length);

                    ret = NIFParseWrap.EdsCfpSetContainerData(inRef, inId, type_, size_, bytes_ptr_);

                    Marshal.FreeHGlobal(bytes_ptr_);
                }
            }
            return (ret);
        }

        /// <summary>
        /// Returns a short name for the detail part of an error; codes the switch does not list
        /// fall back to the enum's own ToString text for the masked value.
        /// </summary>
        public static string ErrorDetailToString(ErrorCode error)
        {
            string ret_str = null;

            // Masking with EDS_ERR_CODE_ keeps only the bits it covers, so flag bits outside it do
            // not change which case matches.
            ErrorCode work = (error & ErrorCode.EDS_ERR_CODE_);
            // Default text for values the switch does not name; it is the enum member name when
            // one matches the masked value.
            ret_str = work.ToString();
            switch (work)
            {
                case ErrorCode.EDS_ERR_OK:
                    ret_str = "OK";
                    break;
                case ErrorCode.EDS_ERR_TYPE_MISMATCH:
                    ret_str = "TYPE_MISMATCH";
                    break;
                case ErrorCode.EDS_ERR_SIZE:
                    ret_str = "SIZE";
                    break;
                case ErrorCode.EDS_ERR_EMPTY:
                    ret_str = "EMPTY";
                    break;
                case ErrorCode.EDS_ERR_TYPE_MISMATCH_1:
                    ret_str = "TYPE_MISMATCH_1";
                    break;
                case ErrorCode.EDS_ERR_TYPE_MISMATCH_2:
                    ret_str = "TYPE_MISMATCH_2";
                    break;
                case ErrorCode.EDS_ERR_TYPE_MISMATCH_3:
                    ret_str = "TYPE_MISMATCH_3";
                    break;
                case ErrorCode.EDS_ERR_TYPE_MISMATCH_4:
                    ret_str = "TYPE_MISMATCH_4";
                    break;
                case ErrorCode.EDS_ERR_TYPE_MISMATCH_5:
                    ret_str = "TYPE_MISMATCH_5";
                    break;
                case ErrorCode.EDS_ERR_TYPE_MISMATCH_6:
                    ret_str = "TYPE_MISMATCH_6";
                    break;

                case ErrorCode.EDS_ERR_ALREADY_INITIALIZED:
                    ret_str = "ALREADY_INITIALIZED";
                    break;
                case ErrorCode.EDS_ERR_OBJECT_NOT_FOUND:
                    ret_str = "OBJECT_NOT_FOUND";
                    break;
                case ErrorCode.EDS_ERR_INVALID_PARAMETER:
                    ret_str = "EDS_ERR_INVALID_PARAMETER";
                    break;
                case ErrorCode.EDS_ERR_NOT_SUPPORTED:
                    ret_str = "EDS_ERR_NOT_SUPPORTED";
                    break;
                case ErrorCode.EDS_ERR_NOT_INITIALIZED:
                    ret_str = "EDS_ERR_NOT_INITIALIZED";
                    break;

                default:
                    break;
            }

            return ret_str;
        }

        /// <summary>
        /// Lists each domain flag set in error, lowest bit first, joined by " / ". For example,
        /// bits 0x00020000 and 0x00100000 together give "ReadUInt32 / Deserialize", and no set bits
        /// give an empty string.
        /// </summary>
        public static string ErrorDomainToString(ErrorCode error)
        {
            List<string> lst = new List<string>();

            if (((int)(error) & 0x00020000) != 0)
            {
                lst.Add("ReadUInt32");
            }
            if (((int)(error) & 0x00040000) != 0)
            {
                lst.Add("ReadUInt64");
            }
            if (((int)(error) & 0x00080000) != 0)
            {
                lst.Add("ReadBytes");
            }
            if (((int)(error) & 0x00100000) != 0)
            {
                lst.Add("Deserialize");
            }
            if (((int)(error) & 0x00200000) != 0)
            {
                lst.Add("CEdsContainer_HEAD");
            }
            if (((int)(error) & 0x00400000) != 0)
            {
                lst.Add("CEdsContainer_DATA");
            }
            if (((int)(error) & 0x00800000) != 0)
            {
                lst.Add("CEdsContainer_NWST");
            }
            if (((int)(error) & 0x01000000) != 0)
            {
                lst.Add("CEdsContainer_WSET");
            }
            if (((int)(error) & 0x02000000) != 0)
            {
                lst.Add("CEdsContainer_NSET");
            }
            if (((int)(error) & 0x04000000) != 0)
            {
                lst.Add("CEdsContainer_ACTS");
            }

            StringBuilder sb = new StringBuilder();
            // The separator goes before every item except the first, so no leading or trailing " /
            // " appears.
            foreach (string str in lst)
            {
                if (sb.Length > 0)
                {
                    sb.Append(" / ");
                }
                sb.Append(str);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds the text as "detail :: domains". Success returns just "OK" with no domain part,
        /// and an error with no domain bits ends in " :: " with nothing after it.
        /// </summary>
        public static string ErrorToString(ErrorCode error)
        {
            string domain_ = "";
            if (error != ErrorCode.EDS_ERR_OK)
            {
                domain_ = " :: " + ErrorDomainToString(error);
            }
            return (ErrorDetailToString(error) + domain_);
        }

        /// <summary>
        /// Decodes ASCII up to the first zero byte or inSize bytes, whichever comes first; for
        /// example, 'A','B',0,'C' with inSize 4 gives "AB". Any exception, such as from a null
        /// array, is caught and returns EDS_ERR_CODE_ with a null string.
        /// </summary>
        public static ErrorCode ByteToString(byte[] inBytes, int inSize, out string outString)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_CODE_;
            try
            {
                int string_len = 0;
                foreach (byte val in inBytes)
                {
                    if(val == 0)
                    {
                        break;
                    }
                    string_len++;
                    // The check comes after the increment, so an inSize of 0 or less never matches
                    // and the scan runs to the first zero or the end of the array.
                    if(inSize == string_len)
                    {
                        break;
                    }
                }

                outString = Encoding.ASCII.GetString(inBytes, 0, string_len);
                ret = ErrorCode.EDS_ERR_OK;
            }
            catch (Exception)
            {
                outString = null;
            }

            return ret;
        }

        /// <summary>
        /// Builds a fixed buffer of inSize bytes: the ASCII bytes of inString followed by zeros.
        /// For example, "AB" with inSize 4 gives 'A','B',0,0, while a string that exactly fills
        /// inSize gets no terminating zero.
        /// </summary>
        public static ErrorCode StringToBytes(string inString, int inSize, out byte[] outBytes)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_OK;

            if(inString.Length > inSize)
            {
                outBytes = null;
                ret = ErrorCode.EDS_ERR_SIZE;
            }
            else
            {
                outBytes = new byte[inSize];
                // ASCII encoding writes one byte per character and replaces non-ASCII characters
                // with '?', so set_len equals inString.Length, which the earlier check keeps
                // within inSize.
                int set_len = Encoding.ASCII.GetBytes(inString, 0, inString.Length, outBytes, 0);
                if(set_len > inSize)
                {
                    ret = ErrorCode.EDS_ERR_SIZE;
                }
                else
                {
                    for(int loop = set_len; loop < inSize; loop++)
                    {
                        outBytes[loop] = 0;
                    }
                }
            }

            return ret;
        }


        /// <summary>
        /// Formats the first six bytes as two-digit uppercase hex pairs joined by hyphens, as
        /// BitConverter.ToString does. Bytes past the sixth are ignored, and a null array returns
        /// EDS_ERR_INVALID_PARAMETER.
        /// </summary>
        public static ErrorCode ByteToMacAddress(byte[] inBytes, out string outString)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_OK;

            if(inBytes != null)
            {
                outString = BitConverter.ToString(inBytes, 0, 6);
            }
            else
            {
                ret = ErrorCode.EDS_ERR_INVALID_PARAMETER;
                outString = null;
            }

            return ret;
        }

        /// <summary>
        /// Parses hyphen-separated hex parts into a six-byte array. Parts beyond six are ignored,
        /// and fewer than six leave the remaining bytes 0. Any part that is not a hex value from 0
        /// to FF, including an empty one, fails the whole parse with a null array.
        /// </summary>
        public static ErrorCode MacAddressToBytes(string inString, out byte[] outBytes)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_OK;
            char[] separator = { '-' };
            if (inString != null)
            {
                outBytes = new byte[6];
                int cnt = 0;
                foreach (string val in inString.Split(separator))
                {
                    if (cnt == 6)
                    {
                        break;
                    }
                    try
                    {
                        // HexNumber accepts bare hex digits only, so "1A" gives 26 but "0x1A"
                        // throws and is reported as invalid.
                        outBytes[cnt] = Byte.Parse(val, System.Globalization.NumberStyles.HexNumber);
                    }
                    catch
                    {
                        ret = ErrorCode.EDS_ERR_INVALID_PARAMETER;
                        outBytes = null;
                        break;
                    }

                    cnt++;
                }
            }
            else
            {
                ret = ErrorCode.EDS_ERR_INVALID_PARAMETER;
                outBytes = null;
            }

            return ret;
        }

        /// <summary>
        /// Formats exactly four bytes in decimal, joined by dots; a null array or any other length
        /// gives the literal text "invalid".
        /// </summary>
        public static string V4addressString(byte[] inByte)
        {
            string outString = null;

            int v4addressLen = 4;
            if (inByte != null && inByte.Length == v4addressLen)
            {
                foreach (byte work in inByte)
                {
                    // outString starts as null, so the first byte gets no leading dot.
                    if(outString !=null)
                    {
                        outString += ".";
                    }
                    outString += work.ToString();
                }
            }
            else
            {
                outString = "invalid";
            }

            return outString;
        }

        /// <summary>
        /// Parses dot-separated decimal parts into four bytes. Extra parts are ignored and missing
        /// parts leave zeros. A part that is empty, non-numeric or above 255 makes the whole result
        /// null with EDS_ERR_INVALID_PARAMETER.
        /// </summary>
        public static ErrorCode V4addressStringToBytes(string inString, out byte[] outBytes)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_OK;
            char[] separator = { '.' };
            int v4addressLen = 4;
            if (inString != null)
            {
                outBytes = new byte[v4addressLen];
                int cnt = 0;
                foreach (string work in inString.Split(separator))
                {
                    if (cnt == v4addressLen)
                    {
                        break;
                    }
                    try
                    {
                        // NumberStyles.Number with no format provider uses the current culture and
                        // also accepts surrounding whitespace and a leading sign, so " 7" parses
                        // as 7.
                        outBytes[cnt] = Byte.Parse(work, System.Globalization.NumberStyles.Number);
                    }
                    catch
                    {
                        ret = ErrorCode.EDS_ERR_INVALID_PARAMETER;
                        outBytes = null;
                        break;
                    }

                    cnt++;
                }
            }
            else
            {
                ret = ErrorCode.EDS_ERR_INVALID_PARAMETER;
                outBytes = null;
            }
            return ret;
        }

        /// <summary>
        /// Formats exactly sixteen bytes, each in decimal rather than hex, joined by colons; for
        /// example, a byte 255 appears as "255", not "ff". Any other length gives "invalid".
        /// </summary>
        public static string V6addressString(byte[] inByte)
        {
            string outString = null;

            int v6addressLen = 16;
            if (inByte != null && inByte.Length == v6addressLen)
            {
                foreach (byte work in inByte)
                {
                    if (outString != null)
                    {
                        outString += ":";
                    }
                    outString += work.ToString();
                }
            }
            else
            {
                outString = "invalid";
            }
            return outString;
        }

        /// <summary>
        /// Parses up to sixteen colon-separated decimal parts, so it reads the output of
        /// V6addressString but not hex groups. An empty part, as from "::", fails with
        /// EDS_ERR_INVALID_PARAMETER.
        /// </summary>
        public static ErrorCode V6addressStringToBytes(string inString, out byte[] outBytes)
        {
            ErrorCode ret = ErrorCode.EDS_ERR_OK;
            char[] separator = { ':' };
            int v6addressLen = 16;
            if (inString != null)
            {
                outBytes = new byte[v6addressLen];
                int cnt = 0;
                foreach (string work in inString.Split(separator))
                {
                    if (cnt == v6addressLen)
                    {
                        break;
                    }
                    try
                    {
                        // Each part must fit in a byte, so a value above 255 throws
                        // OverflowException and is reported as invalid.
                        outBytes[cnt] = byte.Parse(work, System.Globalization.NumberStyles.Number);
                    }
                    catch
                    {
                        ret = ErrorCode.EDS_ERR_INVALID_PARAMETER;
                        outBytes = null;
                        break;
                    }

                    cnt++;
                }
            }
            else
            {
                ret = ErrorCode.EDS_ERR_INVALID_PARAMETER;
                outBytes = null;
            }
            return ret;
        }
    }
}
