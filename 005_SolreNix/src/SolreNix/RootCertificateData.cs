/*
 * Carries one root certificate between the dialog and RootCertificateContainer: a signature
 * algorithm code and the certificate bytes in a MemoryStream.
 */
using System.IO;

namespace SolreNix
{
    public class RootCertificateData
    {
        private AlgorithmType m_signatureAlgorithm;
        private MemoryStream m_rawData;

        /// <summary>
        /// These numbers are what RootCertificateContainer writes as each record's algorithm field,
        /// and they differ from the dialog's SignatureAlgorithmType values.
        /// </summary>
        public enum AlgorithmType : uint
        {
            RSA = 0,
            DSA = 1,
            EC = 2,
        }

        /// <summary>
        /// 署名アルゴリズム
        /// </summary>
        public AlgorithmType SignatureAlgorithm
        {
            get
            {
                _CheckDisposeException();
                return m_signatureAlgorithm;
            }
            set
            {
                _CheckDisposeException();
                m_signatureAlgorithm = value;
            }
        }

        /// <summary>
        /// ルート証明書実データ
        /// </summary>
        public MemoryStream RawData
        {
            get
            {
                _CheckDisposeException();
                return m_rawData;
            }
            set
            {
                _CheckDisposeException();
                m_rawData = value;
            }
        }

        /// <summary>
        /// The body is empty, so every accessor acts as plain field access.
        /// </summary>
        void _CheckDisposeException()
        {
        }
    }
}
