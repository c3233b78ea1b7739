using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Xunit;

public class StringDecoderTests
{
    // Ids whose string is meant to be empty: DotNetBar's blank style class and SuperTooltip texts.
    private static readonly HashSet<int> EmptyIds = new HashSet<int> { -870412557, -870409709 };

    [Fact]
    public void TableAnswersEveryIdTheTreeUses()
    {
        MethodInfo decode = Assembly.Load("GmailNotifierPro").GetType("StringDecoder", true)
            .GetMethod("Decode", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        SortedSet<int> ids = new SortedSet<int>();
        foreach (string file in Directory.GetFiles(Path.Combine(RepoRoot(), "003_GmailNotifierPro", "src"), "*.cs", SearchOption.AllDirectories))
        {
            foreach (Match m in Regex.Matches(File.ReadAllText(file), @"Decode\((-?\d+)\)"))
            {
                ids.Add(int.Parse(m.Groups[1].Value));
            }
        }
        List<string> bad = new List<string>();
        foreach (int id in ids)
        {
            string value = null;
            try
            {
                value = (string)decode.Invoke(null, new object[] { id });
            }
            catch (TargetInvocationException)
            {
            }
            if (value == null || (value.Length == 0 && !EmptyIds.Contains(id)))
            {
                bad.Add(id + (value == null ? " missing" : " empty"));
            }
        }
        Assert.True(ids.Count > 1400, "only " + ids.Count + " ids found");
        Assert.Empty(bad);
    }

    private static string RepoRoot([CallerFilePath] string path = "")
    {
        return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));
    }
}
