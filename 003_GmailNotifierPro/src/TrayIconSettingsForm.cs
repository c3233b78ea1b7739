/*
 * Provides a settings page where the user picks the tray icon, the error icon, the text colour,
 * and the font style, size and X/Y offsets for two text slots, with live previews. The constructor
 * builds combo binders, copies values from the given TrayIconSettings into the controls while a
 * loading flag is set, then renders the previews once. Every control change goes to UpdatePreview.
 * UpdatePreview calls BuildSettings to turn the controls into a fresh TrayIconSettings and renders
 * sample images through TrayIconFactory. Custom icons picked with the Browse buttons are written
 * onto the settings object passed to the constructor, and BuildSettings copies them out only when
 * Custom is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using BelroRia;

internal sealed class TrayIconSettingsForm : BaseUserControl
{
    public TrayIconSettingsForm(TrayIconSettings trayIconSettings)
    {
        // Controls must exist before translations, binders and value assignments below can touch
        // them.
        this.InitializeComponent();
        this.ApplyTranslations();
        this.iconFactory = new TrayIconFactory();
        this.settings = trayIconSettings;
        // Setting control values below raises ValueChanged, SelectedIndexChanged and
        // SelectedColorChanged, which all reach UpdatePreview. This flag makes UpdatePreview
        // return early until every control holds its loaded value, so no preview is built from
        // half-loaded inputs.
        this.loading = true;
        // Each item pairs what the combo shows with the enum value GetSelectedValue returns. That
        // display is an icon image, or translated text for the Custom entry.
        this.trayIconBinder = new ComboBinder<TrayIcon>(this.iconComboBox, new ComboItem<TrayIcon>[]
        {
            new ComboItem<TrayIcon>(TrayIconFactory.RedNoMailIcon, TrayIcon.RedNoMail),
            new ComboItem<TrayIcon>(TrayIconFactory.DefaultIcon, TrayIcon.ClassicNoMail),
            new ComboItem<TrayIcon>(TrayIconFactory.RedMailIcon, TrayIcon.RedMail),
            new ComboItem<TrayIcon>(TrayIconFactory.GrayNoMailIcon, TrayIcon.GrayNoMail),
            new ComboItem<TrayIcon>(TrayIconFactory.GrayMailIcon, TrayIcon.GrayMail),
            new ComboItem<TrayIcon>(TrayIconFactory.BlueNoMailIcon, TrayIcon.BlueNoMail),
            new ComboItem<TrayIcon>(TrayIconFactory.BlueMailIcon, TrayIcon.BlueMail),
            new ComboItem<TrayIcon>(TrayIconFactory.BlackNoMailIcon, TrayIcon.BlackNoMail),
            new ComboItem<TrayIcon>(TrayIconFactory.BlackMailIcon, TrayIcon.BlackMail),
            new ComboItem<TrayIcon>(TrayIconFactory.SquareNoMailIcon, TrayIcon.SquareNoMail),
            new ComboItem<TrayIcon>(TrayIconFactory.SquareDisabledNoMailIcon, TrayIcon.SquareDisabledNoMail),
            new ComboItem<TrayIcon>(ResourceLocalizer.Translate(LStrings.Custom, false), TrayIcon.Custom)
        });
        this.errorIconBinder = new ComboBinder<TrayErrorIcon>(this.errorIconComboBox, new ComboItem<TrayErrorIcon>[]
        {
            new ComboItem<TrayErrorIcon>(TrayIconFactory.ErrorIcon, TrayErrorIcon.WarningTriangle),
            new ComboItem<TrayErrorIcon>(ResourceLocalizer.Translate(LStrings.Custom, false), TrayErrorIcon.Custom)
        });
        this.oneTextFontBinder = new ComboBinder<TrayFontStyle>(this.oneTextFontComboBox, new ComboItem<TrayFontStyle>[]
        {
            new ComboItem<TrayFontStyle>(ResourceLocalizer.Translate(LStrings.FontNormal, false), TrayFontStyle.Normal),
            new ComboItem<TrayFontStyle>(ResourceLocalizer.Translate(LStrings.FontBold, false), TrayFontStyle.Bold)
        });
        this.twoTextFontBinder = new ComboBinder<TrayFontStyle>(this.twoTextFontComboBox, new ComboItem<TrayFontStyle>[]
        {
            new ComboItem<TrayFontStyle>(ResourceLocalizer.Translate(LStrings.FontNormal, false), TrayFontStyle.Normal),
            new ComboItem<TrayFontStyle>(ResourceLocalizer.Translate(LStrings.FontBold, false), TrayFontStyle.Bold)
        });
        this.trayIconBinder.SelectValue(this.settings.TrayIcon);
        this.errorIconBinder.SelectValue(this.settings.TrayErrorIcon);
        // Text colour, font, size and offsets are editable only in the DisabledMail and
        // EnabledMail tray states. UpdatePreview likewise draws previews only for those two
        // states.
        bool enabled = this.settings.TrayState == TrayState.DisabledMail || this.settings.TrayState == TrayState.EnabledMail;
        this.TextColorButton.SelectedColor = this.settings.TextColor.Color;
        this.oneTextFontBinder.SelectValue(trayIconSettings.OneText.TrayFontStyle);
        this.oneTextSizeInput.Value = trayIconSettings.OneText.Size;
        this.oneTextXOffsetInput.Value = trayIconSettings.OneText.Xoffset;
        this.oneTextYOffsetInput.Value = trayIconSettings.OneText.Yoffset;
        this.twoTextFontBinder.SelectValue(trayIconSettings.TwoText.TrayFontStyle);
        this.twoTextSizeInput.Value = trayIconSettings.TwoText.Size;
        this.twoTextXOffsetInput.Value = trayIconSettings.TwoText.Xoffset;
        this.twoTextYOffsetInput.Value = trayIconSettings.TwoText.Yoffset;
        this.TextColorButton.Enabled = enabled;
        this.oneTextFontComboBox.Enabled = enabled;
        this.oneTextSizeInput.Enabled = enabled;
        this.oneTextXOffsetInput.Enabled = enabled;
        this.oneTextYOffsetInput.Enabled = enabled;
        this.twoTextFontComboBox.Enabled = enabled;
        this.twoTextSizeInput.Enabled = enabled;
        this.twoTextXOffsetInput.Enabled = enabled;
        this.twoTextYOffsetInput.Enabled = enabled;
        // The flag is cleared before the one explicit refresh, because every event raised during
        // loading was ignored.
        this.loading = false;
        this.UpdatePreview();
    }

    /// <summary>
    /// Builds a new settings object from the controls' current values rather than editing the
    /// stored one. TrayState has no control on this page, so it is carried over from the stored
    /// settings.
    /// </summary>
    public TrayIconSettings BuildSettings()
    {
        TrayIconSettings trayIconSettings = new TrayIconSettings();
        trayIconSettings.OneText.TrayFontStyle = this.oneTextFontBinder.GetSelectedValue();
        trayIconSettings.OneText.Size = this.oneTextSizeInput.Value;
        trayIconSettings.OneText.Xoffset = this.oneTextXOffsetInput.Value;
        trayIconSettings.OneText.Yoffset = this.oneTextYOffsetInput.Value;
        trayIconSettings.TwoText.TrayFontStyle = this.twoTextFontBinder.GetSelectedValue();
        trayIconSettings.TwoText.Size = this.twoTextSizeInput.Value;
        trayIconSettings.TwoText.Xoffset = this.twoTextXOffsetInput.Value;
        trayIconSettings.TwoText.Yoffset = this.twoTextYOffsetInput.Value;
        trayIconSettings.TextColor.Color = this.TextColorButton.SelectedColor;
        trayIconSettings.TrayErrorIcon = this.errorIconBinder.GetSelectedValue();
        trayIconSettings.TrayIcon = this.trayIconBinder.GetSelectedValue();
        trayIconSettings.TrayState = this.settings.TrayState;
        // Custom images are copied only for a Custom selection; otherwise the new object keeps
        // whatever TrayIconSettings starts with.
        if (trayIconSettings.TrayIcon == TrayIcon.Custom)
        {
            trayIconSettings.CustomIcon = this.settings.CustomIcon;
        }
        if (trayIconSettings.TrayErrorIcon == TrayErrorIcon.Custom)
        {
            trayIconSettings.CustomErrorIcon = this.settings.CustomErrorIcon;
        }
        return trayIconSettings;
    }

    /// <summary>
    /// The generic control pass runs first, and the explicit assignments below then overwrite those
    /// labels. The icon and error-icon sections reuse the same Icon, Custom and Browse strings,
    /// with ":" or "..." appended.
    /// </summary>
    private void ApplyTranslations()
    {
        ResourceLocalizer.ApplyControlTranslations(this);
        this.TrayIconHeaderLabel.Text = ResourceLocalizer.Translate(LStrings.Icon, false);
        this.IconLabel.Text = ResourceLocalizer.Translate(LStrings.Icon, false) + ":";
        this.CustomIconLabel.Text = ResourceLocalizer.Translate(LStrings.Custom, false) + ":";
        this.BrowseIconButton.Text = ResourceLocalizer.Translate(LStrings.Browse, false) + "...";
        this.ErrorIconLabel.Text = ResourceLocalizer.Translate(LStrings.Icon, false) + ":";
        this.CustomErrorIconLabel.Text = ResourceLocalizer.Translate(LStrings.Custom, false) + ":";
        this.BrowseErrorIconButton.Text = ResourceLocalizer.Translate(LStrings.Browse, false) + "...";
        this.SizeLabel.Text = ResourceLocalizer.Translate(LStrings.Size, false);
        this.TextLabel.Text = ResourceLocalizer.Translate(LStrings.Text, false);
        this.ColorLabel.Text = ResourceLocalizer.Translate(LStrings.Color, false);
    }

    /// <summary>
    /// Re-renders the page from the current control values. It does nothing while the constructor
    /// is still loading values.
    /// </summary>
    private void UpdatePreview()
    {
        if (this.loading)
        {
            return;
        }
        TrayIcon trayIcon = this.trayIconBinder.GetSelectedValue();
        TrayErrorIcon trayErrorIcon = this.errorIconBinder.GetSelectedValue();
        // The Browse buttons and custom-image previews are active only when their combo is on
        // Custom.
        this.BrowseIconButton.Enabled = (trayIcon == TrayIcon.Custom);
        this.BrowseErrorIconButton.Enabled = (trayErrorIcon == TrayErrorIcon.Custom);
        this.CustomIconPreview.Visible = (trayIcon == TrayIcon.Custom);
        this.CustomErrorIconPreview.Visible = (trayErrorIcon == TrayErrorIcon.Custom);
        // Converting a stored custom icon to a bitmap may throw; the exception is logged and the
        // tray previews below are still rendered. With Custom selected but no icon loaded yet, the
        // preview keeps its previous image.
        try
        {
            if (trayIcon == TrayIcon.Custom && this.settings.CustomIcon != null)
            {
                this.CustomIconPreview.Image = MessageDialogs.ToBitmap(this.settings.CustomIcon);
            }
            if (trayErrorIcon == TrayErrorIcon.Custom && this.settings.CustomErrorIcon != null)
            {
                this.CustomErrorIconPreview.Image = MessageDialogs.ToBitmap(this.settings.CustomErrorIcon);
            }
        }
        catch (Exception exception)
        {
            Logger.LogException(exception, true, null);
        }
        // Previews use the unsaved control values, so edits show before they are stored.
        TrayIconSettings cool = this.BuildSettings();
        // Each state renders four images. The second argument is 9 for the Small labels and 99 for
        // the Large ones. The third argument is false for the plain labels and true for the
        // Inverted ones. The first argument is true only for DisabledMail.
        if (this.settings.TrayState == TrayState.DisabledMail)
        {
            this.DisabledSmallPreview.Image = (Image)this.iconFactory.CreateTrayIcon(true, 9, false, cool);
            this.DisabledLargePreview.Image = (Image)this.iconFactory.CreateTrayIcon(true, 99, false, cool);
            this.DisabledSmallInvertedPreview.Image = (Image)this.iconFactory.CreateTrayIcon(true, 9, true, cool);
            this.DisabledLargeInvertedPreview.Image = (Image)this.iconFactory.CreateTrayIcon(true, 99, true, cool);
            return;
        }
        // Tray states other than DisabledMail and EnabledMail leave the four preview labels
        // unchanged.
        if (this.settings.TrayState == TrayState.EnabledMail)
        {
            this.DisabledSmallPreview.Image = (Image)this.iconFactory.CreateTrayIcon(false, 9, false, cool);
            this.DisabledLargePreview.Image = (Image)this.iconFactory.CreateTrayIcon(false, 99, false, cool);
            this.DisabledSmallInvertedPreview.Image = (Image)this.iconFactory.CreateTrayIcon(false, 9, true, cool);
            this.DisabledLargeInvertedPreview.Image = (Image)this.iconFactory.CreateTrayIcon(false, 99, true, cool);
        }
    }

    public override bool IsPresentable()
    {
        return true;
    }

    private void OnIconChanged(object sender, EventArgs e)
    {
        this.UpdatePreview();
    }

    /// <summary>
    /// Rejects a file that fails the HasImageSize check with 16, leaving the current custom icon as
    /// it was. On success the image is converted to an icon and stored on the shared settings
    /// object, so the next BuildSettings and the caller's object both see it.
    /// </summary>
    private void OnBrowseIconClick(object sender, EventArgs e)
    {
        if (this.openFileDialog.ShowDialog() == DialogResult.OK)
        {
            if (!MessageDialogs.HasImageSize(this.openFileDialog.FileName, 16))
            {
                MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorImageSize, false), null);
                return;
            }
            Image image = Image.FromFile(this.openFileDialog.FileName);
            this.settings.CustomIcon = MessageDialogs.ToIcon(image);
            this.UpdatePreview();
        }
    }

    /// <summary>
    /// Works the same way as the icon browse handler but fills CustomErrorIcon. Both buttons share
    /// one openFileDialog instance.
    /// </summary>
    private void OnBrowseErrorIconClick(object sender, EventArgs e)
    {
        if (this.openFileDialog.ShowDialog() == DialogResult.OK)
        {
            if (!MessageDialogs.HasImageSize(this.openFileDialog.FileName, 16))
            {
                MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorImageSize, false), null);
                return;
            }
            Image image = Image.FromFile(this.openFileDialog.FileName);
            this.settings.CustomErrorIcon = MessageDialogs.ToIcon(image);
            this.UpdatePreview();
        }
    }

    /// <summary>
    /// Both font-style combos are wired to this handler.
    /// </summary>
    private void OnFontStyleChanged(object sender, EventArgs e)
    {
        this.UpdatePreview();
    }

    private void OnOneTextSizeChanged(object sender, EventArgs e)
    {
        this.UpdatePreview();
    }

    private void OnTwoTextSizeChanged(object sender, EventArgs e)
    {
        this.UpdatePreview();
    }

    /// <summary>
    /// Both X-offset inputs are wired here, and both Y-offset inputs share the handler below.
    /// </summary>
    private void OnXOffsetChanged(object sender, EventArgs e)
    {
        this.UpdatePreview();
    }

    private void OnYOffsetChanged(object sender, EventArgs e)
    {
        this.UpdatePreview();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the controls, applies layout and text from the resource keys, and wires every change
    /// event to a preview refresh. The text colour picker uses an inline delegate. Offset inputs
    /// are limited to -10..10 and size inputs to 6..12. The default values set here are replaced by
    /// the constructor.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(TrayIconSettingsForm));
        this.openFileDialog = new OpenFileDialog();
        this.DisabledLargeInvertedPreview = new LabelX();
        this.DisabledSmallInvertedPreview = new LabelX();
        this.DisabledLargePreview = new LabelX();
        this.DisabledSmallPreview = new LabelX();
        this.twoTextYOffsetInput = new IntegerInput();
        this.CustomIconLabel = new LabelX();
        this.ColorLabel = new LabelX();
        this.BrowseIconButton = new ButtonX();
        this.TextColorButton = new ColorPickerButton();
        this.IconLabel = new LabelX();
        this.iconComboBox = new ComboBoxEx();
        this.ErrorIconLabel = new LabelX();
        this.errorIconComboBox = new ComboBoxEx();
        this.CustomErrorIconLabel = new LabelX();
        this.BrowseErrorIconButton = new ButtonX();
        this.HeaderLabel = new LabelX();
        this.TrayIconHeaderLabel = new LabelX();
        this.TextLabel = new LabelX();
        this.OneTextFontLabel = new LabelX();
        this.OneTextColorLabel = new LabelX();
        this.oneTextFontComboBox = new ComboBoxEx();
        this.SizeLabel = new LabelX();
        this.oneTextSizeInput = new IntegerInput();
        this.twoTextSizeInput = new IntegerInput();
        this.TwoTextFontLabel = new LabelX();
        this.twoTextFontComboBox = new ComboBoxEx();
        this.TwoTextLabel = new LabelX();
        this.OneTextLabel = new LabelX();
        this.oneTextXOffsetInput = new IntegerInput();
        this.twoTextXOffsetInput = new IntegerInput();
        this.oneTextYOffsetInput = new IntegerInput();
        this.CustomIconPreview = new LabelX();
        this.CustomErrorIconPreview = new LabelX();
        ((ISupportInitialize)this.twoTextYOffsetInput).BeginInit();
        ((ISupportInitialize)this.oneTextSizeInput).BeginInit();
        ((ISupportInitialize)this.twoTextSizeInput).BeginInit();
        ((ISupportInitialize)this.oneTextXOffsetInput).BeginInit();
        ((ISupportInitialize)this.twoTextXOffsetInput).BeginInit();
        ((ISupportInitialize)this.oneTextYOffsetInput).BeginInit();
        base.SuspendLayout();
        this.openFileDialog.DefaultExt = "png";
        resources.ApplyResources(this.openFileDialog, "qf");
        this.DisabledLargeInvertedPreview.BackColor = Color.Transparent;
        this.DisabledLargeInvertedPreview.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.DisabledLargeInvertedPreview.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.DisabledLargeInvertedPreview, "qx");
        this.DisabledLargeInvertedPreview.Name = "qx";
        this.DisabledSmallInvertedPreview.BackColor = Color.Transparent;
        this.DisabledSmallInvertedPreview.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.DisabledSmallInvertedPreview.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.DisabledSmallInvertedPreview, "qy");
        this.DisabledSmallInvertedPreview.Name = "qy";
        this.DisabledLargePreview.BackColor = Color.Transparent;
        this.DisabledLargePreview.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.DisabledLargePreview.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.DisabledLargePreview, "qw");
        this.DisabledLargePreview.Name = "qw";
        this.DisabledSmallPreview.BackColor = Color.Transparent;
        this.DisabledSmallPreview.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.DisabledSmallPreview.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.DisabledSmallPreview, "qv");
        this.DisabledSmallPreview.Name = "qv";
        this.twoTextYOffsetInput.BackgroundStyle.Class = "DateTimeInputBackground";
        this.twoTextYOffsetInput.BackgroundStyle.CornerType = eCornerType.Square;
        this.twoTextYOffsetInput.ButtonFreeText.Shortcut = eShortcut.F2;
        resources.ApplyResources(this.twoTextYOffsetInput, "qu");
        this.twoTextYOffsetInput.MaxValue = 10;
        this.twoTextYOffsetInput.MinValue = -10;
        this.twoTextYOffsetInput.Name = "qu";
        this.twoTextYOffsetInput.ShowUpDown = true;
        this.twoTextYOffsetInput.Value = 10;
        this.twoTextYOffsetInput.ValueChanged += new EventHandler(this.OnYOffsetChanged);
        this.CustomIconLabel.BackColor = Color.Transparent;
        this.CustomIconLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.CustomIconLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.CustomIconLabel, "qe");
        this.CustomIconLabel.Name = "qe";
        this.ColorLabel.BackColor = Color.Transparent;
        this.ColorLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.ColorLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.ColorLabel, "qd");
        this.ColorLabel.Name = "qd";
        this.BrowseIconButton.AccessibleRole = AccessibleRole.PushButton;
        this.BrowseIconButton.AntiAlias = true;
        this.BrowseIconButton.ColorTable = eButtonColor.BlueWithBackground;
        resources.ApplyResources(this.BrowseIconButton, "pz");
        this.BrowseIconButton.Name = "pz";
        this.BrowseIconButton.Style = eDotNetBarStyle.Office2010;
        this.BrowseIconButton.Click += new EventHandler(this.OnBrowseIconClick);
        this.TextColorButton.AccessibleRole = AccessibleRole.PushButton;
        this.TextColorButton.AntiAlias = true;
        this.TextColorButton.AutoExpandOnClick = true;
        this.TextColorButton.ColorTable = eButtonColor.BlueWithBackground;
        this.TextColorButton.Image = (resources.GetObject("qa.Image") as Image);
        resources.ApplyResources(this.TextColorButton, "qa");
        this.TextColorButton.Name = "qa";
        this.TextColorButton.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
        this.TextColorButton.Style = eDotNetBarStyle.Office2010;
        this.TextColorButton.TextAlignment = eButtonTextAlignment.Left;
        this.TextColorButton.SelectedColorChanged += delegate(object sender, EventArgs e)
        {
            this.UpdatePreview();
        };
        this.IconLabel.BackColor = Color.Transparent;
        this.IconLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.IconLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.IconLabel, "qb");
        this.IconLabel.Name = "qb";
        this.iconComboBox.DrawMode = DrawMode.OwnerDrawFixed;
        this.iconComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.iconComboBox.FocusCuesEnabled = false;
        this.iconComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.iconComboBox, "qc");
        this.iconComboBox.Name = "qc";
        this.iconComboBox.Style = eDotNetBarStyle.Office2010;
        this.iconComboBox.SelectedIndexChanged += new EventHandler(this.OnIconChanged);
        this.ErrorIconLabel.BackColor = Color.Transparent;
        this.ErrorIconLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.ErrorIconLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.ErrorIconLabel, "qg");
        this.ErrorIconLabel.Name = "qg";
        this.errorIconComboBox.DrawMode = DrawMode.OwnerDrawFixed;
        this.errorIconComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.errorIconComboBox.FocusCuesEnabled = false;
        this.errorIconComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.errorIconComboBox, "qh");
        this.errorIconComboBox.Name = "qh";
        this.errorIconComboBox.Style = eDotNetBarStyle.Office2010;
        this.errorIconComboBox.SelectedIndexChanged += new EventHandler(this.OnIconChanged);
        this.CustomErrorIconLabel.BackColor = Color.Transparent;
        this.CustomErrorIconLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.CustomErrorIconLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.CustomErrorIconLabel, "qi");
        this.CustomErrorIconLabel.Name = "qi";
        this.BrowseErrorIconButton.AccessibleRole = AccessibleRole.PushButton;
        this.BrowseErrorIconButton.AntiAlias = true;
        this.BrowseErrorIconButton.ColorTable = eButtonColor.BlueWithBackground;
        resources.ApplyResources(this.BrowseErrorIconButton, "qj");
        this.BrowseErrorIconButton.Name = "qj";
        this.BrowseErrorIconButton.Style = eDotNetBarStyle.Office2010;
        this.BrowseErrorIconButton.Click += new EventHandler(this.OnBrowseErrorIconClick);
        resources.ApplyResources(this.HeaderLabel, "qk");
        this.HeaderLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.HeaderLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.HeaderLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.HeaderLabel.ForeColor = Color.DarkSlateGray;
        this.HeaderLabel.Name = "qk";
        this.HeaderLabel.PaddingLeft = 6;
        this.TrayIconHeaderLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.TrayIconHeaderLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.TrayIconHeaderLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.TrayIconHeaderLabel, "ql");
        this.TrayIconHeaderLabel.ForeColor = Color.DarkSlateGray;
        this.TrayIconHeaderLabel.Name = "ql";
        this.TrayIconHeaderLabel.PaddingLeft = 6;
        resources.ApplyResources(this.TextLabel, "qm");
        this.TextLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.TextLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.TextLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.TextLabel.ForeColor = Color.DarkSlateGray;
        this.TextLabel.Name = "qm";
        this.TextLabel.PaddingLeft = 6;
        this.OneTextFontLabel.BackColor = Color.Transparent;
        this.OneTextFontLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.OneTextFontLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.OneTextFontLabel, "rb");
        this.OneTextFontLabel.Name = "rb";
        this.OneTextColorLabel.BackColor = Color.Transparent;
        this.OneTextColorLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.OneTextColorLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.OneTextColorLabel, "rc");
        this.OneTextColorLabel.Name = "rc";
        this.oneTextFontComboBox.DrawMode = DrawMode.OwnerDrawFixed;
        this.oneTextFontComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.oneTextFontComboBox.FocusCuesEnabled = false;
        this.oneTextFontComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.oneTextFontComboBox, "qn");
        this.oneTextFontComboBox.Name = "qn";
        this.oneTextFontComboBox.Style = eDotNetBarStyle.Office2010;
        this.oneTextFontComboBox.SelectedIndexChanged += new EventHandler(this.OnFontStyleChanged);
        this.SizeLabel.BackColor = Color.Transparent;
        this.SizeLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.SizeLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.SizeLabel, "rd");
        this.SizeLabel.Name = "rd";
        this.oneTextSizeInput.BackgroundStyle.Class = "DateTimeInputBackground";
        this.oneTextSizeInput.BackgroundStyle.CornerType = eCornerType.Square;
        this.oneTextSizeInput.ButtonFreeText.Shortcut = eShortcut.F2;
        resources.ApplyResources(this.oneTextSizeInput, "qo");
        this.oneTextSizeInput.MaxValue = 12;
        this.oneTextSizeInput.MinValue = 6;
        this.oneTextSizeInput.Name = "qo";
        this.oneTextSizeInput.ShowUpDown = true;
        this.oneTextSizeInput.Value = 10;
        this.oneTextSizeInput.ValueChanged += new EventHandler(this.OnOneTextSizeChanged);
        this.twoTextSizeInput.BackgroundStyle.Class = "DateTimeInputBackground";
        this.twoTextSizeInput.BackgroundStyle.CornerType = eCornerType.Square;
        this.twoTextSizeInput.ButtonFreeText.Shortcut = eShortcut.F2;
        resources.ApplyResources(this.twoTextSizeInput, "qp");
        this.twoTextSizeInput.MaxValue = 12;
        this.twoTextSizeInput.MinValue = 6;
        this.twoTextSizeInput.Name = "qp";
        this.twoTextSizeInput.ShowUpDown = true;
        this.twoTextSizeInput.Value = 10;
        this.twoTextSizeInput.ValueChanged += new EventHandler(this.OnTwoTextSizeChanged);
        this.TwoTextFontLabel.BackColor = Color.Transparent;
        this.TwoTextFontLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.TwoTextFontLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.TwoTextFontLabel, "re");
        this.TwoTextFontLabel.Name = "re";
        this.twoTextFontComboBox.DrawMode = DrawMode.OwnerDrawFixed;
        this.twoTextFontComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.twoTextFontComboBox.FocusCuesEnabled = false;
        this.twoTextFontComboBox.FormattingEnabled = true;
        resources.ApplyResources(this.twoTextFontComboBox, "qq");
        this.twoTextFontComboBox.Name = "qq";
        this.twoTextFontComboBox.Style = eDotNetBarStyle.Office2010;
        this.twoTextFontComboBox.SelectedIndexChanged += new EventHandler(this.OnFontStyleChanged);
        this.TwoTextLabel.BackColor = Color.Transparent;
        this.TwoTextLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.TwoTextLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.TwoTextLabel, "rf");
        this.TwoTextLabel.Name = "rf";
        this.OneTextLabel.BackColor = Color.Transparent;
        this.OneTextLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.OneTextLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.OneTextLabel, "rg");
        this.OneTextLabel.Name = "rg";
        this.oneTextXOffsetInput.BackgroundStyle.Class = "DateTimeInputBackground";
        this.oneTextXOffsetInput.BackgroundStyle.CornerType = eCornerType.Square;
        this.oneTextXOffsetInput.ButtonFreeText.Shortcut = eShortcut.F2;
        resources.ApplyResources(this.oneTextXOffsetInput, "qr");
        this.oneTextXOffsetInput.MaxValue = 10;
        this.oneTextXOffsetInput.MinValue = -10;
        this.oneTextXOffsetInput.Name = "qr";
        this.oneTextXOffsetInput.ShowUpDown = true;
        this.oneTextXOffsetInput.Value = 10;
        this.oneTextXOffsetInput.ValueChanged += new EventHandler(this.OnXOffsetChanged);
        this.twoTextXOffsetInput.BackgroundStyle.Class = "DateTimeInputBackground";
        this.twoTextXOffsetInput.BackgroundStyle.CornerType = eCornerType.Square;
        this.twoTextXOffsetInput.ButtonFreeText.Shortcut = eShortcut.F2;
        resources.ApplyResources(this.twoTextXOffsetInput, "qs");
        this.twoTextXOffsetInput.MaxValue = 10;
        this.twoTextXOffsetInput.MinValue = -10;
        this.twoTextXOffsetInput.Name = "qs";
        this.twoTextXOffsetInput.ShowUpDown = true;
        this.twoTextXOffsetInput.Value = 10;
        this.twoTextXOffsetInput.ValueChanged += new EventHandler(this.OnXOffsetChanged);
        this.oneTextYOffsetInput.BackgroundStyle.Class = "DateTimeInputBackground";
        this.oneTextYOffsetInput.BackgroundStyle.CornerType = eCornerType.Square;
        this.oneTextYOffsetInput.ButtonFreeText.Shortcut = eShortcut.F2;
        resources.ApplyResources(this.oneTextYOffsetInput, "qt");
        this.oneTextYOffsetInput.MaxValue = 10;
        this.oneTextYOffsetInput.MinValue = -10;
        this.oneTextYOffsetInput.Name = "qt";
        this.oneTextYOffsetInput.ShowUpDown = true;
        this.oneTextYOffsetInput.Value = 10;
        this.oneTextYOffsetInput.ValueChanged += new EventHandler(this.OnYOffsetChanged);
        this.CustomIconPreview.BackColor = Color.Transparent;
        this.CustomIconPreview.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.CustomIconPreview.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.CustomIconPreview, "qz");
        this.CustomIconPreview.Name = "qz";
        this.CustomErrorIconPreview.BackColor = Color.Transparent;
        this.CustomErrorIconPreview.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.CustomErrorIconPreview.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.CustomErrorIconPreview, "ra");
        this.CustomErrorIconPreview.Name = "ra";
        resources.ApplyResources(this, "$this");
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(this.CustomErrorIconPreview);
        base.Controls.Add(this.CustomIconPreview);
        base.Controls.Add(this.DisabledLargeInvertedPreview);
        base.Controls.Add(this.DisabledSmallInvertedPreview);
        base.Controls.Add(this.DisabledLargePreview);
        base.Controls.Add(this.DisabledSmallPreview);
        base.Controls.Add(this.twoTextYOffsetInput);
        base.Controls.Add(this.oneTextYOffsetInput);
        base.Controls.Add(this.twoTextXOffsetInput);
        base.Controls.Add(this.oneTextXOffsetInput);
        base.Controls.Add(this.OneTextLabel);
        base.Controls.Add(this.TwoTextLabel);
        base.Controls.Add(this.twoTextFontComboBox);
        base.Controls.Add(this.TwoTextFontLabel);
        base.Controls.Add(this.twoTextSizeInput);
        base.Controls.Add(this.oneTextSizeInput);
        base.Controls.Add(this.SizeLabel);
        base.Controls.Add(this.oneTextFontComboBox);
        base.Controls.Add(this.OneTextColorLabel);
        base.Controls.Add(this.OneTextFontLabel);
        base.Controls.Add(this.TextLabel);
        base.Controls.Add(this.TrayIconHeaderLabel);
        base.Controls.Add(this.HeaderLabel);
        base.Controls.Add(this.CustomErrorIconLabel);
        base.Controls.Add(this.BrowseErrorIconButton);
        base.Controls.Add(this.ErrorIconLabel);
        base.Controls.Add(this.errorIconComboBox);
        base.Controls.Add(this.CustomIconLabel);
        base.Controls.Add(this.ColorLabel);
        base.Controls.Add(this.BrowseIconButton);
        base.Controls.Add(this.TextColorButton);
        base.Controls.Add(this.IconLabel);
        base.Controls.Add(this.iconComboBox);
        base.Name = "TrayIconForm";
        ((ISupportInitialize)this.twoTextYOffsetInput).EndInit();
        ((ISupportInitialize)this.oneTextSizeInput).EndInit();
        ((ISupportInitialize)this.twoTextSizeInput).EndInit();
        ((ISupportInitialize)this.oneTextXOffsetInput).EndInit();
        ((ISupportInitialize)this.twoTextXOffsetInput).EndInit();
        ((ISupportInitialize)this.oneTextYOffsetInput).EndInit();
        base.ResumeLayout(false);
    }

    /// <summary>
    /// This is the object passed to the constructor, not a copy. The Browse handlers write custom
    /// icons onto it, and its TrayState decides which controls are enabled and which previews are
    /// drawn.
    /// </summary>
    private TrayIconSettings settings;

    private ComboBinder<TrayIcon> trayIconBinder;

    private ComboBinder<TrayErrorIcon> errorIconBinder;

    private ComboBinder<TrayFontStyle> oneTextFontBinder;

    private ComboBinder<TrayFontStyle> twoTextFontBinder;

    /// <summary>
    /// Renders the preview images from a TrayIconSettings built by BuildSettings.
    /// </summary>
    private TrayIconFactory iconFactory;

    /// <summary>
    /// While true, UpdatePreview returns immediately; it is true only during the constructor's
    /// value loading.
    /// </summary>
    private bool loading;

    private IContainer components;

    internal ButtonX BrowseIconButton;

    internal ColorPickerButton TextColorButton;

    internal LabelX IconLabel;

    private ComboBoxEx iconComboBox;

    internal LabelX ColorLabel;

    internal LabelX CustomIconLabel;

    private OpenFileDialog openFileDialog;

    internal LabelX ErrorIconLabel;

    private ComboBoxEx errorIconComboBox;

    internal LabelX CustomErrorIconLabel;

    internal ButtonX BrowseErrorIconButton;

    internal LabelX HeaderLabel;

    internal LabelX TrayIconHeaderLabel;

    internal LabelX TextLabel;

    private ComboBoxEx oneTextFontComboBox;

    private IntegerInput oneTextSizeInput;

    private IntegerInput twoTextSizeInput;

    private ComboBoxEx twoTextFontComboBox;

    private IntegerInput oneTextXOffsetInput;

    private IntegerInput twoTextXOffsetInput;

    private IntegerInput oneTextYOffsetInput;

    private IntegerInput twoTextYOffsetInput;

    /// <summary>
    /// The four Disabled* preview labels are used for both the DisabledMail and EnabledMail states.
    /// </summary>
    internal LabelX DisabledSmallPreview;

    internal LabelX DisabledLargePreview;

    internal LabelX DisabledLargeInvertedPreview;

    internal LabelX DisabledSmallInvertedPreview;

    internal LabelX CustomIconPreview;

    internal LabelX CustomErrorIconPreview;

    public LabelX OneTextFontLabel;

    public LabelX OneTextColorLabel;

    public LabelX SizeLabel;

    public LabelX TwoTextFontLabel;

    public LabelX TwoTextLabel;

    public LabelX OneTextLabel;
}
