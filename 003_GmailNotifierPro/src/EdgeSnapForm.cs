/*
 * Provides a base window that tracks its normal-state size, its location and its last
 * non-minimized state, snaps to the corners of a padded screen working area and opens a help topic
 * on F1. It also provides a registration panel that collects a name, an e-mail and a code.
 * Snapping runs through GetWorkArea, which computes the padded area once and caches it.
 * DetectSnapCorner maps a position to a corner or Custom, and ApplySnapLocation maps that back to
 * a position. The registration panel prefills from the shared configuration, validates through
 * RegistrationManager and locks its fields once registered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GmailNotifierPro.Properties;

public class EdgeSnapForm : DevComponents.DotNetBar.Office2007Form
{
	public Size NormalSize;

	public Point NormalLocation;

	public FormWindowState LastWindowState;

	/// <summary>
	/// Null until GetWorkArea first runs; after that it holds the padded area for the life of the
	/// form.
	/// </summary>
	private Rectangle? workArea = null;

	private Padding edgePadding;

	private IContainer components;

	private string helpTopic;

	public EdgeSnapForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The padding shrinks the snapping area inward from each screen edge.
	/// </summary>
	public EdgeSnapForm(Padding padding)
	{
		InitializeComponent();
		edgePadding = padding;
	}

	/// <summary>
	/// Takes the working area of the screen holding the form, moves its origin by the left and top
	/// padding and reduces its size by the total horizontal and vertical padding. For example, a
	/// 0,0 1920x1040 area with 10 on every side gives 10,10 1900x1020. Later calls reuse the cached
	/// value.
	/// </summary>
	protected Rectangle GetWorkArea()
	{
		if (!workArea.HasValue)
		{
			var rectangle = Screen.GetWorkingArea(this);
			rectangle.Offset(edgePadding.Left, edgePadding.Top);
			rectangle.Size = new Size(rectangle.Width - edgePadding.Horizontal, rectangle.Height - edgePadding.Vertical);
			workArea = rectangle;
		}
		return workArea.Value;
	}

	/// <summary>
	/// When X and Y are both negative and the state is Normal, the form is centred and the given
	/// location and state are not applied. Otherwise the form is placed manually at the given
	/// location and state.
	/// </summary>
	public void RestoreBounds(Size size, Point location, FormWindowState windowState)
	{
		base.Size = size;
		if (location.X < 0 && location.Y < 0 && windowState == FormWindowState.Normal)
		{
			StartPosition = FormStartPosition.CenterScreen;
			return;
		}
		StartPosition = FormStartPosition.Manual;
		base.WindowState = windowState;
		base.Location = location;
	}

	protected override void OnLocationChanged(System.EventArgs e)
	{
		// Recording only in the Normal state keeps maximized or minimized positions out of
		// NormalLocation.
		if (base.WindowState == FormWindowState.Normal)
		{
			NormalLocation = base.Location;
		}
		base.OnLocationChanged(e);
	}

	protected override void OnResize(System.EventArgs e)
	{
		if (base.WindowState == FormWindowState.Normal)
		{
			NormalSize = base.Size;
		}
		// Minimized is skipped, so LastWindowState holds only Normal or Maximized.
		if (base.WindowState != FormWindowState.Minimized)
		{
			LastWindowState = base.WindowState;
		}
		base.OnResize(e);
	}

	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		if (keyData == Keys.F1)
		{
			BrowserLauncher.OpenHelp(GetHelpTopic());
			// Returning true marks F1 as handled, so the base class does not process it further.
			return true;
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}

	public string GetHelpTopic()
	{
		return helpTopic;
	}

	public void SetHelpTopic(string topic)
	{
		helpTopic = topic;
	}

	/// <summary>
	/// Tests the corners in the order top-left, top-right, bottom-left, bottom-right, and the first
	/// match wins. A match means both relevant edges lie within 20 pixels of the work area. For
	/// example, a work area starting at 0,0 and a location of 5,12 gives TopLeft. When no corner
	/// matches, the result is Custom.
	/// </summary>
	protected GmailNotifierPro.LocationType DetectSnapCorner(Point location)
	{
		var corner = GmailNotifierPro.LocationType.Custom;
		if (System.Math.Abs(location.X - GetWorkArea().Left) < 20 && System.Math.Abs(location.Y - GetWorkArea().Top) < 20)
		{
			corner = GmailNotifierPro.LocationType.TopLeft;
		}
		else if (System.Math.Abs(location.X + Width - GetWorkArea().Right) < 20 && System.Math.Abs(location.Y - GetWorkArea().Top) < 20)
		{
			corner = GmailNotifierPro.LocationType.TopRight;
		}
		else if (System.Math.Abs(location.X - GetWorkArea().Left) < 20 && System.Math.Abs(location.Y + Height - GetWorkArea().Bottom) < 20)
		{
			corner = GmailNotifierPro.LocationType.BottomLeft;
		}
		else if (System.Math.Abs(location.X + Width - GetWorkArea().Right) < 20 && System.Math.Abs(location.Y + Height - GetWorkArea().Bottom) < 20)
		{
			corner = GmailNotifierPro.LocationType.BottomRight;
		}
		return corner;
	}

	protected void ApplySnapLocation(GmailNotifierPro.LocationType locationType, Point customLocation)
	{
		if (locationType == GmailNotifierPro.LocationType.TopLeft)
		{
			base.Location = GetWorkArea().Location;
			return;
		}
		if (locationType == GmailNotifierPro.LocationType.TopRight)
		{
			base.Location = new Point(GetWorkArea().Right - Width, GetWorkArea().Top);
			return;
		}
		if (locationType == GmailNotifierPro.LocationType.BottomLeft)
		{
			base.Location = new Point(GetWorkArea().Left, GetWorkArea().Bottom - Height);
			return;
		}
		if (locationType == GmailNotifierPro.LocationType.BottomRight)
		{
			base.Location = new Point(GetWorkArea().Right - Width, GetWorkArea().Bottom - Height);
			return;
		}
		// For Custom, the given point is corrected in three steps: a negative X moves to the
		// work-area left, a negative Y moves to the top, and a bottom edge past the work area is
		// pulled up. For example, with Height 200, bottom 1040 and Y 900, the form moves to Y 840.
		base.Location = customLocation;
		Point location = base.Location;
		if (location.X < 0)
		{
			base.Location = new Point(GetWorkArea().Left, base.Location.Y);
		}
		location = base.Location;
		if (location.Y < 0)
		{
			base.Location = new Point(base.Location.X, GetWorkArea().Top);
		}
		location = base.Location;
		if (location.Y + Height > GetWorkArea().Bottom)
		{
			base.Location = new Point(base.Location.X, GetWorkArea().Bottom - Height);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		SuspendLayout();
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(284, 262);
		DoubleBuffered = true;
		Name = StringDecoder.Decode(-870417178);
		ResumeLayout(false);
	}
}

internal sealed class RegistrationForm : BaseUserControl
{
	private RegistrationManager registrationManager = new RegistrationManager();

	/// <summary>
	/// Counts only failed validations made through the register button.
	/// </summary>
	private int failedAttempts;

	internal DevComponents.DotNetBar.LabelX statusLabel;

	internal DevComponents.DotNetBar.ButtonX registerButton;

	internal DevComponents.DotNetBar.LabelX nameCaptionLabel;

	private DevComponents.DotNetBar.Controls.TextBoxX nameTextBox;

	private DevComponents.DotNetBar.Controls.TextBoxX codeTextBox;

	private DevComponents.DotNetBar.Controls.TextBoxX emailTextBox;

	internal DevComponents.DotNetBar.LabelX emailCaptionLabel;

	internal DevComponents.DotNetBar.LabelX codeCaptionLabel;

	internal DevComponents.DotNetBar.LabelX thirdNoteLabel;

	internal DevComponents.DotNetBar.LabelX firstNoteLabel;

	internal DevComponents.DotNetBar.LabelX secondNoteLabel;

	internal DevComponents.DotNetBar.LabelX whyRegisterLabel;

	private IContainer components;

	public RegistrationForm()
	{
		InitializeComponent();
		ApplyTranslations();
		// Prefills the fields from the saved user before UpdateRegistrationState decides whether
		// to lock them.
		if (global::GmailNotifierPro.GNconfig.Data.RegisteredUser != null)
		{
			nameTextBox.Text = global::GmailNotifierPro.GNconfig.Data.RegisteredUser.Name;
			emailTextBox.Text = global::GmailNotifierPro.GNconfig.Data.RegisteredUser.EMail;
			codeTextBox.Text = global::GmailNotifierPro.GNconfig.Data.RegisteredUser.RegistrationCode;
		}
		UpdateRegistrationState();
	}

	private void ApplyTranslations()
	{
		ResourceLocalizer.ApplyControlTranslations(this);
		Text = ResourceLocalizer.Translate(global::GmailNotifierPro.Properties.LStrings.Registration, false);
		whyRegisterLabel.Text = ResourceLocalizer.Translate(global::GmailNotifierPro.Properties.LStrings.WhyRegister, true);
	}

	/// <summary>
	/// Once registered, all inputs and the button are disabled and the code is masked.
	/// </summary>
	private void UpdateRegistrationState()
	{
		if (registrationManager.IsRegistered())
		{
			statusLabel.Text = ResourceLocalizer.Translate(global::GmailNotifierPro.Properties.LStrings.Registered, false);
			nameTextBox.Enabled = false;
			emailTextBox.Enabled = false;
			codeTextBox.Enabled = false;
			codeTextBox.PasswordChar = '*';
			registerButton.Enabled = false;
			return;
		}
		statusLabel.Text = ResourceLocalizer.Translate(global::GmailNotifierPro.Properties.LStrings.NotRegistered, false);
	}

	private global::GmailNotifierPro.RegisteredUser BuildRegisteredUser()
	{
		var registeredUser = new global::GmailNotifierPro.RegisteredUser();
		registeredUser.Name = nameTextBox.Text.Trim();
		registeredUser.EMail = emailTextBox.Text.Trim();
		// Normalizes the code: trimmed, upper-cased, with every letter O turned into zero, so "
		// ab-o1 " becomes "AB-01".
		registeredUser.RegistrationCode = codeTextBox.Text.Trim().ToUpper().Replace('O', '0');
		return registeredUser;
	}

	private void OnRegisterClick(object sender, EventArgs e)
	{
		// The check uses the untrimmed text, so whitespace-only input passes here and becomes
		// empty after BuildRegisteredUser trims it.
		if (nameTextBox.Text.Length == 0 || emailTextBox.Text.Length == 0 || codeTextBox.Text.Length == 0)
		{
			MessageDialogs.ShowError(ResourceLocalizer.Translate(global::GmailNotifierPro.Properties.LStrings.ErrorNotAllFields, false), null);
			return;
		}
		var result = registrationManager.ValidateRegistration(BuildRegisteredUser(), true, string.Empty);
		if (result == RegistrationResult.OK)
		{
			MessageDialogs.ShowInformation(ResourceLocalizer.Translate(global::GmailNotifierPro.Properties.LStrings.RegistrationOK, false), GetAttachedContext());
			// The registered user is saved only after the success message has been shown.
			registrationManager.SetRegisteredUser(BuildRegisteredUser());
		}
		else
		{
			failedAttempts++;
			MessageDialogs.ShowError(ResourceLocalizer.Translate(global::GmailNotifierPro.Properties.LStrings.RegistrationNOK, false) + StringDecoder.Decode(-870422663) + (int)result, GetAttachedContext());
			// Opens the home page on the 2nd, 5th, 8th failure, and so on.
			if (failedAttempts % 3 == 2)
			{
				BrowserLauncher.OpenHomePage();
			}
		}
		UpdateRegistrationState();
	}

	/// <summary>
	/// Allows leaving the panel when every field is empty or the user is already registered.
	/// Otherwise partial input must validate; on failure an error is shown and false keeps the
	/// panel open.
	/// </summary>
	public override bool IsPresentable()
	{
		if (nameTextBox.Text.Length == 0 && emailTextBox.Text.Length == 0 && codeTextBox.Text.Length == 0 || registrationManager.IsRegistered())
		{
			return true;
		}
		var result = registrationManager.ValidateRegistration(BuildRegisteredUser(), true, string.Empty);
		if (result != RegistrationResult.OK)
		{
			MessageDialogs.ShowError(ResourceLocalizer.Translate(global::GmailNotifierPro.Properties.LStrings.RegistrationNOK, false) + StringDecoder.Decode(-870422663) + (int)result, GetAttachedContext());
			return false;
		}
		return true;
	}

	/// <summary>
	/// Saves whatever was entered without validating it, but only when at least one field has text
	/// and no user is registered yet.
	/// </summary>
	public override void PrepareDisplay()
	{
		if (nameTextBox.Text.Length != 0 || emailTextBox.Text.Length != 0 || codeTextBox.Text.Length != 0)
		{
			if (!registrationManager.IsRegistered())
			{
				registrationManager.SetRegisteredUser(BuildRegisteredUser());
			}
		}
	}

	private void OnWhyRegisterLinkClick(object sender, DevComponents.DotNetBar.MarkupLinkClickEventArgs e)
	{
		BrowserLauncher.OpenHomePage();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		var resources = new ComponentResourceManager(typeof(RegistrationForm));
		whyRegisterLabel = new DevComponents.DotNetBar.LabelX();
		secondNoteLabel = new DevComponents.DotNetBar.LabelX();
		firstNoteLabel = new DevComponents.DotNetBar.LabelX();
		thirdNoteLabel = new DevComponents.DotNetBar.LabelX();
		statusLabel = new DevComponents.DotNetBar.LabelX();
		registerButton = new DevComponents.DotNetBar.ButtonX();
		nameCaptionLabel = new DevComponents.DotNetBar.LabelX();
		nameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
		emailCaptionLabel = new DevComponents.DotNetBar.LabelX();
		codeCaptionLabel = new DevComponents.DotNetBar.LabelX();
		codeTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
		emailTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
		SuspendLayout();
		whyRegisterLabel.BackgroundStyle.Class = global::GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
		whyRegisterLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(whyRegisterLabel, StringDecoder.Decode(-870422679));
		whyRegisterLabel.Name = StringDecoder.Decode(-870422679);
		whyRegisterLabel.TextLineAlignment = System.Drawing.StringAlignment.Near;
		whyRegisterLabel.WordWrap = true;
		whyRegisterLabel.MarkupLinkClick += OnWhyRegisterLinkClick;
		secondNoteLabel.BackgroundStyle.Class = global::GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
		secondNoteLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(secondNoteLabel, StringDecoder.Decode(-870422654));
		secondNoteLabel.Name = StringDecoder.Decode(-870422654);
		secondNoteLabel.TextLineAlignment = StringAlignment.Near;
		secondNoteLabel.WordWrap = true;
		resources.ApplyResources(firstNoteLabel, StringDecoder.Decode(-870422601));
		firstNoteLabel.BackColor = Color.FromArgb(0xf0, 0xf2, 0xf8);
		firstNoteLabel.BackgroundStyle.Class = global::GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
		firstNoteLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		firstNoteLabel.ForeColor = Color.DarkSlateGray;
		firstNoteLabel.Name = StringDecoder.Decode(-870422601);
		firstNoteLabel.PaddingLeft = 6;
		resources.ApplyResources(thirdNoteLabel, StringDecoder.Decode(-870422616));
		thirdNoteLabel.BackColor = Color.FromArgb(0xf0, 0xf2, 0xf8);
		thirdNoteLabel.BackgroundStyle.Class = global::GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
		thirdNoteLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		thirdNoteLabel.ForeColor = Color.DarkSlateGray;
		thirdNoteLabel.Name = StringDecoder.Decode(-870422616);
		thirdNoteLabel.PaddingLeft = 6;
		statusLabel.BackgroundStyle.Class = global::GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
		statusLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(statusLabel, StringDecoder.Decode(-870422590));
		statusLabel.ForeColor = Color.Black;
		statusLabel.Name = StringDecoder.Decode(-870422590);
		statusLabel.TextAlignment = StringAlignment.Far;
		registerButton.AccessibleRole = AccessibleRole.PushButton;
		registerButton.AntiAlias = true;
		registerButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		resources.ApplyResources(registerButton, StringDecoder.Decode(-870422542));
		registerButton.Name = StringDecoder.Decode(-870422542);
		registerButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		registerButton.Click += OnRegisterClick;
		nameCaptionLabel.BackgroundStyle.Class = global::GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
		nameCaptionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(nameCaptionLabel, StringDecoder.Decode(-870422558));
		nameCaptionLabel.Name = StringDecoder.Decode(-870422558);
		nameTextBox.Border.Class = StringDecoder.Decode(-870412499);
		nameTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(nameTextBox, StringDecoder.Decode(-870422548));
		nameTextBox.Name = StringDecoder.Decode(-870422548);
		emailCaptionLabel.BackgroundStyle.Class = global::GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
		emailCaptionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(emailCaptionLabel, StringDecoder.Decode(-870423522));
		emailCaptionLabel.Name = StringDecoder.Decode(-870423522);
		codeCaptionLabel.BackgroundStyle.Class = global::GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
		codeCaptionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(codeCaptionLabel, StringDecoder.Decode(-870410766));
		codeCaptionLabel.Name = StringDecoder.Decode(-870410766);
		codeTextBox.Border.Class = StringDecoder.Decode(-870412499);
		codeTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(codeTextBox, StringDecoder.Decode(-870423537));
		codeTextBox.Name = StringDecoder.Decode(-870423537);
		emailTextBox.Border.Class = StringDecoder.Decode(-870412499);
		emailTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(emailTextBox, StringDecoder.Decode(-870423495));
		emailTextBox.Name = StringDecoder.Decode(-870423495);
		resources.ApplyResources(this, StringDecoder.Decode(-870413125));
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(whyRegisterLabel);
		Controls.Add(secondNoteLabel);
		Controls.Add(firstNoteLabel);
		Controls.Add(thirdNoteLabel);
		Controls.Add(statusLabel);
		Controls.Add(registerButton);
		Controls.Add(nameCaptionLabel);
		Controls.Add(nameTextBox);
		Controls.Add(emailCaptionLabel);
		Controls.Add(codeCaptionLabel);
		Controls.Add(codeTextBox);
		Controls.Add(emailTextBox);
		Name = StringDecoder.Decode(-870386211);
		ResumeLayout(false);
	}
}
