// Encrypts the passwords and tokens kept in the config: AES with the program's fixed key, a random IV per value, Base64.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GmailNotifierPro
{
    public static class PasswordProtector
    {
        private static readonly byte[] key = new SHA256Managed().ComputeHash(Encoding.UTF8.GetBytes("GmailNotifierPro/PasswordProtector"));

        public static string Encrypt(string plain)
        {
            if (string.IsNullOrEmpty(plain))
                return string.Empty;
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.GenerateIV();
                byte[] data = Encoding.UTF8.GetBytes(plain);
                using (ICryptoTransform enc = aes.CreateEncryptor())
                {
                    byte[] cipher = enc.TransformFinalBlock(data, 0, data.Length);
                    return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
                }
            }
        }

        // Returns an empty string for an empty or unreadable value.
        public static string Decrypt(string encrypted)
        {
            if (string.IsNullOrEmpty(encrypted))
                return string.Empty;
            try
            {
                byte[] all = Convert.FromBase64String(encrypted);
                using (Aes aes = Aes.Create())
                {
                    aes.Key = key;
                    aes.IV = all.Take(16).ToArray();
                    using (ICryptoTransform dec = aes.CreateDecryptor())
                        return Encoding.UTF8.GetString(dec.TransformFinalBlock(all, 16, all.Length - 16));
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException || ex is ArgumentException)
            {
                return string.Empty;
            }
        }

        // A settings password must be empty (when allowed) or at least 6 characters with a letter and a digit.
        public static bool CheckPasswordComplexity(string password, bool allowEmpty)
        {
            if (string.IsNullOrEmpty(password))
                return allowEmpty;
            return password.Length >= 6 && password.Any(char.IsLetter) && password.Any(char.IsDigit);
        }
    }
}
