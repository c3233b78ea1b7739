using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class AppearanceSettingsPanel : BaseUserControl
{
    private ComboBinder<ColorScheme> colorSchemeBinder;
    private ComboBinder<MailView> mailViewBinder;
    private NotifierForm notifierForm;
    private bool isLoading;
    private global::System.ComponentModel.IContainer components;
    internal global::DevComponents.DotNetBar.LabelX colorNoteLabel;
    internal global::DevComponents.DotNetBar.LabelX tintNoteLabel;
    internal global::DevComponents.DotNetBar.ColorPickerButton tintPicker;
    private global::DevComponents.DotNetBar.Controls.ComboBoxEx colorSchemeCombo;
    internal global::DevComponents.DotNetBar.LabelX colorSchemeLabel;
    private global::DevComponents.AdvTree.AdvTree trayIconTree;
    private global::DevComponents.AdvTree.NodeConnector nodeConnector;
    private global::DevComponents.DotNetBar.ElementStyle nodeStyle;
    internal global::DevComponents.DotNetBar.ButtonX customizeButton;
    internal global::DevComponents.DotNetBar.ButtonX loadThemeButton;
    internal global::DevComponents.DotNetBar.ButtonX saveThemeButton;
    private SaveFileDialog saveThemeDialog;
    private OpenFileDialog openThemeDialog;
    internal global::DevComponents.DotNetBar.Controls.CheckBoxX autoExpandCheck;
    internal global::DevComponents.DotNetBar.LabelX sectionLabel;
    internal global::DevComponents.DotNetBar.LabelX mailViewLabel;
    private global::DevComponents.DotNetBar.Controls.ComboBoxEx mailViewCombo;
    internal global::DevComponents.DotNetBar.Controls.CheckBoxX unreadBoldCheck;
    internal global::DevComponents.DotNetBar.Controls.CheckBoxX horizontalLayoutCheck;
    internal global::DevComponents.DotNetBar.Controls.CheckBoxX verticalLayoutCheck;
    internal global::DevComponents.DotNetBar.LabelX rightToLeftNoteLabel;
    internal global::DevComponents.DotNetBar.Controls.CheckBoxX rightToLeftCheck;
    internal global::DevComponents.DotNetBar.Controls.CheckBoxX alwaysShowInTaskbarCheck;

    public AppearanceSettingsPanel()
    {
        this.InitializeComponent();
        this.TranslateControls();

        notifierForm = MainApplicationContext.GetInstance().GetTrayIcon();

        colorSchemeBinder = new ComboBinder<ColorScheme>(this.colorSchemeCombo, new ComboItem<ColorScheme>[]
        {
            new ComboItem<ColorScheme>(ResourceLocalizer.Translate(LStrings.ColorBlue, false), ColorScheme.Blue),
            new ComboItem<ColorScheme>(ResourceLocalizer.Translate(LStrings.ColorSilver, false), ColorScheme.Silver),
            new ComboItem<ColorScheme>(ResourceLocalizer.Translate(LStrings.ColorBlack, false), ColorScheme.Black),
            new ComboItem<ColorScheme>(ResourceLocalizer.Translate(LStrings.ColorWindows7Blue, false), ColorScheme.Windows7),
            new ComboItem<ColorScheme>(ResourceLocalizer.Translate(LStrings.ColorDarkBlue, false), ColorScheme.DarkBlue),
            new ComboItem<ColorScheme>(ResourceLocalizer.Translate(LStrings.ColorWindows8Metro, false), ColorScheme.Metro),
        });

        mailViewBinder = new ComboBinder<MailView>(this.mailViewCombo, new ComboItem<MailView>[]
        {
            new ComboItem<MailView>(ResourceLocalizer.Translate(LStrings.MailViewText, false), MailView.PlainText),
            new ComboItem<MailView>(ResourceLocalizer.Translate(LStrings.MailViewHtml, false), MailView.HtmlNoImages),
            new ComboItem<MailView>(ResourceLocalizer.Translate(LStrings.MailViewHtmlAutoImg, false), MailView.HtmlImages)
        });
    }
    private void TranslateControls()
    {
        ResourceLocalizer.ApplyControlTranslations(this);

        this.customizeButton.Text = ResourceLocalizer.Translate(LStrings.Customize, false) + StringDecoder.Decode(-870389218);
        this.loadThemeButton.Text = ResourceLocalizer.Translate(LStrings.LoadFromFileBtn, false);
        this.saveThemeButton.Text = ResourceLocalizer.Translate(LStrings.SaveToFileBtn, false);
        this.horizontalLayoutCheck.Text = ResourceLocalizer.Translate(LStrings.LayoutHorizontal, false);
        this.verticalLayoutCheck.Text = ResourceLocalizer.Translate(LStrings.LayoutVertical, false);
        this.alwaysShowInTaskbarCheck.Text = ResourceLocalizer.Translate(LStrings.AlwaysShowInTaskbar, false);
    }
    public override void LoadSettings()
    {
        this.isLoading = true;
        colorSchemeBinder.SelectValue(GNconfig.Data.AppearanceSettings.ColorScheme);
        tintPicker.SelectedColor = GNconfig.Data.AppearanceSettings.ColorTint.Color;
        alwaysShowInTaskbarCheck.Checked = GNconfig.Data.AppearanceSettings.AlwaysShowInTaskbar;
        autoExpandCheck.Checked = GNconfig.Data.AutoExpandAccounts;
        mailViewBinder.SelectValue(GNconfig.Data.MailView);
        unreadBoldCheck.Checked = GNconfig.Data.UnreadBold;
        horizontalLayoutCheck.Checked = GNconfig.Data.GuiSettings.SplitterHorizontal;
        verticalLayoutCheck.Checked = !GNconfig.Data.GuiSettings.SplitterHorizontal;
        rightToLeftCheck.Checked = !GNconfig.Data.WebControlSettings.LeftToRight;
        FillTrayIconTree(GNconfig.Data.AppearanceSettings.TrayIconSettingsList);
        UpdateCustomizeButton();
        this.isLoading = false;
    }

    private void FillTrayIconTree(TrayIconSettings[] settingsList)
    {
        this.trayIconTree.Nodes.Clear();
        foreach (TrayIconSettings settings in settingsList)
        {
            var node = new DevComponents.AdvTree.Node();
            UpdateTrayIconNode(node, settings);
            node.Tag = settings;
            this.trayIconTree.Nodes.Add(node);
        }
    }
    private void UpdateTrayIconNode(DevComponents.AdvTree.Node node, TrayIconSettings settings)
    {
        TrayIconFactory factory = new TrayIconFactory();
        if (settings.TrayState == TrayState.EnabledMail)
        {
            node.Image = factory.CreateTrayIcon(false, 99, false, settings);
            node.Text = ResourceLocalizer.Translate(LStrings.UnreadItems, false);
            return;
        }
        if (settings.TrayState == TrayState.EnabledNoMail)
        {
            node.Image = factory.CreateTrayIcon(false, 0, false, settings);
            node.Text = ResourceLocalizer.Translate(LStrings.MailDontExist, false);
            return;
        }
        if (settings.TrayState == TrayState.DisabledMail)
        {
            node.Image = factory.CreateTrayIcon(true, 99, false, settings);
            node.Text = ResourceLocalizer.Translate(LStrings.UnreadItems, false) + StringDecoder.Decode(-870398344) + ResourceLocalizer.Translate(LStrings.NotificationsDisabled, false) + StringDecoder.Decode(-870399333);
            return;
        }
        if (settings.TrayState == TrayState.DisabledNoMail)
        {
            node.Image = factory.CreateTrayIcon(true, 0, false, settings);
            node.Text = ResourceLocalizer.Translate(LStrings.MailDontExist, false) + StringDecoder.Decode(-870398344) + ResourceLocalizer.Translate(LStrings.NotificationsDisabled, false) + StringDecoder.Decode(-870399333);
        }
    }
    public override void PrepareDisplay()
    {
        GNconfig.Data.AppearanceSettings.ColorScheme = colorSchemeBinder.GetSelectedValue();
        GNconfig.Data.AppearanceSettings.ColorTint.Color = tintPicker.SelectedColor;
        GNconfig.Data.AppearanceSettings.AlwaysShowInTaskbar = alwaysShowInTaskbarCheck.Checked;
        GNconfig.Data.AutoExpandAccounts = autoExpandCheck.Checked;
        GNconfig.Data.MailView = mailViewBinder.GetSelectedValue();
        GNconfig.Data.UnreadBold = unreadBoldCheck.Checked;
        GNconfig.Data.GuiSettings.SplitterHorizontal = horizontalLayoutCheck.Checked;
        GNconfig.Data.WebControlSettings.LeftToRight = !rightToLeftCheck.Checked;
        for (int index = 0; index < this.trayIconTree.Nodes.Count; index++)
        {
            DevComponents.AdvTree.Node node = this.trayIconTree.Nodes[index];
            TrayIconSettings settings = node.Tag as TrayIconSettings;
            GNconfig.Data.AppearanceSettings.TrayIconSettingsList[index] = settings;
        }
    }
    private void UpdateCustomizeButton()
    {
        this.customizeButton.Enabled = this.trayIconTree.SelectedNode != null;
    }
    private void TintPicker_SelectedColorChanged(object sender, System.EventArgs e)
    {
        if (!this.isLoading)
        {
            notifierForm.ApplyStyle(colorSchemeBinder.GetSelectedValue(), tintPicker.SelectedColor);
        }
    }

    private void TintPicker_ColorPreview(object sender, DevComponents.DotNetBar.ColorPreviewEventArgs e)
    {
        notifierForm.ApplyStyle(colorSchemeBinder.GetSelectedValue(), e.Color);
    }

    private void TintPicker_PopupClose(object sender, System.EventArgs e)
    {
        notifierForm.ApplyStyle(colorSchemeBinder.GetSelectedValue(), tintPicker.SelectedColor);
    }

    private void SaveThemeButton_Click(object sender, System.EventArgs e)
    {
        if (this.saveThemeDialog.ShowDialog() == DialogResult.OK)
        {
            try
            {
                UserIconTheme theme = new UserIconTheme();
                theme.TrayIconSettingsList = new TrayIconSettings[this.trayIconTree.Nodes.Count];
                int i = 0;
                foreach (DevComponents.AdvTree.Node node in this.trayIconTree.Nodes)
                {
                    TrayIconSettings settings = node.Tag as TrayIconSettings;
                    theme.TrayIconSettingsList[i++] = settings;
                }
                BelroRia.XmlHelper.SerializeToFile(typeof(UserIconTheme), theme, this.saveThemeDialog.FileName);
            }
            catch (Exception ex)
            {
                BelroRia.Logger.LogException(ex, true);
            }
        }
    }
    private void LoadThemeButton_Click(object sender, System.EventArgs e)
    {
        if (this.openThemeDialog.ShowDialog() == DialogResult.OK)
        {
            try
            {
                UserIconTheme theme = BelroRia.XmlHelper.DeserializeFromFile(typeof(UserIconTheme), this.openThemeDialog.FileName) as UserIconTheme;
                FillTrayIconTree(theme.TrayIconSettingsList);
            }
            catch (Exception ex)
            {
                BelroRia.Logger.LogException(ex, true);
            }
        }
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppearanceSettingsPanel));
        this.saveThemeDialog = new SaveFileDialog();
        this.openThemeDialog = new OpenFileDialog();
        this.rightToLeftCheck = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
        this.rightToLeftNoteLabel = new global::DevComponents.DotNetBar.LabelX();
        this.horizontalLayoutCheck = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
        this.verticalLayoutCheck = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
        this.unreadBoldCheck = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
        this.mailViewLabel = new global::DevComponents.DotNetBar.LabelX();
        this.mailViewCombo = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
        this.autoExpandCheck = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
        this.sectionLabel = new global::DevComponents.DotNetBar.LabelX();
        this.saveThemeButton = new global::DevComponents.DotNetBar.ButtonX();
        this.loadThemeButton = new global::DevComponents.DotNetBar.ButtonX();
        this.customizeButton = new global::DevComponents.DotNetBar.ButtonX();
        this.trayIconTree = new global::DevComponents.AdvTree.AdvTree();
        this.nodeConnector = new global::DevComponents.AdvTree.NodeConnector();
        this.nodeStyle = new global::DevComponents.DotNetBar.ElementStyle();
        this.colorSchemeLabel = new global::DevComponents.DotNetBar.LabelX();
        this.colorSchemeCombo = new global::DevComponents.DotNetBar.Controls.ComboBoxEx();
        this.tintPicker = new global::DevComponents.DotNetBar.ColorPickerButton();
        this.tintNoteLabel = new global::DevComponents.DotNetBar.LabelX();
        this.colorNoteLabel = new global::DevComponents.DotNetBar.LabelX();
        this.alwaysShowInTaskbarCheck = new global::DevComponents.DotNetBar.Controls.CheckBoxX();
        ((System.ComponentModel.ISupportInitialize)(this.trayIconTree)).BeginInit();
        this.SuspendLayout();
        this.saveThemeDialog.DefaultExt = StringDecoder.Decode(-870416115);
        resources.ApplyResources(this.saveThemeDialog, StringDecoder.Decode(-870416069));
        this.openThemeDialog.DefaultExt = StringDecoder.Decode(-870416115);
        resources.ApplyResources(this.openThemeDialog, StringDecoder.Decode(-870416084));
        // 
        // rightToLeftCheck
        // 
        this.rightToLeftCheck.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.rightToLeftCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.rightToLeftCheck, StringDecoder.Decode(-870416063));
        this.rightToLeftCheck.Name = StringDecoder.Decode(-870416063);
        this.rightToLeftCheck.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        // 
        // rightToLeftNoteLabel
        // 
        this.rightToLeftNoteLabel.BackColor = global::System.Drawing.Color.Transparent;
        this.rightToLeftNoteLabel.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.rightToLeftNoteLabel, StringDecoder.Decode(-870416014));
        this.rightToLeftNoteLabel.Name = StringDecoder.Decode(-870416014);
        // 
        // horizontalLayoutCheck
        // 
        this.horizontalLayoutCheck.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.horizontalLayoutCheck.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.horizontalLayoutCheck.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
        this.horizontalLayoutCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.horizontalLayoutCheck, StringDecoder.Decode(-870416030));
        this.horizontalLayoutCheck.Name = StringDecoder.Decode(-870416030);
        this.horizontalLayoutCheck.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        // 
        // verticalLayoutCheck
        // 
        this.verticalLayoutCheck.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.verticalLayoutCheck.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.verticalLayoutCheck.CheckBoxStyle = global::DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
        this.verticalLayoutCheck.Checked = true;
        this.verticalLayoutCheck.CheckState = global::System.Windows.Forms.CheckState.Checked;
        this.verticalLayoutCheck.CheckValue = StringDecoder.Decode(-870413010);
        this.verticalLayoutCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.verticalLayoutCheck, StringDecoder.Decode(-870415983));
        this.verticalLayoutCheck.Name = StringDecoder.Decode(-870415983);
        this.verticalLayoutCheck.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        // 
        // unreadBoldCheck
        // 
        this.unreadBoldCheck.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.unreadBoldCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.unreadBoldCheck, StringDecoder.Decode(-870415994));
        this.unreadBoldCheck.Name = StringDecoder.Decode(-870415994);
        this.unreadBoldCheck.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        // 
        // mailViewLabel
        // 
        this.mailViewLabel.BackColor = global::System.Drawing.Color.Transparent;
        this.mailViewLabel.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.mailViewLabel, StringDecoder.Decode(-870415942));
        this.mailViewLabel.Name = StringDecoder.Decode(-870415942);
        // 
        // mailViewCombo
        // 
        this.mailViewCombo.DisplayMember = StringDecoder.Decode(-870390456);
        this.mailViewCombo.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.mailViewCombo.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.mailViewCombo.FormattingEnabled = true;
        resources.ApplyResources(this.mailViewCombo, StringDecoder.Decode(-870415953));
        this.mailViewCombo.Name = StringDecoder.Decode(-870415953);
        this.mailViewCombo.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        // 
        // autoExpandCheck
        // 
        this.autoExpandCheck.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.autoExpandCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.autoExpandCheck, StringDecoder.Decode(-870415907));
        this.autoExpandCheck.Name = StringDecoder.Decode(-870415907);
        this.autoExpandCheck.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        // 
        // sectionLabel
        // 
        resources.ApplyResources(this.sectionLabel, StringDecoder.Decode(-870415887));
        this.sectionLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
        this.sectionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.sectionLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.sectionLabel.Name = StringDecoder.Decode(-870415887);
        this.sectionLabel.PaddingLeft = 6;
        // 
        // saveThemeButton
        // 
        this.saveThemeButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
        this.saveThemeButton.AntiAlias = true;
        this.saveThemeButton.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        resources.ApplyResources(this.saveThemeButton, StringDecoder.Decode(-870415899));
        this.saveThemeButton.Name = StringDecoder.Decode(-870415899);
        this.saveThemeButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.saveThemeButton.Click += new System.EventHandler(this.SaveThemeButton_Click);
        // 
        // loadThemeButton
        // 
        this.loadThemeButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
        this.loadThemeButton.AntiAlias = true;
        this.loadThemeButton.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        resources.ApplyResources(this.loadThemeButton, StringDecoder.Decode(-870414825));
        this.loadThemeButton.Name = StringDecoder.Decode(-870414825);
        this.loadThemeButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.loadThemeButton.Click += new System.EventHandler(this.LoadThemeButton_Click);
        // 
        // customizeButton
        // 
        this.customizeButton.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
        this.customizeButton.AntiAlias = true;
        this.customizeButton.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        resources.ApplyResources(this.customizeButton, StringDecoder.Decode(-870414847));
        this.customizeButton.Name = StringDecoder.Decode(-870414847);
        this.customizeButton.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.customizeButton.Click += delegate(object sender, EventArgs e)
        {
            if (this.trayIconTree.SelectedNode != null)
            {
                TrayIconSettings settings = this.trayIconTree.SelectedNode.Tag as TrayIconSettings;
                TrayIconSettingsForm form = new TrayIconSettingsForm(settings);
                if (NotifierPageDialog.ShowPageDialog(this.ParentForm, form, false, true, true) == DialogResult.OK)
                {
                    settings = form.BuildSettings();
                    this.trayIconTree.SelectedNode.Tag = settings;
                    this.UpdateTrayIconNode(this.trayIconTree.SelectedNode, settings);
                }
            }
        };
        // 
        // trayIconTree
        // 
        this.trayIconTree.AccessibleRole = global::System.Windows.Forms.AccessibleRole.Outline;
        this.trayIconTree.AllowDrop = true;
        this.trayIconTree.BackColor = global::System.Drawing.SystemColors.Window;
        this.trayIconTree.BackgroundStyle.Class = StringDecoder.Decode(-870413188);
        this.trayIconTree.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.trayIconTree.BackgroundStyle.TextTrimming = global::DevComponents.DotNetBar.eStyleTextTrimming.None;
        this.trayIconTree.ColumnsVisible = false;
        this.trayIconTree.DragDropEnabled = false;
        this.trayIconTree.DragDropNodeCopyEnabled = false;
        this.trayIconTree.ExpandButtonType = global::DevComponents.AdvTree.eExpandButtonType.Triangle;
        this.trayIconTree.ExpandWidth = 12;
        this.trayIconTree.GridColumnLines = false;
        this.trayIconTree.Indent = 2;
        this.trayIconTree.LicenseKey = StringDecoder.Decode(-870413251);
        resources.ApplyResources(this.trayIconTree, StringDecoder.Decode(-870414796));
        this.trayIconTree.MultiNodeDragCountVisible = false;
        this.trayIconTree.MultiNodeDragDropAllowed = false;
        this.trayIconTree.Name = StringDecoder.Decode(-870414796);
        this.trayIconTree.NodesConnector = this.nodeConnector;
        this.trayIconTree.NodeStyle = this.nodeStyle;
        this.trayIconTree.PathSeparator = StringDecoder.Decode(-870413774);
        this.trayIconTree.SelectionBoxStyle = global::DevComponents.AdvTree.eSelectionStyle.HighlightCells;
        this.trayIconTree.Styles.Add(this.nodeStyle);
        this.trayIconTree.SelectedIndexChanged += delegate(object sender, EventArgs e)
        {
            this.UpdateCustomizeButton();
        };
        // 
        // nodeConnector
        // 
        this.nodeConnector.LineColor = global::System.Drawing.SystemColors.ControlText;
        this.nodeConnector.LineWidth = 0;
        // 
        // nodeStyle
        // 
        this.nodeStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.nodeStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.nodeStyle.Name = StringDecoder.Decode(-870413177);
        this.nodeStyle.TextColor = global::System.Drawing.SystemColors.ControlText;
        this.nodeStyle.TextTrimming = global::DevComponents.DotNetBar.eStyleTextTrimming.None;
        // 
        // colorSchemeLabel
        // 
        this.colorSchemeLabel.BackColor = global::System.Drawing.Color.Transparent;
        this.colorSchemeLabel.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.colorSchemeLabel, StringDecoder.Decode(-870414810));
        this.colorSchemeLabel.Name = StringDecoder.Decode(-870414810);
        // 
        // colorSchemeCombo
        // 
        this.colorSchemeCombo.DisplayMember = StringDecoder.Decode(-870390456);
        this.colorSchemeCombo.DrawMode = global::System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.colorSchemeCombo.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.colorSchemeCombo.FormattingEnabled = true;
        resources.ApplyResources(this.colorSchemeCombo, StringDecoder.Decode(-870414757));
        this.colorSchemeCombo.Name = StringDecoder.Decode(-870414757);
        this.colorSchemeCombo.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.colorSchemeCombo.SelectedIndexChanged += delegate(object sender, EventArgs e)
        {
            if (!this.isLoading)
            {
                this.tintPicker.SelectedColor = Color.Transparent;
                notifierForm.ApplyStyle(colorSchemeBinder.GetSelectedValue(), tintPicker.SelectedColor);
            }
            bool isMetro = colorSchemeBinder.GetSelectedValue() == ColorScheme.Metro;
            this.tintPicker.Enabled = !isMetro;
        };
        // 
        // tintPicker
        // 
        this.tintPicker.AccessibleRole = global::System.Windows.Forms.AccessibleRole.PushButton;
        this.tintPicker.AntiAlias = true;
        this.tintPicker.AutoExpandOnClick = true;
        this.tintPicker.ColorTable = global::DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.tintPicker.Image = (global::System.Drawing.Image)resources.GetObject(StringDecoder.Decode(-870414772));
        resources.ApplyResources(this.tintPicker, StringDecoder.Decode(-870414741));
        this.tintPicker.Name = StringDecoder.Decode(-870414741);
        this.tintPicker.SelectedColorImageRectangle = new global::System.Drawing.Rectangle(2, 2, 12, 12);
        this.tintPicker.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        this.tintPicker.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
        this.tintPicker.SelectedColorChanged += new System.EventHandler(this.TintPicker_SelectedColorChanged);
        this.tintPicker.ColorPreview += new global::DevComponents.DotNetBar.ColorPreviewEventHandler(this.TintPicker_ColorPreview);
        this.tintPicker.PopupClose += new System.EventHandler(this.TintPicker_PopupClose);
        // 
        // tintNoteLabel
        // 
        resources.ApplyResources(this.tintNoteLabel, StringDecoder.Decode(-870414692));
        this.tintNoteLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
        this.tintNoteLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.tintNoteLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.tintNoteLabel.Name = StringDecoder.Decode(-870414692);
        this.tintNoteLabel.PaddingLeft = 6;
        // 
        // colorNoteLabel
        // 
        resources.ApplyResources(this.colorNoteLabel, StringDecoder.Decode(-870414668));
        this.colorNoteLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
        this.colorNoteLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.colorNoteLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.colorNoteLabel.Name = StringDecoder.Decode(-870414668);
        this.colorNoteLabel.PaddingLeft = 6;
        // 
        // alwaysShowInTaskbarCheck
        // 
        this.alwaysShowInTaskbarCheck.BackgroundStyle.CornerType = global::DevComponents.DotNetBar.eCornerType.Square;
        this.alwaysShowInTaskbarCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.alwaysShowInTaskbarCheck, StringDecoder.Decode(-870414638));
        this.alwaysShowInTaskbarCheck.Name = StringDecoder.Decode(-870414638);
        this.alwaysShowInTaskbarCheck.Style = global::DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        // 
        // AppearanceSettingsPanel
        // 
        resources.ApplyResources(this, StringDecoder.Decode(-870413125));
        this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.alwaysShowInTaskbarCheck);
        this.Controls.Add(this.rightToLeftCheck);
        this.Controls.Add(this.rightToLeftNoteLabel);
        this.Controls.Add(this.horizontalLayoutCheck);
        this.Controls.Add(this.verticalLayoutCheck);
        this.Controls.Add(this.unreadBoldCheck);
        this.Controls.Add(this.mailViewLabel);
        this.Controls.Add(this.mailViewCombo);
        this.Controls.Add(this.autoExpandCheck);
        this.Controls.Add(this.sectionLabel);
        this.Controls.Add(this.saveThemeButton);
        this.Controls.Add(this.loadThemeButton);
        this.Controls.Add(this.customizeButton);
        this.Controls.Add(this.trayIconTree);
        this.Controls.Add(this.colorSchemeLabel);
        this.Controls.Add(this.colorSchemeCombo);
        this.Controls.Add(this.tintPicker);
        this.Controls.Add(this.tintNoteLabel);
        this.Controls.Add(this.colorNoteLabel);
        this.Name = StringDecoder.Decode(-870383822);
        ((System.ComponentModel.ISupportInitialize)(this.trayIconTree)).EndInit();
        this.ResumeLayout(false);

    }
}
