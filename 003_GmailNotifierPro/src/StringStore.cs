/*
 * Holds an ordered list of strings and a string-to-string map, both created empty by the
 * constructor. The getters hand out the live collections rather than copies, so callers can add or
 * remove entries directly alongside AddString.
 */
using System.Collections.Generic;


internal sealed class StringStore
{
    private List<string> strings;
    private Dictionary<string, string> mappings;

    public StringStore()
    {
        SetStringList(new List<string>());
        SetStringMap(new Dictionary<string, string>());
    }

    public List<string> GetStringList()
    {
        return this.strings;
    }
    private void SetStringList(List<string> names)
    {
        this.strings = names;
    }
    public Dictionary<string, string> GetStringMap()
    {
        return this.mappings;
    }
    private void SetStringMap(Dictionary<string, string> map)
    {
        this.mappings = map;
    }
    public string Lookup(string key)
    {
        string result = null;
        // The null check matters because the dictionary indexer throws on a null key; a null
        // result can mean a null key, a missing key or a stored null value.
        if (key != null && this.GetStringMap().ContainsKey(key))
        {
            result = this.GetStringMap()[key];
        }
        return result;
    }

    public bool HasMappings()
    {
        return this.GetStringMap().Count > 0;
    }
    public void AddString(string text)
    {
        this.GetStringList().Add(text);
    }

    public bool HasStrings()
    {
        return this.GetStringList().Count > 0;
    }
}
