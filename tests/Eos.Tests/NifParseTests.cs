/*
 * Builds container trees with the native parser calls, fills data items through NIFParseUtil's
 * typed setters, and serializes the tree to bytes. Every tree starts from an empty ref. Containers
 * are hooked in one level at a time: a single child is created and then set on its parent, while a
 * list child is placed at index 0. The round-trip test parses those bytes into a new ref, walks
 * down to the same containers and reads each value back with the matching getter. The other test
 * checks which ErrorCode each kind of bad write or read gives.
 */
using System;
using DotnetEdsNIFParse;
using Xunit;
using static DotnetEdsNIFParse.NIFParseWrap;

namespace Eos.Tests
{
    /// <summary>003's typed helpers over the native container parser (its stand-in).</summary>
    public class NifParseTests
    {
        /// <summary>A setting file with a set name, its interface and one function's mode.</summary>
        internal static byte[] NewSettingFile(string inName, uint inInterface, uint inMode)
        {
            EdsCfpInitialize();
            EdsCfpCreateEmptyRef(0, out IntPtr root);
            // Nset sits two levels down, Root then Data then Nset. Each Attach returns the child
            // it made, so the calls nest.
            IntPtr nset = Attach(Attach(root, ContainerID.kEdsContainerID_Root_Data), ContainerID.kEdsContainerID_Root_Data_Nset);
            // Acts is an indexed child: it is created and then placed at index 0 with
            // SetContainerAtIndex rather than SetContainer, as Nwst is in the round-trip test.
            EdsCfpCreateContainer(nset, ContainerID.kEdsContainerID_Root_Data_Nset_Acts, out IntPtr acts);
            EdsCfpSetContainerAtIndex(nset, ContainerID.kEdsContainerID_Root_Data_Nset_Acts, 0, acts);
            // Each typed setter returns an ErrorCode. Asserting OK here makes a bad name or value
            // fail the calling test at once, instead of surfacing later when the bytes are parsed.
            Assert.Equal(ErrorCode.EDS_ERR_OK, NIFParseUtil.SetStringData(nset, ContainerID.kEdsDataID_Nset_snme, inName));
            Assert.Equal(ErrorCode.EDS_ERR_OK, NIFParseUtil.SetUInt32Data(nset, ContainerID.kEdsDataID_Nset_smtd, inInterface));
            Assert.Equal(ErrorCode.EDS_ERR_OK, NIFParseUtil.SetUInt32Data(acts, ContainerID.kEdsDataID_Acts_mode, inMode));
            // Serialize runs before EdsCfpRelease, because the bytes are made from the tree that
            // root holds.
            Assert.Equal(ErrorCode.EDS_ERR_OK, Serialize(root, out byte[] bytes));
            EdsCfpRelease(root);
            return bytes;
        }

        /// <summary>
        /// Creates the child under inParent and sets it as that parent's single inId container. It
        /// returns the child so that callers can add deeper levels.
        /// </summary>
        static IntPtr Attach(IntPtr inParent, ContainerID inId)
        {
            EdsCfpCreateContainer(inParent, inId, out IntPtr child);
            EdsCfpSetContainer(inParent, inId, child);
            return child;
        }

        /// <summary>
        /// Writes one value of each helper type (string, UInt32, UInt64, bool and byte array)
        /// across four levels of containers. It then serializes, parses the bytes into a new ref
        /// and reads every value back.
        /// </summary>
        [Fact]
        public void HelpersRoundTripThroughSerializedBytes()
        {
            EdsCfpInitialize();
            EdsCfpCreateEmptyRef(0, out IntPtr root);
            IntPtr head = Attach(root, ContainerID.kEdsContainerID_Root_Head);
            IntPtr nset = Attach(Attach(root, ContainerID.kEdsContainerID_Root_Data), ContainerID.kEdsContainerID_Root_Data_Nset);
            EdsCfpCreateContainer(nset, ContainerID.kEdsContainerID_Root_Data_Nset_Nwst, out IntPtr nwst);
            EdsCfpSetContainerAtIndex(nset, ContainerID.kEdsContainerID_Root_Data_Nset_Nwst, 0, nwst);
            IntPtr ipv4 = Attach(nwst, ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv4);
            Assert.Equal(ErrorCode.EDS_ERR_OK, NIFParseUtil.SetStringData(nset, ContainerID.kEdsDataID_Nset_snme, "Office"));
            Assert.Equal(ErrorCode.EDS_ERR_OK, NIFParseUtil.SetUInt32Data(nset, ContainerID.kEdsDataID_Nset_smtd, 2));
            Assert.Equal(ErrorCode.EDS_ERR_OK, NIFParseUtil.SetUInt64Data(head, ContainerID.kEdsDataID_Head_chsm, 0x1122334455667788));
            Assert.Equal(ErrorCode.EDS_ERR_OK, NIFParseUtil.SetBoolData(nwst, ContainerID.kEdsDataID_Nwst_v6us, true));
            Assert.Equal(ErrorCode.EDS_ERR_OK, NIFParseUtil.SetByteData(ipv4, ContainerID.kEdsDataID_Ipv4_ipad, new byte[] { 192, 0, 2, 10 }));
            Assert.Equal(ErrorCode.EDS_ERR_OK, Serialize(root, out byte[] bytes));
            EdsCfpRelease(root);

            // The parsed ref is a separate tree, so every container handle is fetched again from
            // it, reusing the earlier variable names.
            Assert.Equal(ErrorCode.EDS_ERR_OK, EdsCfpCreateRefFromUserBuffer(bytes, out IntPtr parsed));
            EdsCfpGetContainer(parsed, ContainerID.kEdsContainerID_Root_Head, out head);
            EdsCfpGetContainer(parsed, ContainerID.kEdsContainerID_Root_Data, out IntPtr data);
            EdsCfpGetContainer(data, ContainerID.kEdsContainerID_Root_Data_Nset, out nset);
            EdsCfpGetContainerAtIndex(nset, ContainerID.kEdsContainerID_Root_Data_Nset_Nwst, 0, out nwst);
            EdsCfpGetContainer(nwst, ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv4, out ipv4);
            NIFParseUtil.GetStringData(nset, ContainerID.kEdsDataID_Nset_snme, out string name);
            NIFParseUtil.GetUInt32Data(nset, ContainerID.kEdsDataID_Nset_smtd, out uint method);
            NIFParseUtil.GetUInt64Data(head, ContainerID.kEdsDataID_Head_chsm, out ulong sum);
            NIFParseUtil.GetBoolData(nwst, ContainerID.kEdsDataID_Nwst_v6us, out bool v6);
            NIFParseUtil.GetByteData(ipv4, ContainerID.kEdsDataID_Ipv4_ipad, out byte[] address);
            // One tuple compare checks all four values at once: "Office", 2, 0x1122334455667788
            // and true.
            Assert.Equal(("Office", 2u, 0x1122334455667788UL, true), (name, method, sum, v6));
            // V4addressString turns the four bytes 192, 0, 2, 10 into dotted text.
            Assert.Equal("192.0.2.10", NIFParseUtil.V4addressString(address));
            EdsCfpRelease(parsed);
        }

        /// <summary>
        /// A 33-character name is refused with EDS_ERR_SIZE. A UInt32 written to the string item
        /// snme gives EDS_ERR_TYPE_MISMATCH, and so does reading the UInt32 item smtd as a bool.
        /// </summary>
        [Fact]
        public void HelpersCheckTypeThenSize()
        {
            EdsCfpInitialize();
            EdsCfpCreateEmptyRef(0, out IntPtr root);
            IntPtr nset = Attach(Attach(root, ContainerID.kEdsContainerID_Root_Data), ContainerID.kEdsContainerID_Root_Data_Nset);
            Assert.Equal(ErrorCode.EDS_ERR_SIZE, NIFParseUtil.SetStringData(nset, ContainerID.kEdsDataID_Nset_snme, new string('x', 33)));
            Assert.Equal(ErrorCode.EDS_ERR_TYPE_MISMATCH, NIFParseUtil.SetUInt32Data(nset, ContainerID.kEdsDataID_Nset_snme, 1));
            Assert.Equal(ErrorCode.EDS_ERR_TYPE_MISMATCH, NIFParseUtil.GetBoolData(nset, ContainerID.kEdsDataID_Nset_smtd, out bool flag));
            // After a refused read the out flag is still false, so the value alone cannot tell a
            // refused read from a stored false.
            Assert.False(flag);
            EdsCfpRelease(root);
        }
    }
}
