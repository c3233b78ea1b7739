/// <summary>
/// Mutable pair of two strings with a getter and setter each; the empty constructor leaves both
/// null, and the other sets the key and then the value through the setters.
/// </summary>
public sealed class KeyValueEntry
{
    private string key;

    private string value;

    public KeyValueEntry()
    {
    }

    public KeyValueEntry(string inS1, string inS2)
    {
        this.SetKey(inS1);
        this.SetValue(inS2);
    }

    public string GetKey()
    {
        return this.key;
    }

    public string GetValue()
    {
        return this.value;
    }

    public void SetKey(string inS1)
    {
        this.key = inS1;
    }

    public void SetValue(string inS1)
    {
        this.value = inS1;
    }
}
