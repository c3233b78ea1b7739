/*
 * Builds a two-row rich-text formatting toolbar. The first row holds text style, font, color,
 * smiley and clear-formatting controls. The second row holds alignment, list, indent, undo/redo,
 * print, rule and insert controls. The buttons are public fields, so callers attach their own
 * click logic and toggle the controls together through SetEnabled. The only behaviour wired inside
 * the toolbar is the smiley drop-down: clicking a smiley passes its image to every handler
 * registered through AddImageSelected. Initial font values come from the saved configuration when
 * it has been loaded.
 */
using System;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Images;
using GmailNotifierPro.Properties;

internal sealed class RichTextToolbar : ItemContainer
{
	public delegate void ImageSelectedHandler(System.Drawing.Image image);

	public ButtonItem AlignLeftButton;

	public ButtonItem AlignCenterButton;

	public ButtonItem AlignRightButton;

	public ButtonItem JustifyButton;

	public ButtonItem BoldButton;

	public ButtonItem ItalicButton;

	public ButtonItem UnderlineButton;

	public ButtonItem BulletListButton;

	public ButtonItem NumberedListButton;

	public ButtonItem IndentButton;

	public ButtonItem OutdentButton;

	public ButtonItem UndoButton;

	public ButtonItem RedoButton;

	public ButtonItem RemoveFormatButton;

	public ComboBoxItem FontNameCombo;

	public ComboBoxItem FontSizeCombo;

	public ItemContainer FormatItemsContainer;

	public ItemContainer InsertItemsContainer;

	public ColorPickerDropDown HighlightColorPicker;

	public ColorPickerDropDown TextColorPicker;

	public ButtonItem HorizontalRuleButton;

	public ButtonItem PrintButton;

	public ButtonItem ClearFormattingButton;

	public ButtonItem InsertLinkButton;

	public ButtonItem InsertPictureButton;

	public ButtonItem InsertPictureLinkButton;

	public ButtonItem SmileyButton;

	/// <summary>
	/// Multicast delegate invoked with a smiley image. It is changed only through AddImageSelected
	/// and RemoveImageSelected, and it is null while no handler is registered.
	/// </summary>
	private ImageSelectedHandler imageSelected;

	private System.ComponentModel.IContainer components;

	/// <summary>
	/// BuildItems must run before the configuration block, because that block writes into
	/// FontNameCombo and FontSizeCombo, which BuildItems creates.
	/// </summary>
	public RichTextToolbar()
	{
		InitializeComponent();
		BuildItems();
		// Without loaded configuration, both combos stay blank and FontSizeCombo gets no size
		// entries.
		if(GNconfig.Data != null)
		{
			FontNameCombo.Text = GNconfig.Data.WebControlSettings.FontName;
			foreach(int value in HtmlEditor.GetFontSizes())
			{
				FontSizeCombo.Items.Add(value);
			}
			FontSizeCombo.Text = GNconfig.Data.WebControlSettings.FontSize.ToString();
		}
	}

	/// <summary>
	/// Lock-free add. The loop reads the current delegate, builds a combined one, and swaps it in
	/// only if the field still holds what was read. If another thread changed the field in between,
	/// it retries with the new value, so no registration is lost.
	/// </summary>
	public void AddImageSelected(ImageSelectedHandler handler)
	{
		ImageSelectedHandler current = imageSelected;
		ImageSelectedHandler expected;
		do
		{
			expected = current;
			ImageSelectedHandler combined = System.Delegate.Combine(expected as System.Delegate, handler as System.Delegate) as ImageSelectedHandler;
			current = System.Threading.Interlocked.CompareExchange(ref imageSelected, combined, expected);
		}
		while((object)current != (object)expected);
	}

	/// <summary>
	/// Same compare-and-swap retry as AddImageSelected. Removing the last registered handler leaves
	/// the field null, and removing a handler that was never added leaves the list unchanged.
	/// </summary>
	public void RemoveImageSelected(ImageSelectedHandler handler)
	{
		ImageSelectedHandler current = imageSelected;
		ImageSelectedHandler expected;
		do
		{
			expected = current;
			ImageSelectedHandler remaining = System.Delegate.Remove(expected as System.Delegate, handler as System.Delegate) as ImageSelectedHandler;
			current = System.Threading.Interlocked.CompareExchange(ref imageSelected, remaining, expected);
		}
		while((object)current != (object)expected);
	}

	/// <summary>
	/// Bold, italic and underline buttons are not set here and keep whatever state they already
	/// have.
	/// </summary>
	public void SetEnabled(bool enabled)
	{
		AlignLeftButton.Enabled = enabled;
		AlignCenterButton.Enabled = enabled;
		AlignRightButton.Enabled = enabled;
		JustifyButton.Enabled = enabled;
		BulletListButton.Enabled = enabled;
		NumberedListButton.Enabled = enabled;
		IndentButton.Enabled = enabled;
		OutdentButton.Enabled = enabled;
		UndoButton.Enabled = enabled;
		RedoButton.Enabled = enabled;
		RemoveFormatButton.Enabled = enabled;
		FontNameCombo.Enabled = enabled;
		FontSizeCombo.Enabled = enabled;
		HighlightColorPicker.Enabled = enabled;
		TextColorPicker.Enabled = enabled;
		HorizontalRuleButton.Enabled = enabled;
		PrintButton.Enabled = enabled;
		ClearFormattingButton.Enabled = enabled;
		InsertLinkButton.Enabled = enabled;
		InsertPictureButton.Enabled = enabled;
		InsertPictureLinkButton.Enabled = enabled;
		SmileyButton.Enabled = enabled;
	}

	/// <summary>
	/// The toolbar stacks its two containers vertically, so FormatItemsContainer forms the top row
	/// and InsertItemsContainer the bottom row.
	/// </summary>
	private void BuildItems()
	{
		LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
		FormatItemsContainer = new ItemContainer();
		InsertItemsContainer = new ItemContainer();
		SubItems.AddRange(new BaseItem[]
		{
			FormatItemsContainer,
			InsertItemsContainer
		});
		this.BoldButton = new ButtonItem();
		this.BoldButton.Image = ImageResources.ResourceBitmap024();
		this.ItalicButton = new ButtonItem();
		this.ItalicButton.Image = ImageResources.ResourceBitmap023();
		this.UnderlineButton = new ButtonItem();
		this.UnderlineButton.Image = ImageResources.ResourceBitmap127();
		this.FontNameCombo = new ComboBoxItem();
		this.FontNameCombo.ComboWidth = 133;
		this.FontNameCombo.FontCombo = true;
		this.FontSizeCombo = new ComboBoxItem();
		this.FontSizeCombo.ComboWidth = 43;
		this.TextColorPicker = new ColorPickerDropDown();
		// The selected color is painted in this rectangle of the button image: 16 wide and 4 high,
		// starting 12 pixels down.
		this.TextColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(0, 12, 16, 4);
		this.TextColorPicker.AutoExpandOnClick = true;
		this.TextColorPicker.Image = ImageResources.ResourceBitmap021();
		this.HighlightColorPicker = new ColorPickerDropDown();
		this.HighlightColorPicker.SelectedColorImageRectangle = new System.Drawing.Rectangle(0, 12, 16, 4);
		this.HighlightColorPicker.AutoExpandOnClick = true;
		this.HighlightColorPicker.Image = ImageResources.ResourceBitmap020();
		this.ClearFormattingButton = new ButtonItem();
		this.ClearFormattingButton.Image = ImageResources.ResourceBitmap140();
		this.ClearFormattingButton.Tooltip = ResourceLocalizer.Translate(LStrings.ClearFormatting, false);
		this.AlignLeftButton = new ButtonItem();
		this.AlignLeftButton.Image = ImageResources.ResourceBitmap013();
		this.AlignCenterButton = new ButtonItem();
		this.AlignCenterButton.Image = ImageResources.ResourceBitmap092();
		this.AlignRightButton = new ButtonItem();
		this.AlignRightButton.Image = ImageResources.ResourceBitmap167();
		this.JustifyButton = new ButtonItem();
		this.JustifyButton.Image = ImageResources.ResourceBitmap153();
		this.BulletListButton = new ButtonItem();
		this.BulletListButton.Image = ImageResources.ResourceBitmap003();
		// BeginGroup draws a separator before this item. Separators split the second row into
		// alignment, list/edit, print and insert groups.
		this.BulletListButton.BeginGroup = true;
		this.NumberedListButton = new ButtonItem();
		this.NumberedListButton.Image = ImageResources.ResourceBitmap002();
		this.IndentButton = new ButtonItem();
		this.IndentButton.Image = ImageResources.ResourceBitmap004();
		this.OutdentButton = new ButtonItem();
		this.OutdentButton.Image = ImageResources.ResourceBitmap096();
		this.UndoButton = new ButtonItem();
		this.UndoButton.Image = ImageResources.ResourceBitmap097();
		this.RedoButton = new ButtonItem();
		this.RedoButton.Image = ImageResources.ResourceBitmap126();
		this.RemoveFormatButton = new ButtonItem();
		this.RemoveFormatButton.Image = ImageResources.ResourceBitmap088();
		this.PrintButton = new ButtonItem();
		this.PrintButton.Image = ImageResources.ResourceBitmap130();
		this.PrintButton.BeginGroup = true;
		this.HorizontalRuleButton = new ButtonItem();
		this.HorizontalRuleButton.Image = ImageResources.ResourceBitmap090();
		this.InsertLinkButton = new ButtonItem();
		this.InsertLinkButton.BeginGroup = true;
		this.InsertLinkButton.Image = ImageResources.ResourceBitmap091();
		this.InsertLinkButton.Tooltip = ResourceLocalizer.Translate(LStrings.InsertLink, false);
		this.InsertPictureButton = new ButtonItem();
		this.InsertPictureButton.Image = ImageResources.ResourceBitmap085();
		this.InsertPictureButton.Tooltip = ResourceLocalizer.Translate(LStrings.InsertPicture, false);
		this.InsertPictureLinkButton = new ButtonItem();
		this.InsertPictureLinkButton.Image = ImageResources.ResourceBitmap086();
		this.InsertPictureLinkButton.Tooltip = ResourceLocalizer.Translate(LStrings.InsertPictureLink, false);
		this.SmileyButton = new ButtonItem();
		this.SmileyButton.Image = Composer.smiley;
		this.SmileyButton.AutoExpandOnClick = true;
		// The order of this list is the order of the smiley grid, read left to right and then top
		// to bottom.
		List<System.Drawing.Image> smileys = new List<System.Drawing.Image>();
		smileys.Add(Composer.smiley);
		smileys.Add(Composer.smiley_angel);
		smileys.Add(Composer.smiley_confuse);
		smileys.Add(Composer.smiley_cool);
		smileys.Add(Composer.smiley_cry);
		smileys.Add(Composer.smiley_eek);
		smileys.Add(Composer.smiley_evil);
		smileys.Add(Composer.smiley_glass);
		smileys.Add(Composer.smiley_grin);
		smileys.Add(Composer.smiley_grumpy);
		smileys.Add(Composer.smiley_kiss);
		smileys.Add(Composer.smiley_lol);
		smileys.Add(Composer.smiley_mad);
		smileys.Add(Composer.smiley_money);
		smileys.Add(Composer.smiley_mr_green);
		smileys.Add(Composer.smiley_nerd);
		smileys.Add(Composer.smiley_neutral);
		smileys.Add(Composer.smiley_razz);
		smileys.Add(Composer.smiley_red);
		smileys.Add(Composer.smiley_roll);
		smileys.Add(Composer.smiley_sad);
		smileys.Add(Composer.smiley_shock);
		smileys.Add(Composer.smiley_sleep);
		smileys.Add(Composer.smiley_surprise);
		smileys.Add(Composer.smiley_twist);
		smileys.Add(Composer.smiley_upset);
		smileys.Add(Composer.smiley_wink);
		smileys.Add(Composer.smiley_yell);
		// The smileys are laid out seven per row. A new row starts at indices 0, 7, 14 and 21, and
		// the previous row is attached when the next one starts. With 28 images that gives four
		// full rows, and the last row is attached after the loop.
		ItemContainer rowContainer = null;
		for(int i = 0; i < smileys.Count; i++)
		{
			if(i % 7 == 0)
			{
				if(rowContainer != null)
				{
					this.SmileyButton.SubItems.Add(rowContainer);
				}
				rowContainer = new ItemContainer();
				rowContainer.Orientation = DevComponents.DotNetBar.eOrientation.Horizontal;
			}
			ButtonItem smileyItem = new ButtonItem();
			smileyItem.Image = smileys[i];
			smileyItem.ButtonStyle = eButtonStyle.Default;
			// A single handler shape serves every smiley because it reads the image from sender.
			// The delegate field is read at click time, so handlers registered after construction
			// are still called.
			smileyItem.Click += delegate(object sender, EventArgs e)
			{
				ButtonItem clickedItem = sender as ButtonItem;
				if(clickedItem != null && this.imageSelected != null)
				{
					this.imageSelected(clickedItem.Image);
				}
			};
			// rowContainer is never null here, because index 0 always creates the first row.
			rowContainer.SubItems.Add(smileyItem);
		}
		// This is false only when the smiley list is empty. Otherwise it attaches the final row,
		// which the loop never adds itself.
		if(rowContainer != null)
		{
			this.SmileyButton.SubItems.Add(rowContainer);
		}
		// Adding items in this order fixes their left-to-right position in the top row.
		this.FormatItemsContainer.SubItems.AddRange(new BaseItem[]
		{
			this.BoldButton,
			this.ItalicButton,
			this.UnderlineButton,
			this.FontNameCombo,
			this.FontSizeCombo,
			this.TextColorPicker,
			this.HighlightColorPicker,
			this.SmileyButton,
			this.ClearFormattingButton
		});
		this.InsertItemsContainer.SubItems.AddRange(new BaseItem[]
		{
			this.AlignLeftButton,
			this.AlignCenterButton,
			this.AlignRightButton,
			this.JustifyButton,
			this.BulletListButton,
			this.NumberedListButton,
			this.IndentButton,
			this.OutdentButton,
			this.UndoButton,
			this.RedoButton,
			this.RemoveFormatButton,
			this.PrintButton,
			this.HorizontalRuleButton,
			this.InsertLinkButton,
			this.InsertPictureButton,
			this.InsertPictureLinkButton
		});
	}

	/// <summary>
	/// Disposes the designer container when disposing is true and it exists, then lets the base
	/// class release the toolbar items.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Runs first in the constructor and only creates the container that Dispose later releases.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
	}
}
