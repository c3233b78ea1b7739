// SHA-1 checksums as lower-case hex, of a file (update downloads) or of a text (item ids).
using System.IO;
using System.Security.Cryptography;
using System.Text;

internal static class ChecksumProvider
{
    public static string GetSHA1FromFile(string fileName)
    {
        using (FileStream stream = File.OpenRead(fileName))
        using (SHA1 sha = SHA1.Create())
        {
            return ToHex(sha.ComputeHash(stream));
        }
    }

    public static string GetSHA1(string text)
    {
        using (SHA1 sha = SHA1.Create())
        {
            return ToHex(sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)));
        }
    }

    private static string ToHex(byte[] hash)
    {
        StringBuilder builder = new StringBuilder(hash.Length * 2);
        foreach (byte b in hash)
        {
            builder.Append(b.ToString("x2"));
        }
        return builder.ToString();
    }
}
