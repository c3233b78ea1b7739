/*
 * Keeps an attachment's name, type and size, and keeps its content encrypted on disk at
 * StorageFilename. StoreEncrypted writes the file, and ReadDecrypted and StoreDecrypted read it
 * back through the same FileCipher construction.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    [Serializable]
    public class MailAttachment
    {
        public MailAttachment()
        { }

        public string Filename { get; set; }
        public string StorageFilename { get; set; }
        public string ContentType { get; set; }
        public long Size { get; set; }

        [XmlIgnore]
        public bool DecryptBeforeSend { get; set; }

        public void StoreEncrypted(Stream attStream)
        {
            // The buffer is sized from Size, so Size must be set before this call and must fit in
            // an int.
            byte[] buffer = new byte[Size];
            int offset = 0;
            int read;
            // Read may return fewer bytes than asked, so the loop fills the buffer; if the stream
            // ends early, the remaining bytes stay zero and are encrypted as well.
            while (offset < Size && (read = attStream.Read(buffer, offset, (int)Size - offset)) > 0)
                offset += read;
            using (FileCipher cipher = new FileCipher(null, null))
            {
                byte[] encBuffer = cipher.Encrypt(buffer);
                File.WriteAllBytes(StorageFilename, encBuffer);
            }
        }

        public byte[] ReadDecrypted()
        {
            byte[] buffer = File.ReadAllBytes(this.StorageFilename);
            using (FileCipher cipher = new FileCipher(null, null))
            {
                byte[] decBuffer = cipher.Decrypt(buffer);
                return decBuffer;
            }
        }

        public void StoreDecrypted(string outputFilename)
        {
            File.WriteAllBytes(outputFilename, ReadDecrypted());
        }
    }
}
