using System.IO;
using System.IO.Compression;
using System.Text;

namespace ClassLibraryNNTP.Utils
{
    /// <summary>
    /// Gzip of texts (NZB stored in the database, bodies returned by the search site).
    /// </summary>
    public class CZipUtil
    {
        private static CZipUtil _oInstance = new CZipUtil();

        private CZipUtil() { }

        public static CZipUtil GetZipUtil()
        {
            return _oInstance;
        }

        public byte[] CompressString(Encoding oEncoding, string strText)
        {
            byte[] tabText = oEncoding.GetBytes(strText);
            MemoryStream oOutput = new MemoryStream();
            using (GZipStream oZip = new GZipStream(oOutput, CompressionMode.Compress))
            {
                oZip.Write(tabText, 0, tabText.Length);
            }
            return oOutput.ToArray();
        }

        /// <summary>
        /// Gzip data (magic 1F 8B) is uncompressed; anything else is taken as plain text.
        /// </summary>
        public string UncompressBytes(Encoding oEncoding, byte[] tabBytes)
        {
            if (tabBytes.Length < 2 || tabBytes[0] != 0x1F || tabBytes[1] != 0x8B)
                return oEncoding.GetString(tabBytes);

            MemoryStream oOutput = new MemoryStream();
            using (GZipStream oZip = new GZipStream(new MemoryStream(tabBytes), CompressionMode.Decompress))
            {
                oZip.CopyTo(oOutput);
            }
            return oEncoding.GetString(oOutput.ToArray());
        }
    }
}
