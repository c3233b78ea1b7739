using System.IO;
using System.IO.Compression;

namespace BelroRia
{
    public class GZipManager
    {
        public byte[] DecompressBytes(byte[] data)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream result = new MemoryStream())
            {
                zip.CopyTo(result);
                return result.ToArray();
            }
        }
    }
}
