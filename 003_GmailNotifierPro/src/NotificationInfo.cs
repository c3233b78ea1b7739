/*
 * Holds the data of one notification: several text fields, two images, a count and an enabled
 * flag. Each sits behind a plain get and set method pair with no checks, so null or empty values
 * pass through unchanged.
 */
using System.Drawing;

public sealed class NotificationInfo
{
	public int GetNumber()
	{
		return this.number;
	}

	public void SetNumber(int value)
	{
		this.number = value;
	}

	public string GetTitle()
	{
		return this.title;
	}

	public void SetTitle(string value)
	{
		this.title = value;
	}

	public string GetCaption()
	{
		return this.caption;
	}

	public void SetCaption(string value)
	{
		this.caption = value;
	}

	public string GetSummary()
	{
		return this.summary;
	}

	public void SetSummary(string value)
	{
		this.summary = value;
	}

	public string GetDescription()
	{
		return this.description;
	}

	public void SetDescription(string value)
	{
		this.description = value;
	}

	public Image GetSmallImage()
	{
		return this.smallImage;
	}

	/// <summary>
	/// Stores the Image reference itself, so the caller and this object share one image, and
	/// disposing it elsewhere affects both.
	/// </summary>
	public void SetSmallImage(Image value)
	{
		this.smallImage = value;
	}

	public Image GetLargeImage()
	{
		return this.largeImage;
	}

	public void SetLargeImage(Image value)
	{
		this.largeImage = value;
	}

	public bool GetEnabled()
	{
		return this.enabled;
	}

	public void SetEnabled(bool value)
	{
		this.enabled = value;
	}

	private int number;

	private string title;

	private string caption;

	private string summary;

	private string description;

	private Image smallImage;

	private Image largeImage;

	private bool enabled;
}
