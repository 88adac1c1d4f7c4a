using System.IO;

namespace SolreNix
{
    /// <summary>
    /// Parses the camera's web service spec property (97), packed as WebServiceSpecDataSet: version,
    /// service and account limits (16 bits each), then available size, icon size and icon file
    /// limit (32 bits each).
    /// </summary>
    class WebServiceSpecDataContainer
    {
        private MemoryStream stream;

        public byte[] Data
        {
            set { stream = new MemoryStream(value); }
        }

        public WebServiceSpecDataSet WebServiceSpecData
        {
            get
            {
                WebServiceSpecDataSet spec = new WebServiceSpecDataSet();
                BinaryReader reader = new BinaryReader(stream);
                stream.Seek(0, SeekOrigin.Begin);
                spec.VersionID = reader.ReadUInt16();
                spec.ServiceMaxCount = reader.ReadUInt16();
                spec.AccountMaxCount = reader.ReadUInt16();
                spec.AvailableSize = reader.ReadUInt32();
                spec.ServiceIconSize = reader.ReadUInt32();
                spec.ServiceIconMaxFileSize = reader.ReadUInt32();
                return spec;
            }
        }
    }
}
