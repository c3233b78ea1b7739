/*
 * Provides the settings page where the user lists, creates, edits, removes, previews, imports and
 * exports notification popup themes. The constructor builds four combo binders, opens an edit
 * session on the provider returned by GetHotkeyManager, and fills the tree with one node per
 * theme, each node carrying its Theme in Tag. Selecting a node copies that theme into the controls
 * while ignoreEvents is set; after that, a change in any editing control runs UpdateTheme, which
 * writes all the controls back into the selected theme, passes it to the provider, and redraws and
 * re-sorts its node. RefreshUI enables or disables dependent controls from the background-image
 * and sound choices, PrepareDisplay commits the edit session, and FinalizePresentation closes any
 * open preview window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using GmailNotifierPro.Properties;
using GmailNotifierPro.PluginInterface;
using GmailNotifierPro;
using BelroRia;

internal sealed class ThemeOptionsForm : BaseUserControl
{
    /// <summary>
    /// Set while InstalledDataGridView_DataSelectionChanged loads a theme into the controls, so the
    /// change events those assignments raise do not run UpdateTheme and write a half-loaded mix of
    /// old and new values back into the theme.
    /// </summary>
    private bool ignoreEvents;

    /// <summary>
    /// Holds the themes being edited; BeginEdit in the constructor and CommitEdit in PrepareDisplay
    /// bracket the edit session.
    /// </summary>
    private ThemeProvider dataManager;

    /// <summary>
    /// Maps the entries of CIncBox to PopupShape values, so handlers read and select enum values
    /// instead of list indices.
    /// </summary>
    private ComboBinder<PopupShape> shapeHelper;

    private ComboBinder<PopupBackgroundImage> popupBgHelper;

    private ComboBinder<PopupBackgroundImagePosition> popupBgPosHelper;

    private ComboBinder<SoundType> soundTypeHelper;

    /// <summary>
    /// The open preview window, or null when none is shown; previewButton_Click replaces it and
    /// FinalizePresentation closes it.
    /// </summary>
    private AlertSettingsPanel colorForm;

    private System.ComponentModel.IContainer components;
    private AdvTree InstalledDataGridView;
    private NodeConnector nodeConnector;
    private ElementStyle elementStyle;
    private TextBoxX txtThemeName;
    private IntegerInput CBorderWidth;
    private OpenFileDialog wavFileDlg;
    private ComboBoxEx CIncBox;
    private TextBoxX SoundFileTextBox;
    private Slider CTransparency_Slide;
    private SuperTooltip toolTipTheme_info;
    internal ButtonX addButton;
    internal ColorPickerButton textColorPicker;
    internal ColorPickerButton borderColorPicker;
    internal ColorPickerButton gradientBottomPicker;
    internal ColorPickerButton gradientTopPicker;
    internal ButtonX removeButton;
    internal LabelX gradientLabel;
    internal ButtonX previewButton;
    internal CheckBoxX transparencyCheck;
    internal LabelX angleLabel;
    internal LabelX themesLabel;
    internal LabelX shapeLabel;
    internal LabelX soundFileLabel;
    internal LabelX soundLabel;
    internal LabelX colorsLabel;
    internal LabelX borderLabel;
    internal ButtonX browseSoundButton;
    internal LabelX borderColorLabel;
    internal CheckBoxX waveFileCheck;
    internal LabelX tooltipLabel;
    internal LabelX textColorLabel;
    private IntegerInput CAngle;
    internal ButtonX browseBackgroundButton;
    private TextBoxX CBgImgFile;
    internal LabelX backgroundFileLabel;
    private ComboBoxEx CBgPosition;
    internal LabelX positionLabel;
    private PanelEx LPanel;
    internal LabelX backgroundLabel;
    private ComboBoxEx CImgBgImage;
    private OpenFileDialog bgImageFileDlg;
    internal ButtonX exportButton;
    internal ButtonX importButton;
    private SaveFileDialog saveFileDialog;
    private OpenFileDialog openFileDialog;
    private ComboBoxEx CSoundType;
    internal LabelX soundNotificationLabel;

    public ThemeOptionsForm()
    {
        InitializeComponent();

        // Re-applies the panel style each time the application theme changes, so LPanel follows
        // the current look.
        MainApplicationContext.GetInstance().GetTrayIcon().AddThemeChangedHandler(delegate(object sender, EventArgs e)
        {
            RefreshControls();
        });

        // Translates the designer-placed controls; the combo entries below get their captions from
        // their own item lists.
        Localize();

        shapeHelper = new ComboBinder<PopupShape>(CIncBox, new ComboItem<PopupShape>[] {
            new ComboItem<PopupShape>(ResourceLocalizer.Translate(LStrings.PopupShapeRound, false),PopupShape.Round),
            new ComboItem<PopupShape>(ResourceLocalizer.Translate(LStrings.PopupShapeMoreRounded, false),PopupShape.MoreRound),
            new ComboItem<PopupShape>(ResourceLocalizer.Translate(LStrings.PopupShapeSquare, false),PopupShape.Square)
            });

        // The None entry disables the position combo, and only the Custom entry enables the image
        // file box and its browse button (see RefreshUI).
        popupBgHelper = new ComboBinder<PopupBackgroundImage>(CImgBgImage, new ComboItem<PopupBackgroundImage>[] {
            new ComboItem<PopupBackgroundImage>(ResourceLocalizer.Translate(LStrings.None, false),PopupBackgroundImage.None),
            new ComboItem<PopupBackgroundImage>(ResourceStrings.GetText08(),PopupBackgroundImage.BlueSteel),
            new ComboItem<PopupBackgroundImage>(ResourceStrings.GetText09(),PopupBackgroundImage.Dawn),
            new ComboItem<PopupBackgroundImage>(ResourceStrings.GetText10(),PopupBackgroundImage.Envelope),
            new ComboItem<PopupBackgroundImage>(ResourceStrings.GetText11(),PopupBackgroundImage.Frozen),
            new ComboItem<PopupBackgroundImage>(ResourceStrings.GetText12(),PopupBackgroundImage.MindsEye),
            new ComboItem<PopupBackgroundImage>(ResourceStrings.GetText13(),PopupBackgroundImage.Night),
            new ComboItem<PopupBackgroundImage>(ResourceStrings.GetText14(),PopupBackgroundImage.Photosynthesis),
            new ComboItem<PopupBackgroundImage>(ResourceStrings.GetText15(),PopupBackgroundImage.Theater),
            new ComboItem<PopupBackgroundImage>(ResourceLocalizer.Translate(LStrings.Custom, false)+"...",PopupBackgroundImage.Custom)
            });

        popupBgPosHelper = new ComboBinder<PopupBackgroundImagePosition>(CBgPosition, new ComboItem<PopupBackgroundImagePosition>[] {
            new ComboItem<PopupBackgroundImagePosition>(ResourceLocalizer.Translate(LStrings.ImageStretch, false), PopupBackgroundImagePosition.Stretch),
            new ComboItem<PopupBackgroundImagePosition>(ResourceLocalizer.Translate(LStrings.ImageCenter, false),PopupBackgroundImagePosition.Center),
            new ComboItem<PopupBackgroundImagePosition>(ResourceLocalizer.Translate(LStrings.ImageTile, false),PopupBackgroundImagePosition.Tile),
            new ComboItem<PopupBackgroundImagePosition>(ResourceLocalizer.Translate(LStrings.ImageFill, false),PopupBackgroundImagePosition.Fill)
            });

        // The file box and browse button are enabled only for SoundType.Custom, and only while
        // waveFileCheck is unchecked.
        soundTypeHelper = new ComboBinder<SoundType>(CSoundType, new ComboItem<SoundType>[] {
            new ComboItem<SoundType>(ResourceLocalizer.Translate(LStrings.None, false),SoundType.None),
            new ComboItem<SoundType>("Classic: Short",SoundType.N1),
            new ComboItem<SoundType>("Classic: Long",SoundType.N2),
            new ComboItem<SoundType>("Classic: Choral",SoundType.N3),
            new ComboItem<SoundType>(ResourceLocalizer.Translate(LStrings.Custom, false),SoundType.Custom)
            });

        dataManager = MainApplicationContext.GetInstance().GetHotkeyManager();
        // The edit session is opened before the list is loaded, because the list is read from
        // GetEditThemesSorted.
        dataManager.BeginEdit();

        LoadInstalledDataGridView();
        RefreshControls();
    }

    /// <summary>
    /// Sets generic translations first, then overrides chosen captions, adding "..." to browse
    /// buttons and ":" to field labels. The tooltip text lookup casts the entry registered for
    /// tooltipLabel in InitializeComponent, so this must run after that method.
    /// </summary>
    private void Localize()
    {
        ResourceLocalizer.ApplyControlTranslations(this);
        addButton.Text = ResourceLocalizer.Translate(LStrings.Add, false);
        removeButton.Text = ResourceLocalizer.Translate(LStrings.Remove, false);
        browseSoundButton.Text = ResourceLocalizer.Translate(LStrings.Browse, false) + "...";
        browseBackgroundButton.Text = ResourceLocalizer.Translate(LStrings.Browse, false) + "...";
        backgroundLabel.Text = ResourceLocalizer.Translate(LStrings.BackgroundImage, false) + ":";
        positionLabel.Text = ResourceLocalizer.Translate(LStrings.BackgroundImagePosition, false) + ":";
        backgroundFileLabel.Text = ResourceLocalizer.Translate(LStrings.BackgroundImageFile, false) + ":";
        importButton.Tooltip = ResourceLocalizer.Translate(LStrings.LoadFromFileBtn, false);
        exportButton.Tooltip = ResourceLocalizer.Translate(LStrings.SaveToFileBtn, false);
        soundLabel.Text = ResourceLocalizer.Translate(LStrings.SoundNotification, false);
        soundNotificationLabel.Text = ResourceLocalizer.Translate(LStrings.SoundNotification, false) + ":";
        bgImageFileDlg.Filter = ResourceLocalizer.Translate(LStrings.Images, false) + " (*.bmp;*.jpg;*.jpeg;*.png;*.gif)|*.bmp;*.jpg;*.jpeg;*.png;*.gif";
        ((SuperTooltipInfo)toolTipTheme_info.SuperTooltipInfoTable[tooltipLabel]).HeaderText = ResourceLocalizer.Translate(LStrings.ToolTipThemeInfo, false);
        ((SuperTooltipInfo)toolTipTheme_info.SuperTooltipInfoTable[tooltipLabel]).BodyText = ResourceLocalizer.Translate(LStrings.ToolTipThemeInfoText, true);
    }

    private void RefreshControls()
    {
        LayoutHelper.ApplyPanelStyle(LPanel);
    }

    /// <summary>
    /// Selecting the first node raises the selection handler, which fills the controls; with an
    /// empty list nothing is selected and the controls keep their designer defaults.
    /// </summary>
    public override void Detect()
    {
        if (InstalledDataGridView.Nodes.Count > 0)
        {
            InstalledDataGridView.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// Each node keeps its Theme in Tag, which the other handlers cast back. The preview image is
    /// rendered at 12 by 16. Sorting after every add moves nodes, so callers locate a node by theme
    /// ID rather than by its position.
    /// </summary>
    private void AddInstalled(Theme theme)
    {
        Node themeNode = new Node();
        themeNode.Image = dataManager.RenderThemePreview(theme, 12, 16);
        themeNode.Text = theme.Name;
        themeNode.Tag = theme;
        
        InstalledDataGridView.Nodes.Add(themeNode);
        InstalledDataGridView.Nodes.Sort();
    }

    public override void PrepareDisplay()
    {
        dataManager.CommitEdit();
    }

    public override void FinalizePresentation()
    {
        if (colorForm != null)
        {
            colorForm.Close();
            colorForm = null;
        }
    }

    /// <summary>
    /// Clears and rebuilds the whole tree; because AddInstalled sorts after each add, a list of n
    /// themes is sorted n times.
    /// </summary>
    private void LoadInstalledDataGridView()
    {
        List<Theme> themes = dataManager.GetEditThemesSorted();
        InstalledDataGridView.Nodes.Clear();
        foreach (Theme theme in themes)
        {
            AddInstalled(theme);
        }
    }

    /// <summary>
    /// Creates a copy of the default theme and adds it to the edit set. The name is built from
    /// theme.ID afterwards, so an ID of 7 gives "Theme #7". Clearing both custom flags makes the
    /// new theme start with the checkboxes checked, meaning default transparency and sound.
    /// </summary>
    private void addButton_Click(object sender, EventArgs e)
    {
        Theme theme = dataManager.CreateEditCopyOfDefault();
        dataManager.AddEditTheme(theme);
        theme.Name = "Theme #" + theme.ID;
        theme.TransparancyCustom = false;
        theme.WaveFileCustom = false;
        // The rebuilt and sorted list no longer matches insertion order, so the loop below finds
        // the new node by ID and selects it; the name box is then focused with its text selected,
        // ready to be overtyped.
        LoadInstalledDataGridView();

        foreach (Node node in InstalledDataGridView.Nodes)
        {
            if (((Theme)node.Tag).ID == theme.ID)
            {
                InstalledDataGridView.SelectedIndex = node.Index;
            }
        }

        txtThemeName.Focus();
        txtThemeName.SelectAll();
    }

    private void InstalledDataGridView_SelectedIndexChanged(object sender, EventArgs e)
    {
        InstalledDataGridView_DataSelectionChanged();
    }

    /// <summary>
    /// With no selected node the controls are left as they are and only RefreshUI runs.
    /// </summary>
    private void InstalledDataGridView_DataSelectionChanged()
    {
        Node node = InstalledDataGridView.SelectedNode;
        if (node != null)
        {
            ignoreEvents = true;

            Theme theme = node.Tag as Theme;              

            txtThemeName.Text = theme.Name;
            gradientTopPicker.SelectedColor = theme.GradientTop.Color;
            gradientBottomPicker.SelectedColor = theme.GradientBottom.Color;
            borderColorPicker.SelectedColor = theme.BorderColor.Color;
            textColorPicker.SelectedColor = theme.TextColor.Color;
            CAngle.Value = theme.GradientAngle;
            CBorderWidth.Value = theme.BorderThickness;
            shapeHelper.SelectValue(theme.PopupShape);
            popupBgHelper.SelectValue(theme.BackgroundImage);
            popupBgPosHelper.SelectValue(theme.BackgroundImagePosition);
            CBgImgFile.Text = theme.BackgroundImageFile;
            // The checkboxes are inverted: checked means the theme uses the default, and unchecked
            // means the custom value applies.
            transparencyCheck.Checked = !theme.TransparancyCustom;
            CTransparency_Slide.Enabled = theme.TransparancyCustom;
            CTransparency_Slide.Value = theme.TransparancyDisplay;
            waveFileCheck.Checked = !theme.WaveFileCustom;
            soundTypeHelper.SelectValue(theme.SoundNotificationType);
            // These enable states are set here, but RefreshUI at the end recomputes them from
            // waveFileCheck and the sound type, and its result is the one that stays.
            CSoundType.Enabled = theme.WaveFileCustom;
            SoundFileTextBox.Enabled = theme.WaveFileCustom;
            browseSoundButton.Enabled = theme.WaveFileCustom;
            SoundFileTextBox.Text = theme.WaveFile;
            // For the default theme the custom-value checkboxes, the remove button and the name
            // box are disabled, so its name and these flags cannot be changed from this page.
            transparencyCheck.Enabled = !theme.IsDefault;
            waveFileCheck.Enabled = !theme.IsDefault;
            removeButton.Enabled = !theme.IsDefault;
            txtThemeName.Enabled = !theme.IsDefault;


            ignoreEvents = false;
        }

        // Runs after ignoreEvents is cleared so the enabled states follow the values just loaded.
        RefreshUI();
    }

    private void gradientTopPicker_SelectedColorChanged(object sender, EventArgs e)
    {
        this.UpdateTheme();
    }
 
    /// <summary>
    /// Copies every control into the selected theme on every call, whichever control changed.
    /// Nothing is written while ignoreEvents is set or when no node is selected. The node's image
    /// and text are refreshed, and the tree is re-sorted because a name change can move the theme.
    /// </summary>
    private void UpdateTheme()
    {
        Node node = InstalledDataGridView.SelectedNode;
        if (!ignoreEvents && node != null && node.Tag != null)
        {
            Theme theme = node.Tag as Theme;

            theme.GradientTop.Color = gradientTopPicker.SelectedColor;
            theme.GradientBottom.Color = gradientBottomPicker.SelectedColor;
            theme.BorderColor.Color = borderColorPicker.SelectedColor;
            theme.TextColor.Color = textColorPicker.SelectedColor;
            theme.GradientAngle = CAngle.Value;
            theme.BorderThickness = CBorderWidth.Value;
            theme.Name = txtThemeName.Text;
            theme.PopupShape = shapeHelper.GetSelectedValue();
            theme.BackgroundImage = popupBgHelper.GetSelectedValue();
            theme.BackgroundImagePosition = popupBgPosHelper.GetSelectedValue();
            theme.BackgroundImageFile = CBgImgFile.Text;
            theme.TransparancyCustom = !transparencyCheck.Checked;
            theme.TransparancyDisplay = CTransparency_Slide.Value;
            theme.WaveFileCustom = !waveFileCheck.Checked;
            theme.WaveFile = SoundFileTextBox.Text;
            theme.SoundNotificationType = soundTypeHelper.GetSelectedValue();

            dataManager.UpdateEditTheme(theme);

            node.Image = dataManager.RenderThemePreview(theme, 12, 16);
            node.Text = theme.Name;

            InstalledDataGridView.Nodes.Sort();
        }
    }

    private void textColorPicker_SelectedColorChanged(object sender, EventArgs e)
    {
        this.UpdateTheme();
    }

    private void gradientBottomPicker_SelectedColorChanged(object sender, EventArgs e)
    {
        this.UpdateTheme();
    }

    private void borderColorPicker_SelectedColorChanged(object sender, EventArgs e)
    {
        this.UpdateTheme();
    }

    /// <summary>
    /// Default themes are never removed. The node leaves the tree first and then the theme leaves
    /// the edit set by ID.
    /// </summary>
    private void removeButton_Click(object sender, EventArgs e)
    {
        Node node = InstalledDataGridView.SelectedNode;
        if (node != null && node.Tag != null)
        {
            Theme theme = node.Tag as Theme;
            if (!theme.IsDefault)
            {
                InstalledDataGridView.Nodes.Remove(node);
                
                dataManager.RemoveEditTheme(theme.ID);
            }
        }
    }

    /// <summary>
    /// Closes any open preview but keeps its location, so the new preview appears at the same spot.
    /// </summary>
    private void previewButton_Click(object sender, EventArgs e)
    {
        Node node = InstalledDataGridView.SelectedNode;
        if (node != null && node.Tag != null)
        {
            Theme theme = node.Tag as Theme;

            Point? point = null;
            if (colorForm != null)
            {
                point = colorForm.Location;
                colorForm.Close();
            }
            colorForm = new AlertSettingsPanel();
            colorForm.ShowTheme(dataManager.GetDisplayTheme(theme, true));
            if (point.HasValue)
            {
                colorForm.Location = point.Value;
            }
            else
            {
                // Centers the preview over the attached context: with Left 100, Width 600 and a
                // preview Width of 200, X = 100 + 300 - 100 = 300; Y is computed the same way from
                // Top and Height.
                colorForm.Location = new Point(GetAttachedContext().Left + GetAttachedContext().Width / 2 - colorForm.Width / 2, GetAttachedContext().Top + GetAttachedContext().Height / 2 - colorForm.Height / 2);
            }
        }
    }

    /// <summary>
    /// RefreshUI runs first so the sound controls' enabled states match the new check state before
    /// the theme is written.
    /// </summary>
    private void waveFileCheck_CheckedChanged(object sender, EventArgs e)
    {
        RefreshUI();
        UpdateTheme();
    }

    /// <summary>
    /// Setting the text raises SoundFileTextBox_TextChanged, which stores the path through
    /// UpdateTheme; cancelling the dialog leaves the path unchanged.
    /// </summary>
    private void browseSoundButton_Click(object sender, EventArgs e)
    {
        if (wavFileDlg.ShowDialog() == DialogResult.OK)
        {
            SoundFileTextBox.Text = wavFileDlg.FileName;
        }
    }

    /// <summary>
    /// As with the sound file, the text change handler stores the new path into the theme.
    /// </summary>
    private void browseBackgroundButton_Click(object sender, EventArgs e)
    {
        if (bgImageFileDlg.ShowDialog() == DialogResult.OK)
        {
            CBgImgFile.Text = bgImageFileDlg.FileName;
        }
    }

    private void CAngle_ValueChanged(object sender, EventArgs e)
    {
        this.UpdateTheme();
    }

    private void CBorderWidth_ValueChanged(object sender, EventArgs e)
    {
        this.UpdateTheme();
    }

    private void SoundFileTextBox_TextChanged(object sender, EventArgs e)
    {
        this.UpdateTheme();
    }

    private void CBgImgFile_TextChanged(object sender, EventArgs e)
    {
        this.UpdateTheme();
    }

    private void txtThemeName_TextChanged(object sender, EventArgs e)
    {
        this.UpdateTheme();
    }

    /// <summary>
    /// Shows the value as a percentage, so 20 becomes "20%"; the designer sets a maximum of 60 and
    /// a step of 10.
    /// </summary>
    private void CTransparency_Slide_ValueChanged(object sender, EventArgs e)
    {
        CTransparency_Slide.Text = CTransparency_Slide.Value + "%";
        this.UpdateTheme();
    }

    private void CIncBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.UpdateTheme();
    }

    private void CBgPosition_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.UpdateTheme();
    }

    /// <summary>
    /// Background position is enabled for every image except None; the image file box and browse
    /// button only for Custom. The sound type combo is enabled only while waveFileCheck is
    /// unchecked, and the sound file box and browse button only when the type is also Custom.
    /// </summary>
    private void RefreshUI()
    {
        CBgPosition.Enabled = popupBgHelper.GetSelectedValue() != PopupBackgroundImage.None;
        CBgImgFile.Enabled = popupBgHelper.GetSelectedValue() == PopupBackgroundImage.Custom;
        browseBackgroundButton.Enabled = popupBgHelper.GetSelectedValue() == PopupBackgroundImage.Custom;
        CSoundType.Enabled = !waveFileCheck.Checked;
        SoundFileTextBox.Enabled = !waveFileCheck.Checked && soundTypeHelper.GetSelectedValue() == SoundType.Custom;
        browseSoundButton.Enabled = !waveFileCheck.Checked && soundTypeHelper.GetSelectedValue() == SoundType.Custom;
    }

    /// <summary>
    /// The slider is usable only while the checkbox is unchecked, that is, when a custom
    /// transparency applies.
    /// </summary>
    private void transparencyCheck_CheckedChanged(object sender, EventArgs e)
    {
        CTransparency_Slide.Enabled = !transparencyCheck.Checked;
        this.UpdateTheme();
    }

    /// <summary>
    /// Reads a Theme from the chosen XML file, lets it process the file path through AfterImport,
    /// adds it to the edit set, and selects it by ID once the list is rebuilt. Any exception in
    /// these steps is passed to Logger instead of being thrown.
    /// </summary>
    private void importButton_Click(object sender, EventArgs e)
    {
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            try
            {
                Theme t = XmlHelper.DeserializeFromFile(typeof(Theme), openFileDialog.FileName) as Theme;
                t.AfterImport(openFileDialog.FileName);
                dataManager.AddEditTheme(t);
                LoadInstalledDataGridView();

                foreach (Node node in InstalledDataGridView.Nodes)
                {
                    if (((Theme)node.Tag).ID == t.ID)
                    {
                        InstalledDataGridView.SelectedIndex = node.Index;
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, null);
            }
        }
    }

    /// <summary>
    /// The save dialog opens before the selection is checked; with no selected node nothing is
    /// written. PrepareExport and AfterExport run around the serialization, so if serialization
    /// throws, AfterExport is not reached and the exception goes to Logger.
    /// </summary>
    private void exportButton_Click(object sender, EventArgs e)
    {
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            try
            {
                Node node = InstalledDataGridView.SelectedNode;
                if (node != null)
                {
                    Theme t = node.Tag as Theme;
                    t.PrepareExport();
                    XmlHelper.SerializeToFile(typeof(Theme), t, saveFileDialog.FileName);
                    t.AfterExport();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, null);
            }
        }
    }

    /// <summary>
    /// The new image choice is written to the theme first, then RefreshUI updates the position and
    /// file controls to match it.
    /// </summary>
    private void CImgBgImage_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateTheme();
        RefreshUI();
    }

    /// <summary>
    /// RefreshUI runs first so the sound file controls match the chosen type before the theme is
    /// updated.
    /// </summary>
    private void CSoundType_SelectedIndexChanged(object sender, EventArgs e)
    {
        RefreshUI();
        UpdateTheme();
    }

    /// <summary>
    /// Disposes the designer component container, which owns components such as the tooltip, before
    /// the base class disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and wires the controls; each editing control's change event is routed to a handler
    /// that calls UpdateTheme. Designer defaults such as angle 90 within -360 to 360, border 4
    /// within 1 to 5, and transparency 20 show only until a theme is selected.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThemeOptionsForm));
        this.wavFileDlg = new OpenFileDialog();
        this.toolTipTheme_info = new SuperTooltip();
        this.tooltipLabel = new LabelX();
        this.LPanel = new PanelEx();
        this.CSoundType = new ComboBoxEx();
        this.soundNotificationLabel = new LabelX();
        this.exportButton = new ButtonX();
        this.backgroundLabel = new LabelX();
        this.importButton = new ButtonX();
        this.CImgBgImage = new ComboBoxEx();
        this.CBgPosition = new ComboBoxEx();
        this.transparencyCheck = new CheckBoxX();
        this.colorsLabel = new LabelX();
        this.gradientLabel = new LabelX();
        this.soundLabel = new LabelX();
        this.positionLabel = new LabelX();
        this.CTransparency_Slide = new Slider();
        this.txtThemeName = new TextBoxX();
        this.waveFileCheck = new CheckBoxX();
        this.browseBackgroundButton = new ButtonX();
        this.browseSoundButton = new ButtonX();
        this.soundFileLabel = new LabelX();
        this.CBgImgFile = new TextBoxX();
        this.SoundFileTextBox = new TextBoxX();
        this.gradientTopPicker = new ColorPickerButton();
        this.backgroundFileLabel = new LabelX();
        this.borderColorLabel = new LabelX();
        this.gradientBottomPicker = new ColorPickerButton();
        this.borderColorPicker = new ColorPickerButton();
        this.textColorLabel = new LabelX();
        this.textColorPicker = new ColorPickerButton();
        this.CAngle = new IntegerInput();
        this.CBorderWidth = new IntegerInput();
        this.angleLabel = new LabelX();
        this.borderLabel = new LabelX();
        this.CIncBox = new ComboBoxEx();
        this.shapeLabel = new LabelX();
        this.themesLabel = new LabelX();
        this.previewButton = new ButtonX();
        this.removeButton = new ButtonX();
        this.addButton = new ButtonX();
        this.InstalledDataGridView = new AdvTree();
        this.nodeConnector = new NodeConnector();
        this.elementStyle = new ElementStyle();
        this.bgImageFileDlg = new OpenFileDialog();
        this.saveFileDialog = new SaveFileDialog();
        this.openFileDialog = new OpenFileDialog();
        this.LPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.CAngle)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.CBorderWidth)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.InstalledDataGridView)).BeginInit();
        this.SuspendLayout();
        // 
        // wavFileDlg
        // 
        this.wavFileDlg.DefaultExt = StringDecoder.Decode(-870418134);
        resources.ApplyResources(this.wavFileDlg, StringDecoder.Decode(-870416084));
        // 
        // toolTipTheme_info
        // 
        this.toolTipTheme_info.HoverDelayMultiplier = 0;
        this.toolTipTheme_info.LicenseKey = StringDecoder.Decode(-870413251);
        // 
        // tooltipLabel
        // 
        resources.ApplyResources(this.tooltipLabel, StringDecoder.Decode(-870409814));
        this.tooltipLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.tooltipLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.tooltipLabel.Image = ImageResources.ResourceBitmap089();
        this.tooltipLabel.Name = StringDecoder.Decode(-870409814);
        this.toolTipTheme_info.SetSuperTooltip(this.tooltipLabel, new SuperTooltipInfo(LStrings.ToolTipScheduleInfoText, LStrings.ToolTipScheduleInfoText, LStrings.ToolTipScheduleInfoText, ImageResources.ResourceBitmap089(), (Image)resources.GetObject(StringDecoder.Decode(-870409772)), (eTooltipColor)resources.GetObject(StringDecoder.Decode(-870409741)), (bool)resources.GetObject(StringDecoder.Decode(-870409745)), (bool)resources.GetObject(StringDecoder.Decode(-870423472)), (Size)resources.GetObject(StringDecoder.Decode(-870423476))));
        // 
        // LPanel
        // 
        resources.ApplyResources(this.LPanel, StringDecoder.Decode(-870410096));
        this.LPanel.CanvasColor = SystemColors.Control;
        this.LPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        this.LPanel.Controls.Add(this.CSoundType);
        this.LPanel.Controls.Add(this.soundNotificationLabel);
        this.LPanel.Controls.Add(this.exportButton);
        this.LPanel.Controls.Add(this.backgroundLabel);
        this.LPanel.Controls.Add(this.importButton);
        this.LPanel.Controls.Add(this.CImgBgImage);
        this.LPanel.Controls.Add(this.CBgPosition);
        this.LPanel.Controls.Add(this.transparencyCheck);
        this.LPanel.Controls.Add(this.colorsLabel);
        this.LPanel.Controls.Add(this.gradientLabel);
        this.LPanel.Controls.Add(this.soundLabel);
        this.LPanel.Controls.Add(this.positionLabel);
        this.LPanel.Controls.Add(this.CTransparency_Slide);
        this.LPanel.Controls.Add(this.txtThemeName);
        this.LPanel.Controls.Add(this.waveFileCheck);
        this.LPanel.Controls.Add(this.browseBackgroundButton);
        this.LPanel.Controls.Add(this.browseSoundButton);
        this.LPanel.Controls.Add(this.soundFileLabel);
        this.LPanel.Controls.Add(this.CBgImgFile);
        this.LPanel.Controls.Add(this.SoundFileTextBox);
        this.LPanel.Controls.Add(this.gradientTopPicker);
        this.LPanel.Controls.Add(this.backgroundFileLabel);
        this.LPanel.Controls.Add(this.borderColorLabel);
        this.LPanel.Controls.Add(this.gradientBottomPicker);
        this.LPanel.Controls.Add(this.borderColorPicker);
        this.LPanel.Controls.Add(this.textColorLabel);
        this.LPanel.Controls.Add(this.textColorPicker);
        this.LPanel.Controls.Add(this.CAngle);
        this.LPanel.Controls.Add(this.CBorderWidth);
        this.LPanel.Controls.Add(this.angleLabel);
        this.LPanel.Controls.Add(this.borderLabel);
        this.LPanel.Controls.Add(this.CIncBox);
        this.LPanel.Name = StringDecoder.Decode(-870410096);
        this.LPanel.Style.Alignment = StringAlignment.Center;
        this.LPanel.Style.BackColor1.Color = Color.White;
        this.LPanel.Style.BackColor2.Color = Color.White;
        this.LPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        this.LPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        this.LPanel.Style.GradientAngle = 90;
        // 
        // CSoundType
        // 
        this.CSoundType.DisplayMember = StringDecoder.Decode(-870415333);
        this.CSoundType.DrawMode = DrawMode.OwnerDrawFixed;
        this.CSoundType.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CSoundType.FormattingEnabled = true;
        resources.ApplyResources(this.CSoundType, StringDecoder.Decode(-870418090));
        this.CSoundType.Name = StringDecoder.Decode(-870418090);
        this.CSoundType.Style = eDotNetBarStyle.StyleManagerControlled;
        this.CSoundType.SelectedIndexChanged += new EventHandler(this.CSoundType_SelectedIndexChanged);
        // 
        // soundNotificationLabel
        // 
        this.soundNotificationLabel.BackColor = Color.Transparent;
        this.soundNotificationLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.soundNotificationLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.soundNotificationLabel, StringDecoder.Decode(-870418107));
        this.soundNotificationLabel.Name = StringDecoder.Decode(-870418107);
        // 
        // exportButton
        // 
        this.exportButton.AccessibleRole = AccessibleRole.PushButton;
        this.exportButton.AntiAlias = true;
        this.exportButton.ColorTable = eButtonColor.OrangeWithBackground;
        this.exportButton.Image = ImageResources.ResourceBitmap037();
        resources.ApplyResources(this.exportButton, StringDecoder.Decode(-870418060));
        this.exportButton.Name = StringDecoder.Decode(-870418060);
        this.exportButton.Style = eDotNetBarStyle.StyleManagerControlled;
        this.exportButton.Click += new EventHandler(this.exportButton_Click);
        // 
        // backgroundLabel
        // 
        this.backgroundLabel.BackColor = Color.Transparent;
        this.backgroundLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.backgroundLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.backgroundLabel, StringDecoder.Decode(-870418076));
        this.backgroundLabel.Name = StringDecoder.Decode(-870418076);
        // 
        // importButton
        // 
        this.importButton.AccessibleRole = AccessibleRole.PushButton;
        this.importButton.AntiAlias = true;
        this.importButton.ColorTable = eButtonColor.OrangeWithBackground;
        this.importButton.Image = ImageResources.ResourceBitmap087();
        resources.ApplyResources(this.importButton, StringDecoder.Decode(-870418019));
        this.importButton.Name = StringDecoder.Decode(-870418019);
        this.importButton.Style = eDotNetBarStyle.StyleManagerControlled;
        this.importButton.Click += new EventHandler(this.importButton_Click);
        // 
        // CImgBgImage
        // 
        this.CImgBgImage.DisplayMember = StringDecoder.Decode(-870415333);
        this.CImgBgImage.DrawMode = DrawMode.OwnerDrawFixed;
        this.CImgBgImage.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CImgBgImage.FormattingEnabled = true;
        resources.ApplyResources(this.CImgBgImage, StringDecoder.Decode(-870418035));
        this.CImgBgImage.Name = StringDecoder.Decode(-870418035);
        this.CImgBgImage.Style = eDotNetBarStyle.StyleManagerControlled;
        this.CImgBgImage.SelectedIndexChanged += new EventHandler(this.CImgBgImage_SelectedIndexChanged);
        // 
        // CBgPosition
        // 
        this.CBgPosition.DisplayMember = StringDecoder.Decode(-870415333);
        this.CBgPosition.DrawMode = DrawMode.OwnerDrawFixed;
        this.CBgPosition.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CBgPosition.FormattingEnabled = true;
        resources.ApplyResources(this.CBgPosition, StringDecoder.Decode(-870418006));
        this.CBgPosition.Name = StringDecoder.Decode(-870418006);
        this.CBgPosition.Style = eDotNetBarStyle.StyleManagerControlled;
        this.CBgPosition.SelectedIndexChanged += new EventHandler(this.CBgPosition_SelectedIndexChanged);
        // 
        // transparencyCheck
        // 
        this.transparencyCheck.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.transparencyCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.transparencyCheck.Checked = true;
        this.transparencyCheck.CheckState = CheckState.Checked;
        this.transparencyCheck.CheckValue = StringDecoder.Decode(-870413010);
        this.transparencyCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.transparencyCheck, StringDecoder.Decode(-870417955));
        this.transparencyCheck.Name = StringDecoder.Decode(-870417955);
        this.transparencyCheck.Style = eDotNetBarStyle.StyleManagerControlled;
        this.transparencyCheck.CheckedChanged += new EventHandler(this.transparencyCheck_CheckedChanged);
        // 
        // colorsLabel
        // 
        this.colorsLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.colorsLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.colorsLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.colorsLabel, StringDecoder.Decode(-870417921));
        this.colorsLabel.ForeColor = Color.DarkSlateGray;
        this.colorsLabel.Name = StringDecoder.Decode(-870417921);
        this.colorsLabel.PaddingLeft = 6;
        // 
        // gradientLabel
        // 
        this.gradientLabel.BackColor = Color.Transparent;
        this.gradientLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.gradientLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.gradientLabel, StringDecoder.Decode(-870416870));
        this.gradientLabel.Name = StringDecoder.Decode(-870416870);
        // 
        // soundLabel
        // 
        this.soundLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.soundLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.soundLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.soundLabel, StringDecoder.Decode(-870416887));
        this.soundLabel.ForeColor = Color.DarkSlateGray;
        this.soundLabel.Name = StringDecoder.Decode(-870416887);
        this.soundLabel.PaddingLeft = 6;
        // 
        // positionLabel
        // 
        this.positionLabel.BackColor = Color.Transparent;
        this.positionLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.positionLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.positionLabel, StringDecoder.Decode(-870416860));
        this.positionLabel.Name = StringDecoder.Decode(-870416860);
        // 
        // CTransparency_Slide
        // 
        this.CTransparency_Slide.BackColor = Color.Transparent;
        this.CTransparency_Slide.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.CTransparency_Slide.BackgroundStyle.CornerType = eCornerType.Square;
        this.CTransparency_Slide.FocusCuesEnabled = false;
        this.CTransparency_Slide.LabelWidth = 35;
        resources.ApplyResources(this.CTransparency_Slide, StringDecoder.Decode(-870416801));
        this.CTransparency_Slide.Maximum = 60;
        this.CTransparency_Slide.Name = StringDecoder.Decode(-870416801);
        this.CTransparency_Slide.Step = 10;
        this.CTransparency_Slide.Style = eDotNetBarStyle.StyleManagerControlled;
        this.CTransparency_Slide.TrackMarker = false;
        this.CTransparency_Slide.Value = 20;
        this.CTransparency_Slide.ValueChanged += new EventHandler(this.CTransparency_Slide_ValueChanged);
        // 
        // txtThemeName
        // 
        this.txtThemeName.Border.Class = StringDecoder.Decode(-870412499);
        this.txtThemeName.Border.CornerType = eCornerType.Square;
        resources.ApplyResources(this.txtThemeName, StringDecoder.Decode(-870422548));
        this.txtThemeName.Name = StringDecoder.Decode(-870422548);
        this.txtThemeName.TextChanged += new EventHandler(this.txtThemeName_TextChanged);
        // 
        // waveFileCheck
        // 
        this.waveFileCheck.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.waveFileCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.waveFileCheck.Checked = true;
        this.waveFileCheck.CheckState = CheckState.Checked;
        this.waveFileCheck.CheckValue = StringDecoder.Decode(-870413010);
        this.waveFileCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.waveFileCheck, StringDecoder.Decode(-870416769));
        this.waveFileCheck.Name = StringDecoder.Decode(-870416769);
        this.waveFileCheck.Style = eDotNetBarStyle.StyleManagerControlled;
        this.waveFileCheck.CheckedChanged += new EventHandler(this.waveFileCheck_CheckedChanged);
        // 
        // browseBackgroundButton
        // 
        this.browseBackgroundButton.AccessibleRole = AccessibleRole.PushButton;
        this.browseBackgroundButton.AntiAlias = true;
        this.browseBackgroundButton.ColorTable = eButtonColor.OrangeWithBackground;
        resources.ApplyResources(this.browseBackgroundButton, StringDecoder.Decode(-870416746));
        this.browseBackgroundButton.Name = StringDecoder.Decode(-870416746);
        this.browseBackgroundButton.Style = eDotNetBarStyle.StyleManagerControlled;
        this.browseBackgroundButton.Click += new EventHandler(this.browseBackgroundButton_Click);
        // 
        // browseSoundButton
        // 
        this.browseSoundButton.AccessibleRole = AccessibleRole.PushButton;
        this.browseSoundButton.AntiAlias = true;
        this.browseSoundButton.ColorTable = eButtonColor.OrangeWithBackground;
        resources.ApplyResources(this.browseSoundButton, StringDecoder.Decode(-870416757));
        this.browseSoundButton.Name = StringDecoder.Decode(-870416757);
        this.browseSoundButton.Style = eDotNetBarStyle.StyleManagerControlled;
        this.browseSoundButton.Click += new EventHandler(this.browseSoundButton_Click);
        // 
        // soundFileLabel
        // 
        this.soundFileLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.soundFileLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.soundFileLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.soundFileLabel, StringDecoder.Decode(-870416705));
        this.soundFileLabel.ForeColor = Color.DarkSlateGray;
        this.soundFileLabel.Name = StringDecoder.Decode(-870416705);
        this.soundFileLabel.PaddingLeft = 6;
        this.soundFileLabel.UseMnemonic = false;
        // 
        // CBgImgFile
        // 
        this.CBgImgFile.Border.Class = StringDecoder.Decode(-870412499);
        this.CBgImgFile.Border.CornerType = eCornerType.Square;
        resources.ApplyResources(this.CBgImgFile, StringDecoder.Decode(-870416688));
        this.CBgImgFile.Name = StringDecoder.Decode(-870416688);
        this.CBgImgFile.TextChanged += new EventHandler(this.CBgImgFile_TextChanged);
        // 
        // SoundFileTextBox
        // 
        this.SoundFileTextBox.Border.Class = StringDecoder.Decode(-870412499);
        this.SoundFileTextBox.Border.CornerType = eCornerType.Square;
        resources.ApplyResources(this.SoundFileTextBox, StringDecoder.Decode(-870416697));
        this.SoundFileTextBox.Name = StringDecoder.Decode(-870416697);
        this.SoundFileTextBox.TextChanged += new EventHandler(this.SoundFileTextBox_TextChanged);
        // 
        // gradientTopPicker
        // 
        this.gradientTopPicker.AccessibleRole = AccessibleRole.PushButton;
        this.gradientTopPicker.AntiAlias = true;
        this.gradientTopPicker.AutoExpandOnClick = true;
        this.gradientTopPicker.ColorTable = eButtonColor.OrangeWithBackground;
        this.gradientTopPicker.Image = (Image)resources.GetObject(StringDecoder.Decode(-870416651));
        resources.ApplyResources(this.gradientTopPicker, StringDecoder.Decode(-870416621));
        this.gradientTopPicker.Name = StringDecoder.Decode(-870416621);
        this.gradientTopPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
        this.gradientTopPicker.Style = eDotNetBarStyle.StyleManagerControlled;
        this.gradientTopPicker.TextAlignment = eButtonTextAlignment.Left;
        this.gradientTopPicker.SelectedColorChanged += new EventHandler(this.gradientTopPicker_SelectedColorChanged);
        // 
        // backgroundFileLabel
        // 
        this.backgroundFileLabel.BackColor = Color.Transparent;
        this.backgroundFileLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.backgroundFileLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.backgroundFileLabel, StringDecoder.Decode(-870416633));
        this.backgroundFileLabel.Name = StringDecoder.Decode(-870416633);
        // 
        // borderColorLabel
        // 
        this.borderColorLabel.BackColor = Color.Transparent;
        this.borderColorLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.borderColorLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.borderColorLabel, StringDecoder.Decode(-870416582));
        this.borderColorLabel.Name = StringDecoder.Decode(-870416582);
        // 
        // gradientBottomPicker
        // 
        this.gradientBottomPicker.AccessibleRole = AccessibleRole.PushButton;
        this.gradientBottomPicker.AntiAlias = true;
        this.gradientBottomPicker.AutoExpandOnClick = true;
        this.gradientBottomPicker.ColorTable = eButtonColor.OrangeWithBackground;
        this.gradientBottomPicker.Image = (Image)resources.GetObject(StringDecoder.Decode(-870416600));
        resources.ApplyResources(this.gradientBottomPicker, StringDecoder.Decode(-870416571));
        this.gradientBottomPicker.Name = StringDecoder.Decode(-870416571);
        this.gradientBottomPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
        this.gradientBottomPicker.Style = eDotNetBarStyle.StyleManagerControlled;
        this.gradientBottomPicker.TextAlignment = eButtonTextAlignment.Left;
        this.gradientBottomPicker.SelectedColorChanged += new EventHandler(this.gradientBottomPicker_SelectedColorChanged);
        // 
        // borderColorPicker
        // 
        this.borderColorPicker.AccessibleRole = AccessibleRole.PushButton;
        this.borderColorPicker.AntiAlias = true;
        this.borderColorPicker.AutoExpandOnClick = true;
        this.borderColorPicker.ColorTable = eButtonColor.OrangeWithBackground;
        this.borderColorPicker.Image = (Image)resources.GetObject(StringDecoder.Decode(-870416516));
        resources.ApplyResources(this.borderColorPicker, StringDecoder.Decode(-870416487));
        this.borderColorPicker.Name = StringDecoder.Decode(-870416487);
        this.borderColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
        this.borderColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
        this.borderColorPicker.TextAlignment = eButtonTextAlignment.Left;
        this.borderColorPicker.SelectedColorChanged += new EventHandler(this.borderColorPicker_SelectedColorChanged);
        // 
        // textColorLabel
        // 
        this.textColorLabel.BackColor = Color.Transparent;
        this.textColorLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.textColorLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.textColorLabel, StringDecoder.Decode(-870416464));
        this.textColorLabel.Name = StringDecoder.Decode(-870416464);
        // 
        // textColorPicker
        // 
        this.textColorPicker.AccessibleRole = AccessibleRole.PushButton;
        this.textColorPicker.AntiAlias = true;
        this.textColorPicker.AutoExpandOnClick = true;
        this.textColorPicker.ColorTable = eButtonColor.OrangeWithBackground;
        this.textColorPicker.Image = (Image)resources.GetObject(StringDecoder.Decode(-870416469));
        resources.ApplyResources(this.textColorPicker, StringDecoder.Decode(-870416442));
        this.textColorPicker.Name = StringDecoder.Decode(-870416442);
        this.textColorPicker.SelectedColorImageRectangle = new Rectangle(2, 2, 12, 12);
        this.textColorPicker.Style = eDotNetBarStyle.StyleManagerControlled;
        this.textColorPicker.TextAlignment = eButtonTextAlignment.Left;
        this.textColorPicker.SelectedColorChanged += new EventHandler(this.textColorPicker_SelectedColorChanged);
        // 
        // CAngle
        // 
        this.CAngle.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
        this.CAngle.BackgroundStyle.CornerType = eCornerType.Square;
        this.CAngle.ButtonFreeText.Shortcut = eShortcut.F2;
        resources.ApplyResources(this.CAngle, StringDecoder.Decode(-870416389));
        this.CAngle.MaxValue = 360;
        this.CAngle.MinValue = -360;
        this.CAngle.Name = StringDecoder.Decode(-870416389);
        this.CAngle.ShowUpDown = true;
        this.CAngle.Value = 90;
        this.CAngle.ValueChanged += new EventHandler(this.CAngle_ValueChanged);
        // 
        // CBorderWidth
        // 
        this.CBorderWidth.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
        this.CBorderWidth.BackgroundStyle.CornerType = eCornerType.Square;
        this.CBorderWidth.ButtonFreeText.Shortcut = eShortcut.F2;
        resources.ApplyResources(this.CBorderWidth, StringDecoder.Decode(-870416403));
        this.CBorderWidth.MaxValue = 5;
        this.CBorderWidth.MinValue = 1;
        this.CBorderWidth.Name = StringDecoder.Decode(-870416403);
        this.CBorderWidth.ShowUpDown = true;
        this.CBorderWidth.Value = 4;
        this.CBorderWidth.ValueChanged += new EventHandler(this.CBorderWidth_ValueChanged);
        // 
        // angleLabel
        // 
        this.angleLabel.BackColor = Color.Transparent;
        this.angleLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.angleLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.angleLabel, StringDecoder.Decode(-870417403));
        this.angleLabel.Name = StringDecoder.Decode(-870417403);
        // 
        // borderLabel
        // 
        this.borderLabel.BackColor = Color.Transparent;
        this.borderLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.borderLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.borderLabel, StringDecoder.Decode(-870417374));
        this.borderLabel.Name = StringDecoder.Decode(-870417374);
        // 
        // CIncBox
        // 
        this.CIncBox.DisplayMember = StringDecoder.Decode(-870415333);
        this.CIncBox.DrawMode = DrawMode.OwnerDrawFixed;
        this.CIncBox.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CIncBox.FormattingEnabled = true;
        resources.ApplyResources(this.CIncBox, StringDecoder.Decode(-870417326));
        this.CIncBox.Name = StringDecoder.Decode(-870417326);
        this.CIncBox.Style = eDotNetBarStyle.StyleManagerControlled;
        this.CIncBox.SelectedIndexChanged += new EventHandler(this.CIncBox_SelectedIndexChanged);
        // 
        // shapeLabel
        // 
        this.shapeLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.shapeLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.shapeLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.shapeLabel, StringDecoder.Decode(-870417315));
        this.shapeLabel.ForeColor = Color.DarkSlateGray;
        this.shapeLabel.Name = StringDecoder.Decode(-870417315);
        this.shapeLabel.PaddingLeft = 6;
        // 
        // themesLabel
        // 
        resources.ApplyResources(this.themesLabel, StringDecoder.Decode(-870417285));
        this.themesLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.themesLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.themesLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.themesLabel.ForeColor = Color.DarkSlateGray;
        this.themesLabel.Name = StringDecoder.Decode(-870417285);
        this.themesLabel.PaddingLeft = 6;
        // 
        // previewButton
        // 
        this.previewButton.AccessibleRole = AccessibleRole.PushButton;
        resources.ApplyResources(this.previewButton, StringDecoder.Decode(-870417264));
        this.previewButton.AntiAlias = true;
        this.previewButton.ColorTable = eButtonColor.OrangeWithBackground;
        this.previewButton.Name = StringDecoder.Decode(-870417264);
        this.previewButton.Style = eDotNetBarStyle.StyleManagerControlled;
        this.previewButton.Click += new EventHandler(this.previewButton_Click);
        // 
        // removeButton
        // 
        this.removeButton.AccessibleRole = AccessibleRole.PushButton;
        resources.ApplyResources(this.removeButton, StringDecoder.Decode(-870409371));
        this.removeButton.AntiAlias = true;
        this.removeButton.ColorTable = eButtonColor.OrangeWithBackground;
        this.removeButton.Name = StringDecoder.Decode(-870409371);
        this.removeButton.Style = eDotNetBarStyle.StyleManagerControlled;
        this.removeButton.Click += new EventHandler(this.removeButton_Click);
        // 
        // addButton
        // 
        this.addButton.AccessibleRole = AccessibleRole.PushButton;
        resources.ApplyResources(this.addButton, StringDecoder.Decode(-870409304));
        this.addButton.AntiAlias = true;
        this.addButton.ColorTable = eButtonColor.OrangeWithBackground;
        this.addButton.Name = StringDecoder.Decode(-870409304);
        this.addButton.Style = eDotNetBarStyle.StyleManagerControlled;
        this.addButton.Click += new EventHandler(this.addButton_Click);
        // 
        // InstalledDataGridView
        // 
        this.InstalledDataGridView.AccessibleRole = AccessibleRole.Outline;
        this.InstalledDataGridView.AllowDrop = true;
        resources.ApplyResources(this.InstalledDataGridView, StringDecoder.Decode(-870417279));
        this.InstalledDataGridView.BackColor = SystemColors.Window;
        this.InstalledDataGridView.BackgroundStyle.Class = StringDecoder.Decode(-870413188);
        this.InstalledDataGridView.BackgroundStyle.CornerType = eCornerType.Square;
        this.InstalledDataGridView.BackgroundStyle.TextTrimming = eStyleTextTrimming.None;
        this.InstalledDataGridView.ColumnsVisible = false;
        this.InstalledDataGridView.DragDropEnabled = false;
        this.InstalledDataGridView.DragDropNodeCopyEnabled = false;
        this.InstalledDataGridView.ExpandButtonType = eExpandButtonType.Triangle;
        this.InstalledDataGridView.ExpandWidth = 12;
        this.InstalledDataGridView.GridColumnLines = false;
        this.InstalledDataGridView.Indent = 2;
        this.InstalledDataGridView.LicenseKey = StringDecoder.Decode(-870413251);
        this.InstalledDataGridView.MultiNodeDragCountVisible = false;
        this.InstalledDataGridView.MultiNodeDragDropAllowed = false;
        this.InstalledDataGridView.Name = StringDecoder.Decode(-870417279);
        this.InstalledDataGridView.NodesConnector = this.nodeConnector;
        this.InstalledDataGridView.NodeStyle = this.elementStyle;
        this.InstalledDataGridView.PathSeparator = StringDecoder.Decode(-870413774);
        this.InstalledDataGridView.SelectionBoxStyle = eSelectionStyle.FullRowSelect;
        this.InstalledDataGridView.Styles.Add(this.elementStyle);
        this.InstalledDataGridView.SelectedIndexChanged += new EventHandler(this.InstalledDataGridView_SelectedIndexChanged);
        // 
        // nodeConnector
        // 
        this.nodeConnector.LineColor = SystemColors.ControlText;
        this.nodeConnector.LineWidth = 0;
        // 
        // elementStyle
        // 
        this.elementStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.elementStyle.CornerType = eCornerType.Square;
        this.elementStyle.Name = StringDecoder.Decode(-870413177);
        this.elementStyle.TextColor = SystemColors.ControlText;
        this.elementStyle.TextTrimming = eStyleTextTrimming.None;
        // 
        // bgImageFileDlg
        // 
        this.bgImageFileDlg.DefaultExt = StringDecoder.Decode(-870408619);
        resources.ApplyResources(this.bgImageFileDlg, StringDecoder.Decode(-870417232));
        // 
        // saveFileDialog
        // 
        this.saveFileDialog.DefaultExt = StringDecoder.Decode(-870417234);
        resources.ApplyResources(this.saveFileDialog, StringDecoder.Decode(-870417196));
        // 
        // openFileDialog
        // 
        this.openFileDialog.DefaultExt = StringDecoder.Decode(-870417234);
        resources.ApplyResources(this.openFileDialog, StringDecoder.Decode(-870417201));
        // 
        // ThemeOptionsForm
        // 
        resources.ApplyResources(this, StringDecoder.Decode(-870413125));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.LPanel);
        this.Controls.Add(this.tooltipLabel);
        this.Controls.Add(this.shapeLabel);
        this.Controls.Add(this.themesLabel);
        this.Controls.Add(this.previewButton);
        this.Controls.Add(this.removeButton);
        this.Controls.Add(this.addButton);
        this.Controls.Add(this.InstalledDataGridView);
        this.Name = StringDecoder.Decode(-870397072);
        this.LPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.CAngle)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.CBorderWidth)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.InstalledDataGridView)).EndInit();
        this.ResumeLayout(false);
    }
}
