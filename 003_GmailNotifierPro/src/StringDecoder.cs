// The program's string table: Decode(id) answers the string of each id from StringDecoder.txt (embedded beside it).
using System.Collections.Generic;
using System.IO;
using System.Text;

internal static class StringDecoder
{
    private static readonly object sync = new object();
    private static Dictionary<int, string> table;

    public static string Decode(int id)
    {
        lock (sync)
        {
            if (table == null)
            {
                table = Load();
            }
        }
        string value;
        if (!table.TryGetValue(id, out value))
        {
            throw new KeyNotFoundException("StringDecoder: no string for id " + id);
        }
        return value;
    }

    private static Dictionary<int, string> Load()
    {
        Dictionary<int, string> result = new Dictionary<int, string>();
        using (Stream stream = typeof(StringDecoder).Assembly.GetManifestResourceStream("StringDecoder.txt"))
        using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int tab = line.IndexOf('\t');
                if (tab > 0)
                {
                    result[int.Parse(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                }
            }
        }
        return result;
    }

    private static string Unescape(string text)
    {
        if (text.IndexOf('\\') < 0)
        {
            return text;
        }
        StringBuilder sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c == '\\' && i + 1 < text.Length)
            {
                char n = text[++i];
                sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
            }
            else
            {
                sb.Append(c);
            }
        }
        return sb.ToString();
    }
}
