/*
 * A DotNetBar label that behaves as a link. It measures its text when the text is set, and on each
 * mouse move tests whether the pointer lies over the centred text. While hovering it shows a hand
 * cursor and wraps the text between two decoded strings. Leaving the control clears the hover
 * state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

public sealed class HyperlinkLabel : LabelX
{
	private string linkText;
	private Size linkTextSize;
	private bool isHovering;
	private IContainer components;

	public HyperlinkLabel()
	{
		this.InitializeComponent();
		this.UpdateAppearance();
	}

	public HyperlinkLabel(IContainer container)
	{
		container.Add(this);
		this.InitializeComponent();
		this.UpdateAppearance();
	}

	public string GetLinkText()
	{
		return this.linkText;
	}

	public void SetLinkText(string text)
	{
		this.linkText = text;
		// HTML is stripped before measuring so that the hit box matches the visible text. The size
		// is measured with the Font in use at this moment.
		this.linkTextSize = TextRenderer.MeasureText(TextHelper.StripHtml(this.linkText), this.Font);
		this.UpdateAppearance();
	}

	private bool IsOverText(int x, int y)
	{
		// The hit box assumes the text is centred and uses integer division. With Width 200 and a
		// text width of 80, left is 60 and right is 140.
		int left = this.Width / 2 - this.linkTextSize.Width / 2;
		int right = this.Width / 2 + this.linkTextSize.Width / 2;
		int top = this.Height / 2 - this.linkTextSize.Height / 2;
		int bottom = this.Height / 2 + this.linkTextSize.Height / 2;
		return x >= left && x <= right && y >= top && y <= bottom;
	}

	private void UpdateAppearance()
	{
		string text;
		if (this.isHovering)
		{
			this.Cursor = Cursors.Hand;
			text = StringDecoder.Decode(-870412690) + this.linkText + StringDecoder.Decode(-870412652);
		}
		else
		{
			this.Cursor = Cursors.Default;
			text = this.linkText;
		}
		// Text is assigned only when it changes, so mouse moves inside one state do not reset it.
		// Null is skipped before any link text has been set.
		if (text != null && !text.Equals(this.Text))
		{
			this.Text = text;
		}
	}

	protected override void OnMouseLeave(EventArgs e)
	{
		base.OnMouseLeave(e);
		this.isHovering = false;
		this.UpdateAppearance();
	}

	protected override void OnMouseMove(MouseEventArgs e)
	{
		base.OnMouseMove(e);
		this.isHovering = this.IsOverText(e.X, e.Y);
		this.UpdateAppearance();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new Container();
	}
}
