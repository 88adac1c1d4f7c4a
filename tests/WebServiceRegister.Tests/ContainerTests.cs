/*
 * Checks the byte layout that WebServiceDataContainer and RootCertificateContainer produce from
 * their Data getter and parse back through the Data setter. Each test reads 32-bit words at fixed
 * offsets in the machine's byte order. It then gives the bytes to a new container and compares the
 * lists that come back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolreNix;
using Xunit;

namespace WebServiceRegister.Tests
{
    public class ContainerTests
    {
        static uint U32(byte[] data, int offset) => BitConverter.ToUInt32(data, offset);

        [Fact]
        public void WebServiceListHasHeaderDeviceBlockFixedIconSlotsThenRecords()
        {
            // With ServiceIconMaxFileSize at 100, the asserted regions step by 104 bytes (28, 132,
            // 236, 340): a 4-byte word followed by room for 100 bytes.
            WebServiceSpecDataSet spec = new WebServiceSpecDataSet { ServiceIconMaxFileSize = 100 };
            WebServiceData album = Tool.Service(0x201, new byte[] { 1, 2, 3 }, "AL1", "Album", "AL2", "Family");
            album.CapabilityDataList.Add(new WebCapabilityData { FileCategory = 1, FileFormat = 2, MaxFileSize = 3, MaxTimeLength = 4, MaxContentsCount = 5 });
            WebServiceDataContainer container = new WebServiceDataContainer(spec);
            container.WebServiceList = new List<WebServiceData> { album, Tool.Service(0x202, new byte[] { 9, 9, 9, 9, 9 }, "VD1", "Video") };
            container.DeviceAliasID = "D1";
            container.AccessID = "A1";
            container.Password = "pw";
            byte[] data = container.Data;

            // The header words are version 0x10000, total length, device block at 28, two
            // services, icon slots from 132 and records from 340.
            Assert.Equal(new uint[] { 0x10000, (uint)data.Length, 28, 2, 132, 340 }, Enumerable.Range(0, 6).Select(i => U32(data, i * 4)));
            Assert.Equal(104u, U32(data, 28));
            // Each icon slot opens with its icon's length: 3 for the album's icon at 132 and 5 for
            // the video's at 236.
            Assert.Equal(3u, U32(data, 132));
            Assert.Equal(5u, U32(data, 236));
            // The header word at byte 24 comes from the first record: its offset 340 plus the word
            // stored at its start.
            Assert.Equal(340u + U32(data, 340), U32(data, 24));

            WebServiceDataContainer read = new WebServiceDataContainer(spec) { Data = data };
            List<WebServiceData> services = read.WebServiceList;
            Assert.Equal(new[] { "D1", "A1", "pw" }, new[] { read.DeviceAliasID, read.AccessID, read.Password });
            Assert.Equal(new uint[] { 0x201, 0x202 }, services.Select(s => s.ServiceID));
            // The round trip gives ListMode 1 for the service with two accounts and 0 for the
            // service with one.
            Assert.Equal(new uint[] { 1, 0 }, services.Select(s => s.ListMode));
            Assert.Equal(new[] { "AL1 Album", "AL2 Family" }, services[0].AccountDataList.Select(a => a.AccountAliasID + " " + a.AccountName));
            WebCapabilityData capability = services[0].CapabilityDataList.Single();
            Assert.Equal(new uint[] { 1, 2, 3, 4, 5 }, new[] { capability.FileCategory, capability.FileFormat, capability.MaxFileSize, capability.MaxTimeLength, capability.MaxContentsCount });
            Assert.Equal(new byte[] { 9, 9, 9, 9, 9 }, services[1].IconData.ToArray());
        }

        [Fact]
        public void IconLargerThanItsSlotIsLeftOutAndTheListStillStored()
        {
            WebServiceSpecDataSet spec = new WebServiceSpecDataSet { ServiceIconMaxFileSize = 100 };
            WebServiceDataContainer container = new WebServiceDataContainer(spec);
            container.WebServiceList = new List<WebServiceData> { Tool.Service(0x201, new byte[101], "AL1", "Album"), Tool.Service(0x202, new byte[] { 9, 9 }, "VD1", "Video") };

            // The 101-byte icon is one byte over the limit, so it comes back empty, while both
            // services and the 2-byte icon survive.
            List<WebServiceData> services = new WebServiceDataContainer(spec) { Data = container.Data }.WebServiceList;
            Assert.Equal(new uint[] { 0x201, 0x202 }, services.Select(s => s.ServiceID));
            Assert.Empty(services[0].IconData.ToArray());
            Assert.Equal(new byte[] { 9, 9 }, services[1].IconData.ToArray());
        }

        [Fact]
        public void RootCertificateListHasHeaderOffsetTableThenEntries()
        {
            RootCertificateContainer container = new RootCertificateContainer
            {
                RootCertificateList = new List<RootCertificateData>
                {
                    new RootCertificateData { SignatureAlgorithm = RootCertificateData.AlgorithmType.RSA, RawData = new MemoryStream(new byte[] { 1, 2, 3 }) },
                    new RootCertificateData { SignatureAlgorithm = RootCertificateData.AlgorithmType.EC, RawData = new MemoryStream(new byte[] { 4, 5 }) },
                }
            };
            byte[] data = container.Data;

            // Each entry is an algorithm word, a length word, then the raw bytes, which gives the
            // offsets 20 and 31. For example, 20 + 4 + 4 + 3 = 31 and 31 + 4 + 4 + 2 = 41, the
            // total length.
            Assert.Equal(new uint[] { 0x10000, 41, 2, 20, 31, 0, 3 }, Enumerable.Range(0, 7).Select(i => U32(data, i * 4)));
            // From byte 28 come the RSA bytes 1 2 3, then the EC entry with algorithm word 2,
            // length 2 and bytes 4 5.
            Assert.Equal(new byte[] { 1, 2, 3, 2, 0, 0, 0, 2, 0, 0, 0, 4, 5 }, data.Skip(28));
            Assert.Equal(new[] { "RSA 010203", "EC 0405" },
                new RootCertificateContainer { Data = data }.RootCertificateList.Select(c => c.SignatureAlgorithm + " " + BitConverter.ToString(c.RawData.ToArray()).Replace("-", "")));
        }
    }
}
