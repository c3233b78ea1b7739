/*
 * Rewrites s2 in place, keyed by s1's first three bytes and s2's length, and returns the same
 * array.
 */
using BelroRia;
using System.Timers;
using HtmlAgilityPack;
using System.Web;
using Facebook;
using GmailNotifierPro.Properties;

static class XorCipher
{
    public static byte[] Transform(byte[] s1, byte[] s2)
    {
        byte a = s1[1];
        int s2lgt = s2.Length;

        byte tmp = (byte)((s2lgt + 11) ^ (a + 7));
        // The seed reads s1[0] and s1[2], so s1 needs at least three bytes.
        uint x = (uint)((s1[0] | (s1[2] << 8)) + (tmp << 3));
        ushort t = 0;

        for (int i = 0; i < s2lgt; i++)
        {
            if ((i & 1) == 0)
            {
                x = x * 214013 + 2531011;
                t = (ushort)(x >> 16);
            }

            byte shift = (byte)t;
            t >>= 8;

            byte old = s2[i];
            s2[i] = (byte)(old ^ a ^ (tmp + 3) ^ shift);

            // Each output byte depends on the previous original byte.
            tmp = old;
        }

        return s2;
    }
}
