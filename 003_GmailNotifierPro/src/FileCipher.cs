using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GmailNotifierPro
{
    /// <summary>Encrypts stored attachment files: AES with the given key (the program's own when null), a random IV before the data.</summary>
    public sealed class FileCipher : IDisposable
    {
        private readonly Aes aes = Aes.Create();

        public FileCipher(byte[] key, byte[] iv)
        {
            aes.Key = key ?? new SHA256Managed().ComputeHash(Encoding.UTF8.GetBytes("GmailNotifierPro/FileCipher"));
            if (iv != null)
                aes.IV = iv;
            else
                aes.GenerateIV();
        }

        public byte[] Encrypt(byte[] data)
        {
            using (ICryptoTransform enc = aes.CreateEncryptor())
                return aes.IV.Concat(enc.TransformFinalBlock(data, 0, data.Length)).ToArray();
        }

        public byte[] Decrypt(byte[] data)
        {
            aes.IV = data.Take(16).ToArray();
            using (ICryptoTransform dec = aes.CreateDecryptor())
                return dec.TransformFinalBlock(data, 16, data.Length - 16);
        }

        public void Dispose()
        {
            aes.Dispose();
        }
    }
}
