// NamedValue
internal sealed class NamedValue<T>
{
	/// <summary>
	/// Both fields keep their defaults, default(T) and null, until the matching setter runs.
	/// </summary>
	private T _item;
	private string _tabText;

	public NamedValue()
	{
	}

	public T GetValue()
	{
		return _item;
	}

	public void SetValue(T value)
	{
		_item = value;
	}

	public string GetName()
	{
		return _tabText;
	}

	public void SetName(string name)
	{
		_tabText = name;
	}
}
