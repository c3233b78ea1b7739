/*
 * Builds a modal options dialog that hosts one or more BaseUserControl pages, with a vertical item
 * list for switching between them, OK/Cancel/help buttons and a title strip. Subclasses add pages
 * in OnInitializePages or callers use AddPage, then CenterOnScreen builds the item list, sizes the
 * form to the largest page and selects the starting page. On an OK close each page is validated,
 * then told to store its values; on every close that goes ahead, each page is finalized. The
 * static ShowPageDialog wraps this sequence for a single page.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;
using GmailNotifierPro.Properties;

/// <summary>
/// Base class for options form.
/// </summary>
class NotifierPageDialog : EdgeSnapForm {
	/// <summary>
	/// Height cap in pixels, taken from the constructor's maxheight argument; zero or less leaves
	/// page height uncapped.
	/// </summary>
	private int m_initialwidth;
	/// <summary>
	/// Pointer to the main window.
	/// </summary>
	public Form OwnerForm;
	/// <summary>
	/// Form panels.
	/// </summary>
	protected List<BaseUserControl> Pages = new List<BaseUserControl>();
	/// <summary>
	/// Static, so it is shared by every instance: ShowPageDialog sets it and AddPanels reads it,
	/// and dialogs built directly with the constructor see whatever value was last set.
	/// </summary>
	private static Boolean dialogform;
	/// <summary>
	/// Page type to select first; the match is on the exact runtime type, so a subclass of this
	/// type does not match.
	/// </summary>
	private System.Type startingpanel;
	/// <summary>
	/// Help topic of the page that is shown.
	/// </summary>
	public string HelpTopic;
	private NotifierForm notifierForm;
	private System.ComponentModel.IContainer components = null;
	private DevComponents.DotNetBar.Ribbon.RibbonClientPanel ribbonClientPanel;
	private DevComponents.DotNetBar.ItemPanel itemPanel;
	private DevComponents.DotNetBar.PanelEx panelTabView;
	private DevComponents.DotNetBar.PanelEx ribbonXpanel;
	private DevComponents.DotNetBar.PanelEx panelButtons;
	private DevComponents.DotNetBar.ButtonX b_apply;
	private DevComponents.DotNetBar.ButtonX b_cancel;
	private DevComponents.DotNetBar.LabelX panelTitleLabel;
	private System.Windows.Forms.Panel tableLayoutPanel;
	private DevComponents.DotNetBar.PanelEx panelContent;
	internal DevComponents.DotNetBar.ButtonX helpButton;

	public NotifierPageDialog() {
	}
	public NotifierPageDialog(Form parent, System.Type sp = null, int maxheight = 0) {
		// Controls must exist before TranslateForm and ApplyStyles touch them.
		this.InitializeComponent();
		this.notifierForm = MainApplicationContext.GetInstance().GetTrayIcon();
		// The handler is added here and removed in OnClosing, so the form restyles itself while it
		// is open.
		this.notifierForm.AddStyleChangedHandler(new EventHandler(this.Notify));
		this.TranslateForm();
		this.OwnerForm = parent;
		this.startingpanel = sp;
		this.m_initialwidth = maxheight;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		// Pages is replaced before OnInitializePages runs, so overrides add to an empty list.
		this.Pages = new List<BaseUserControl>();
		this.OnInitializePages();
		this.ApplyStyles();
	}
	protected override void OnClosing(CancelEventArgs e) {
		this.notifierForm.RemoveStyleChangedHandler(new EventHandler(this.Notify));
		base.OnClosing(e);
	}
	private void Notify(object sender, EventArgs e) {
		this.ApplyStyles();
	}
	private void ApplyStyles() {
		LayoutHelper.ApplyItemPanelStyle(this.itemPanel);
		LayoutHelper.ApplyPanelStyle(this.panelTabView);
		LayoutHelper.ApplyPanelStyle(this.ribbonXpanel);
	}
	private void TranslateForm() {
		ResourceLocalizer.ApplyControlTranslations(this);
		// Removes every occurrence of a fixed decoded substring from the translated captions.
		this.b_apply.Text	= ResourceLocalizer.Translate(LStrings.OkBtn, false).Replace(StringDecoder.Decode(-870389226), string.Empty);
		this.b_cancel.Text	= ResourceLocalizer.Translate(LStrings.CancelBtn, false).Replace(StringDecoder.Decode(-870389226), string.Empty);
	}
	protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
		if (keyData == Keys.F1) {
			BrowserLauncher.OpenHelp(GetHelp());
			return true;
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}
	private string GetHelp() {
		// An empty or null HelpTopic falls back to GetHelpTopic.
		if (string.IsNullOrEmpty(HelpTopic))
			return GetHelpTopic();
		return HelpTopic;
	}
	/// <summary>
	/// Shows the form modal.
	/// </summary>
	/// <param name="parent">Main form.</param>
	/// <param name="fp">First panel to show.</param>
	/// <param name="hsb">Show the form resizable and with the application icon?</param>
	/// <param name="inokbutton">Show the OK button?</param>
	/// <param name="incancelbutton">Show cancel button?</param>
	/// <returns>Dialog result.</returns>
	public static DialogResult ShowPageDialog(Form parent, BaseUserControl fp
			, Boolean hsb, Boolean inokbutton, Boolean incancelbutton) {
		// Must be set before the constructor runs, because AddPanels reads it when deciding on a
		// minimum size.
		dialogform = hsb;
		NotifierPageDialog obj = new NotifierPageDialog(parent, null, 0);
		if (hsb) {
			obj.Icon = BrandingManager.GetAppIcon();
			obj.FormBorderStyle = FormBorderStyle.Sizable;
		}
		fp.SetAttachedContext(obj);
		obj.AddPage(fp);
		obj.CenterOnScreen();
		// Set after CenterOnScreen because SelectPage has already written HelpTopic; this
		// assignment replaces it.
		obj.HelpTopic = fp.GetTag();
		// Clearing AcceptButton or CancelButton only stops Enter or Esc from pressing that button.
		if (inokbutton == false) {
			obj.AcceptButton = null;
		}
		if (incancelbutton == false) {
			obj.CancelButton = null;
		}
		return obj.ShowDialog(parent);
	}
	/// <summary>
	/// Called when the form is created, to add the panels.
	/// </summary>
	public virtual void OnInitializePages() {
	}
	/// <summary>
	/// Whether the form may be closed with the OK button.
	/// </summary>
	/// <returns>True if the form may be closed.</returns>
	public virtual bool CanClose() {
		return true;
	}
	/// <summary>
	/// Called after all panels have been applied.
	/// </summary>
	public virtual void OnApplied() {
	}
	/// <summary>
	/// Add a new panel to the form.
	/// </summary>
	/// <param name="p">Panel to add.</param>
	public void AddPage(BaseUserControl p) {
		p.SetAttachedContext(this);
		this.Pages.Add(p);
	}
	/// <summary>
	/// Lays out the panels and centers the form on the screen.
	/// </summary>
	public void CenterOnScreen() {
		// Pages must already be added: AddPanels builds the item list from Pages and does nothing
		// when it is empty.
		this.AddPanels();
		Rectangle cl = Screen.GetWorkingArea(this);
		// Centers within the working area's size, e.g. a 1920x1040 area and a 600x400 form give
		// (660, 320).
		base.Location = new Point(cl.Width / 2 - base.Width / 2
			, cl.Height / 2 - base.Height / 2);
	}
	private void AddPanels() {
		if ((this.Pages.Count <= 0) == false) {
			// With one page the item list and title strip are hidden, and the form is sized to the
			// page alone.
			bool flag = this.Pages.Count == 1;
			if (flag) {
				this.itemPanel.Visible	= false;
				this.ribbonXpanel.Visible		= false;
			}
			// Starting size is 250 wide by 30 high; each page's ClientSize can only raise it.
			int num2 = 250;
			int num3 = 30;
			foreach (BaseUserControl current in this.Pages) {
				DevComponents.DotNetBar.ButtonItem buttonItem = new DevComponents.DotNetBar.ButtonItem();
				buttonItem.Text		= current.Text;
				buttonItem.Tag		= current;
				buttonItem.BeginGroup = current.GetActive();
				this.itemPanel.Items.Add(buttonItem);
				Size clientSize = current.ClientSize;
				if (clientSize.Width > num2) {
					Size clientSize2 = current.ClientSize;
					num2 = clientSize2.Width;
				}
				Size clientSize3 = current.ClientSize;
				if (clientSize3.Height > num3) {
					num3 = current.ClientSize.Height;
				}
				// Example: pages of 300x500 and 200x700 with a cap of 400 give a width of 300 (304
				// after the +4) and a height of 400, and both pages scroll.
				if (this.m_initialwidth > 0) {
					if (num3 > this.m_initialwidth) {
						num3 = this.m_initialwidth;
					}
					current.AutoScroll		= true;
					current.AutoScrollMargin = new Size(0, 20);
				}
				current.SetAttachedContext(this);
				current.Visible = false;
				current.PrepareInitialize();
				current.Dock = DockStyle.Fill;
				this.panelTabView.Controls.Add(current);
			}
			num2 += 4;
			if (flag) {
				// Form height is the page height plus the button panel, minus 2.
				base.ClientSize = new Size(num2, num3 + this.panelButtons.Height - 2);
				this.tableLayoutPanel.Height = num3;
				if (dialogform) {
					base.MinimumSize = new Size(num2, num3);
				}
				this.tableLayoutPanel.Location = new Point(0, 0);
				this.Text = this.Pages[0].Text;
			} else {
				// With several pages the form grows by how far the needed size exceeds the tab
				// view's current size.
				this.Width		= base.Width + (num2 - this.panelTabView.Width);
				this.Height		= base.Height + (num3 - this.panelTabView.Height - this.ribbonXpanel.Height + this.panelButtons.Height);
				this.tableLayoutPanel.Height	= this.itemPanel.Height;
			}
			this.tableLayoutPanel.Width	= num2;
			int num4 = 0;
			if (this.startingpanel != null) {
				for (int i = 0; i < this.Pages.Count; i++) {
					BaseUserControl c = this.Pages[i];
					// The first page of that type wins; with no match, page 0 is shown.
					if (c.GetType() == this.startingpanel) {
						num4 = i;
						break;
					}
				}
			}
			this.SelectPage(num4);
		}
	}
	/// <summary>
	/// Change the panel that is shown on the form.
	/// </summary>
	/// <param name="num">Index of the panel in Items collection of this.itemPanel.</param>
	protected void SelectPage(int num) {
		// The index is into itemPanel.Items and the item's Tag must hold a page, as AddPanels sets
		// it up.
		DevComponents.DotNetBar.ButtonItem buttonItem = (DevComponents.DotNetBar.ButtonItem)this.itemPanel.Items[num];
		foreach (DevComponents.DotNetBar.ButtonItem buttonItem2 in this.itemPanel.Items) {
			buttonItem2.Checked = false;
		}
		buttonItem.Checked = true;
		BaseUserControl c = (BaseUserControl)buttonItem.Tag;
		// Only the chosen page stays visible inside panelTabView.
		foreach (BaseUserControl current in this.Pages) {
			if (current != c && current.Visible)
				current.Visible = false;
		}
		c.Visible = true;
		this.panelTitleLabel.Text = buttonItem.Text;
		c.RefreshPresentation();
		this.HelpTopic = c.GetTag();
	}
	private void button1_Click(object sender, EventArgs e) {
		BrowserLauncher.OpenHelp(GetHelp());
	}
	/// <summary>
	/// Set this form and its panels accept button enabled status
	/// </summary>
	/// <param name="enabled">Enable?</param>
	public void SetOkButtonEnabled(Boolean enabled) {
		this.b_apply.Enabled = enabled;
	}
	private void itemPanel_ItemClick(object sender, EventArgs e) {
		// Acts only when the item panel reports a selection and the sender is one of its items.
		if (this.itemPanel.SelectedItems.Count > 0) {
			int index = this.itemPanel.Items.IndexOf(sender as DevComponents.DotNetBar.BaseItem);
			if (index >= 0) {
				this.SelectPage(index);
			}
		}
	}
	private void NotifierPageDialog_FormClosing(object sender, FormClosingEventArgs e) {
		// Only an OK close is validated; Cancel or any other close goes straight to finalization.
		if (this.DialogResult == DialogResult.OK) {
			bool valid = true;
			// Stops at the first page that fails and shows it, so the user sees what to correct.
			for (int i = 0; i < this.Pages.Count; i++) {
				BaseUserControl page = this.Pages[i];
				valid = page.IsPresentable();
				if (!valid) {
					this.SelectPage(i);
					break;
				}
			}
			// CanClose runs only when every page passed.
			if (valid) {
				valid = this.CanClose();
			}
			// Values are applied only after all checks pass, so no page stores data from a
			// rejected close.
			if (valid) {
				foreach (BaseUserControl current in this.Pages) {
					current.PrepareDisplay();
				}
				this.OnApplied();
			} else {
				// Cancelling keeps the form open and skips FinalizePresentation.
				e.Cancel = true;
				return;
			}
		}
		// Runs for every close that is not cancelled, whether OK or Cancel.
		foreach (BaseUserControl current in this.Pages) {
			current.FinalizePresentation();
		}
	}
	protected override void Dispose(bool disposing) {
		if (disposing && this.components != null) {
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// Nests tableLayoutPanel and itemPanel in ribbonClientPanel, panelContent in tableLayoutPanel,
	/// and panelTabView, which receives the pages, plus the title strip in panelContent. The OK and
	/// Cancel buttons carry DialogResult values, so clicking them closes the form and triggers
	/// FormClosing.
	/// </summary>
	private void InitializeComponent() {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotifierPageDialog));
		this.b_apply = new DevComponents.DotNetBar.ButtonX();
		this.b_cancel = new DevComponents.DotNetBar.ButtonX();
		this.ribbonClientPanel = new DevComponents.DotNetBar.Ribbon.RibbonClientPanel();
		this.tableLayoutPanel = new System.Windows.Forms.Panel();
		this.panelContent = new DevComponents.DotNetBar.PanelEx();
		this.panelTabView = new DevComponents.DotNetBar.PanelEx();
		this.ribbonXpanel = new DevComponents.DotNetBar.PanelEx();
		this.panelTitleLabel = new DevComponents.DotNetBar.LabelX();
		this.itemPanel = new DevComponents.DotNetBar.ItemPanel();
		this.panelButtons = new DevComponents.DotNetBar.PanelEx();
		this.helpButton = new DevComponents.DotNetBar.ButtonX();
		this.ribbonClientPanel.SuspendLayout();
		this.tableLayoutPanel.SuspendLayout();
		this.panelContent.SuspendLayout();
		this.ribbonXpanel.SuspendLayout();
		this.panelButtons.SuspendLayout();
		this.SuspendLayout();

		this.b_apply.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		resources.ApplyResources(this.b_apply, StringDecoder.Decode(-870416983));
		this.b_apply.AntiAlias = true;
		this.b_apply.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		this.b_apply.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.b_apply.Name = StringDecoder.Decode(-870416983);

		this.b_cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		resources.ApplyResources(this.b_cancel, StringDecoder.Decode(-870420368));
		this.b_cancel.AntiAlias = true;
		this.b_cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.b_cancel.Name = StringDecoder.Decode(-870420368);

		this.ribbonClientPanel.CanvasColor = System.Drawing.SystemColors.Control;
		this.ribbonClientPanel.Controls.Add(this.tableLayoutPanel);
		this.ribbonClientPanel.Controls.Add(this.itemPanel);
		resources.ApplyResources(this.ribbonClientPanel, StringDecoder.Decode(-870417104));
		this.ribbonClientPanel.Name = StringDecoder.Decode(-870417104);
		this.ribbonClientPanel.Style.Class = StringDecoder.Decode(-870420312);
		this.ribbonClientPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.ribbonClientPanel.StyleMouseDown.Class = LStrings.ToolTipScheduleInfoText;
		this.ribbonClientPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.ribbonClientPanel.StyleMouseOver.Class = LStrings.ToolTipScheduleInfoText;
		this.ribbonClientPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(this.tableLayoutPanel, StringDecoder.Decode(-870420288));
		this.tableLayoutPanel.BackColor = System.Drawing.Color.White;
		this.tableLayoutPanel.Controls.Add(this.panelContent);
		this.tableLayoutPanel.Name = StringDecoder.Decode(-870420288);

		this.panelContent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.panelContent.Controls.Add(this.panelTabView);
		this.panelContent.Controls.Add(this.ribbonXpanel);
		resources.ApplyResources(this.panelContent, StringDecoder.Decode(-870410096));
		this.panelContent.Name = StringDecoder.Decode(-870410096);
		this.panelContent.Style.Alignment = System.Drawing.StringAlignment.Center;
		this.panelContent.Style.BackColor1.Color = System.Drawing.Color.White;
		this.panelContent.Style.BackColor2.Color = System.Drawing.Color.White;
		this.panelContent.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		this.panelContent.Style.BorderColor.Color = System.Drawing.Color.FromArgb(127, 157, 185);
		this.panelContent.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
		this.panelContent.Style.GradientAngle = 90;
		this.panelContent.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
		this.panelContent.StyleMouseDown.BackColor1.Color = System.Drawing.Color.White;
		this.panelContent.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
		this.panelContent.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
		this.panelContent.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;

		this.panelTabView.CanvasColor = System.Drawing.SystemColors.Control;
		this.panelTabView.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		resources.ApplyResources(this.panelTabView, StringDecoder.Decode(-870420237));
		this.panelTabView.Name = StringDecoder.Decode(-870420237);
		this.panelTabView.Style.Alignment = System.Drawing.StringAlignment.Center;
		this.panelTabView.Style.BackColor1.Color = System.Drawing.Color.White;
		this.panelTabView.Style.BackColor2.Color = System.Drawing.Color.White;
		this.panelTabView.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
		this.panelTabView.Style.GradientAngle = 90;

		this.ribbonXpanel.CanvasColor = System.Drawing.SystemColors.Control;
		this.ribbonXpanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.ribbonXpanel.Controls.Add(this.panelTitleLabel);
		resources.ApplyResources(this.ribbonXpanel, StringDecoder.Decode(-870420253));
		this.ribbonXpanel.Name = StringDecoder.Decode(-870420253);
		this.ribbonXpanel.Style.Alignment = System.Drawing.StringAlignment.Center;
		this.ribbonXpanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(253, 253, 253);
		this.ribbonXpanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(253, 253, 253);
		this.ribbonXpanel.Style.BorderWidth = 0;
		this.ribbonXpanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.ribbonXpanel.Style.GradientAngle = 90;

		this.panelTitleLabel.BackColor = System.Drawing.Color.Transparent;
		this.panelTitleLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
		this.panelTitleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this.panelTitleLabel, StringDecoder.Decode(-870409340));
		this.panelTitleLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
		this.panelTitleLabel.Name = StringDecoder.Decode(-870409340);
		this.panelTitleLabel.TextLineAlignment = System.Drawing.StringAlignment.Near;

		this.itemPanel.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.itemPanel.BackgroundStyle.BackColorGradientAngle = 90;
		this.itemPanel.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.itemPanel.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.itemPanel.BackgroundStyle.BorderBottomWidth = 1;
		this.itemPanel.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
		this.itemPanel.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.itemPanel.BackgroundStyle.BorderLeftWidth = 1;
		this.itemPanel.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.itemPanel.BackgroundStyle.BorderRightWidth = 1;
		this.itemPanel.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		this.itemPanel.BackgroundStyle.BorderTopWidth = 1;
		this.itemPanel.BackgroundStyle.Class = ResourceStrings.GetText41();
		this.itemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.itemPanel.BackgroundStyle.PaddingBottom = 1;
		this.itemPanel.BackgroundStyle.PaddingLeft = 1;
		this.itemPanel.BackgroundStyle.PaddingRight = 1;
		this.itemPanel.BackgroundStyle.PaddingTop = 1;
		this.itemPanel.BackgroundStyle.WordWrap = true;
		this.itemPanel.ContainerControlProcessDialogKey = true;
		resources.ApplyResources(this.itemPanel, StringDecoder.Decode(-870420206));
		this.itemPanel.FitButtonsToContainerWidth = true;
		this.itemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
		this.itemPanel.LicenseKey = StringDecoder.Decode(-870413251);
		this.itemPanel.Name = StringDecoder.Decode(-870420206);
		this.itemPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.itemPanel.ItemClick += new System.EventHandler(this.itemPanel_ItemClick);

		this.panelButtons.CanvasColor = System.Drawing.SystemColors.Control;
		this.panelButtons.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.panelButtons.Controls.Add(this.helpButton);
		this.panelButtons.Controls.Add(this.b_apply);
		this.panelButtons.Controls.Add(this.b_cancel);
		resources.ApplyResources(this.panelButtons, StringDecoder.Decode(-870416967));
		this.panelButtons.Name = StringDecoder.Decode(-870416967);
		this.panelButtons.Style.Alignment = System.Drawing.StringAlignment.Center;
		this.panelButtons.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		this.panelButtons.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		this.panelButtons.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		this.panelButtons.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		this.panelButtons.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		this.panelButtons.Style.GradientAngle = 90;

		this.helpButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.helpButton.AntiAlias = true;
		this.helpButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		this.helpButton.FocusCuesEnabled = false;
		this.helpButton.Image = ImageResources.ResourceBitmap076();
		resources.ApplyResources(this.helpButton, StringDecoder.Decode(-870420222));
		this.helpButton.Name = StringDecoder.Decode(-870420222);
		this.helpButton.Click += new System.EventHandler(this.button1_Click);

		this.AcceptButton = this.b_apply;
		resources.ApplyResources(this, StringDecoder.Decode(-870413125));
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.CancelButton = this.b_cancel;
		this.Controls.Add(this.ribbonClientPanel);
		this.Controls.Add(this.panelButtons);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Name = StringDecoder.Decode(-870385489);
		this.ShowInTaskbar = false;
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NotifierPageDialog_FormClosing);
		this.ribbonClientPanel.ResumeLayout(false);
		this.tableLayoutPanel.ResumeLayout(false);
		this.panelContent.ResumeLayout(false);
		this.ribbonXpanel.ResumeLayout(false);
		this.panelButtons.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
