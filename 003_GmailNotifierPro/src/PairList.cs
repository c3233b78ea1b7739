// Folder/label names an account offers: pairs of (name on the server, name shown).
using System.Collections.Generic;

internal sealed class PairList
{
    private readonly List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();

    public void AddPair(string name, string displayName)
    {
        pairs.Add(new KeyValuePair<string, string>(name, displayName));
    }

    public List<string> GetFolderNames()
    {
        return pairs.ConvertAll(pair => pair.Key);
    }

    public List<string> GetDisplayNames()
    {
        return pairs.ConvertAll(pair => pair.Value);
    }
}
