/*
 * Hosts a live preview of the mail popup and lets the user move, resize and style each of its text
 * fields and buttons. The constructor builds the controls, the alignment combo and the preview
 * panel, then loadParameters wraps each settings object in a LayoutItem shown as a tree node.
 * Selecting a node copies that item's values into the inputs; any input change then runs
 * refreshData, which writes the inputs back into the selected item and redraws the preview. The
 * nochanges flag stops that write-back while values are being loaded, and GetLayoutSettings
 * gathers the edited objects into a result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.Editors;
using GmailNotifierPro;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;
using GmailNotifierPro.Properties;

internal sealed partial class LayoutEditor : BaseUserControl
{
    /// <summary>
    /// Preview of the popup; created before loadParameters because refreshData calls its
    /// UpdateView.
    /// </summary>
    private AlertSettingsPanel popup;
    /// <summary>
    /// One entry per ItemKind, in tree order; each node's Tag points to the matching entry.
    /// </summary>
    private List<LayoutItem> containers;
    /// <summary>
    /// While true, refreshData returns at once, so inputs filled by code don't write back into the
    /// items.
    /// </summary>
    private bool nochanges;

    /// <summary>
    /// Maps the alignment combo's three entries to StringAlignment Near, Center and Far.
    /// </summary>
    private ComboBinder<StringAlignment> alignments;

    public LayoutEditor(PopupLayoutSettings currentConfig)
    {
        InitializeComponent();

        // Grows the editor to fit a larger saved popup: for a saved width of 600 and a current
        // width of 541, the width becomes 625; height also adds the tree's bottom edge.
        if (currentConfig.Size.Width > this.Width)
            this.Width = currentConfig.Size.Width + 25;
        if (currentConfig.Size.Height > this.Height)
            this.Height = currentConfig.Size.Height + 25 + advTree1.Bottom;

        startLocalizing();


        // Must exist before loadParameters, since selecting the first node calls SelectValue and
        // refreshData reads GetSelectedValue.
        alignments = new ComboBinder<StringAlignment>(comboBoxEx1, new ComboItem<StringAlignment>[] {
                new ComboItem<StringAlignment>(ResourceLocalizer.Translate(LStrings.SideLeft, false), StringAlignment.Near),
                new ComboItem<StringAlignment>(ResourceLocalizer.Translate(LStrings.ImageCenter, false), StringAlignment.Center),
                new ComboItem<StringAlignment>(ResourceLocalizer.Translate(LStrings.SideRight, false), StringAlignment.Far) });

        popup = new AlertSettingsPanel();
        popup.ConnectLayoutControls();

        loadParameters(currentConfig);

        // Added after loading, so the preview appears only once it has been laid out.
        panelHolder.Controls.Add(popup.popupStart);
    }

    /// <summary>
    /// Builds a fresh settings object whose parts are the same target objects held in containers,
    /// so it reflects every edit made so far; the popup size comes from the two popup inputs.
    /// </summary>
    public PopupLayoutSettings GetLayoutSettings()
    {
        PopupLayoutSettings _config = new PopupLayoutSettings();

        _config.AccountDesc = getValue<TextLayoutSettings>(ItemKind.cntrAccountDesc);
        _config.From = getValue<TextLayoutSettings>(ItemKind.cntrMailFrom);
        _config.Subject = getValue<TextLayoutSettings>(ItemKind.cntrMailSubject);
        _config.Summary = getValue<TextLayoutSettings>(ItemKind.cntrMailSummary);
        _config.Position = getValue<TextLayoutSettings>(ItemKind.cntrMailIndex);
        _config.Date = getValue<TextLayoutSettings>(ItemKind.cntrMailDate);
        _config.BtnAction = getValue<ControlLayoutSettings>(ItemKind.cntrBtnAction);
        _config.BtnMove = getValue<ControlLayoutSettings>(ItemKind.cntrBtnMove);
        _config.BtnClose = getValue<ControlLayoutSettings>(ItemKind.cntrBtnClose);
        _config.BtnPrev = getValue<ControlLayoutSettings>(ItemKind.cntrBtnPrev);
        _config.BtnNext = getValue<ControlLayoutSettings>(ItemKind.cntrBtnNext);
        _config.Size = new Size(numericPopupW.Value, numericPopupH.Value);

        return _config;
    }

    private void startLocalizing()
    {
        // Runs the general translation first; the lines below then replace the texts that need a
        // trailing ":" or "...".
        ResourceLocalizer.ApplyControlTranslations(this);

        WidthLabel.Text = ResourceLocalizer.Translate(LStrings.Width, false) + ":";
        HeightLabel.Text = ResourceLocalizer.Translate(LStrings.Height, false) + ":";
        TextWidthLabel.Text = ResourceLocalizer.Translate(LStrings.Width, false) + ":";
        TextHeightLabel.Text = ResourceLocalizer.Translate(LStrings.Height, false) + ":";
        buttonFont.Text = ResourceLocalizer.Translate(LStrings.FontBtn, false) + "...";
        checkBoxVisible.Text = ResourceLocalizer.Translate(LStrings.Visible, false);
        buttonReset.Text = ResourceLocalizer.Translate(LStrings.ResetBtn, false);

        ((SuperTooltipInfo)superTooltip1.SuperTooltipInfoTable[TooltipLabel]).HeaderText = ResourceLocalizer.Translate(LStrings.Customize, false);
        ((SuperTooltipInfo)superTooltip1.SuperTooltipInfoTable[TooltipLabel]).BodyText = ResourceLocalizer.Translate(LStrings.CustomizePopupLayoutInfoText, false);
    }

    /// <summary>
    /// Replaces containers with new items wrapping the given config's parts and rebuilds the tree,
    /// so it also discards earlier edits when called from reset.
    /// </summary>
    private void loadParameters(PopupLayoutSettings config)
    {
        containers = new List<LayoutItem> 
        { 
            new LayoutItem(ResourceLocalizer.Translate(LStrings.Account, false), ItemKind.cntrAccountDesc, config.AccountDesc),
            new LayoutItem(ResourceLocalizer.TranslateByKey(StringDecoder.Decode(-870410127), LStrings.From, false), ItemKind.cntrMailFrom, config.From),
            new LayoutItem(ResourceLocalizer.Translate(LStrings.Subject, false), ItemKind.cntrMailSubject, config.Subject),
            new LayoutItem(ResourceLocalizer.Translate(LStrings.Summary, false), ItemKind.cntrMailSummary, config.Summary),
            new LayoutItem(ResourceLocalizer.Translate(LStrings.Position, false), ItemKind.cntrMailIndex, config.Position),
            new LayoutItem(ResourceLocalizer.Translate(LStrings.DateTime, false), ItemKind.cntrMailDate, config.Date),

            new LayoutItem(ResourceLocalizer.Translate(LStrings.PopupLayoutBtnActions, false), ItemKind.cntrBtnAction, config.BtnAction),
            new LayoutItem(ResourceLocalizer.Translate(LStrings.PopupLayoutBtnMove, false), ItemKind.cntrBtnMove, config.BtnMove),
            new LayoutItem(ResourceLocalizer.Translate(LStrings.PopupLayoutBtnClose, false), ItemKind.cntrBtnClose, config.BtnClose),
            new LayoutItem(ResourceLocalizer.Translate(LStrings.PopupLayoutBtnPrevious, false), ItemKind.cntrBtnPrev, config.BtnPrev),
            new LayoutItem(ResourceLocalizer.Translate(LStrings.PopupLayoutBtnNext, false), ItemKind.cntrBtnNext, config.BtnNext)
        };

        // Keeps the node rebuild, the first selection and the size assignments from triggering
        // refreshData.
        nochanges = true;
        advTree1.Nodes.Clear();

        foreach (var item in containers)
        {
            Node node = new Node();
            node.Text = item.GetText();
            node.Tag = item;
            advTree1.Nodes.Add(node);
        }

        // Selecting the first node fills the inputs through advTree1_SelectionChanged.
        advTree1.SelectedIndex = 0;

        numericPopupW.Value = config.Size.Width;
        numericPopupH.Value = config.Size.Height;

        nochanges = false;

        // One full refresh once every value is loaded.
        refreshData();
    }

    /// <summary>
    /// Looks up the item for a kind and casts its target to T; T must match the stored type, and an
    /// unlisted kind makes Find return null and the call throw.
    /// </summary>
    private T getValue<T>(ItemKind id)
    {
        return (T)containers.Find((m) => m.GetKind() == id).GetTarget();
    }

    /// <summary>
    /// Copies the inputs into the selected item, then rebuilds the whole layout and redraws the
    /// preview.
    /// </summary>
    private void refreshData()
    {
        if (nochanges) return;
        if (advTree1.SelectedNode != null)
        {
            LayoutItem m = (advTree1.SelectedNode.Tag as LayoutItem);
            // Text items take position, size, visibility and alignment; buttons only take
            // position, matching the inputs shown for each kind.
            if (m.GetTarget() is TextLayoutSettings)
            {
                TextLayoutSettings el = m.GetTarget() as TextLayoutSettings;

                el.Location = new Point(numericElementX.Value, numericElementY.Value);
                el.Size = new Size(numericCntrW.Value, numericCntrH.Value);
                el.Visible = checkBoxVisible.Checked;
                el.Alignment = alignments.GetSelectedValue();
            }
            else if (m.GetTarget() is ControlLayoutSettings)
            {
                ControlLayoutSettings el = m.GetTarget() as ControlLayoutSettings;
                el.Location = new Point(numericElementX.Value, numericElementY.Value);
            }
        }

        PopupLayoutSettings s = GetLayoutSettings();
        popup.UpdateView(s);
        panelHolder.Size = s.Size;
        // Centres the preview, with a 12-pixel shift: width 541 and panel 380 give 12 + 270 - 190
        // = 92.
        panelHolder.Left = 12 + this.Width / 2 - panelHolder.Size.Width / 2;
    }

    /// <summary>
    /// Enables the inputs only while a node is selected, then loads the selected item's values and
    /// shows the controls that apply to its kind.
    /// </summary>
    private void advTree1_SelectionChanged(object sender, EventArgs e)
    {
        bool b = (advTree1.SelectedNode != null);
        numericPopupW.Enabled = b;
        numericPopupH.Enabled = b;
        numericElementX.Enabled = b;
        numericElementY.Enabled = b;
        buttonFont.Enabled = b;
        checkBoxVisible.Enabled = b;
        comboBoxEx1.Enabled = b;

        if (b)
        {
            // Each assignment below raises a change event; without the flag, setting X would write
            // the old Y back into the item before Y was loaded.
            nochanges = true;

            LayoutItem m = advTree1.SelectedNode.Tag as LayoutItem;
            if (m.GetTarget() is TextLayoutSettings)
            {
                var o = m.GetTarget() as TextLayoutSettings;
                numericCntrW.Value = o.Size.Width;
                numericCntrH.Value = o.Size.Height;
                numericElementX.Value = o.Location.X;
                numericElementY.Value = o.Location.Y;
                checkBoxVisible.Checked = o.Visible;
                alignments.SelectValue(o.Alignment);

                numericCntrW.Visible = true;
                numericCntrH.Visible = true;
                checkBoxVisible.Visible = true;
                AlignLabel.Visible = true;
                comboBoxEx1.Visible = true;
                buttonFont.Visible = true;
                TextWidthLabel.Visible = true;
                TextHeightLabel.Visible = true;
            }
            else if (m.GetTarget() is ControlLayoutSettings)
            {
                var o = m.GetTarget() as ControlLayoutSettings;
                numericElementX.Value = o.Location.X;
                numericElementY.Value = o.Location.Y;

                // Buttons have no size, visibility, alignment or font of their own here, so those
                // inputs are hidden.
                numericCntrW.Visible = false;
                numericCntrH.Visible = false;
                checkBoxVisible.Visible = false;
                AlignLabel.Visible = false;
                comboBoxEx1.Visible = false;
                buttonFont.Visible = false;
                TextWidthLabel.Visible = false;
                TextHeightLabel.Visible = false;
            }
            nochanges = false;
        }
    }

    private void numericPopupW_ValueChanged(object sender, EventArgs e)
    {
        refreshData();
    }

    private void numericCntrW_ValueChanged(object sender, EventArgs e)
    {
        refreshData();
    }

    /// <summary>
    /// Assumes a text item is selected; the font button is hidden for button items. Cancelling the
    /// dialog leaves the font unchanged.
    /// </summary>
    private void buttonFont_Click(object sender, EventArgs e)
    {
        TextLayoutSettings s = ((advTree1.SelectedNode.Tag as LayoutItem).GetTarget() as TextLayoutSettings);
        fontDialog1.Font = s.Font;
        if (fontDialog1.ShowDialog() == DialogResult.OK)
        {
            s.Font = fontDialog1.Font;
            refreshData();
        }
    }

    private void numericCntrH_ValueChanged(object sender, EventArgs e)
    {
        refreshData();
    }

    private void checkBoxVisible_CheckedChanged(object sender, EventArgs e)
    {
        refreshData();
    }

    private void numericElementX_ValueChanged(object sender, EventArgs e)
    {
        refreshData();
    }

    private void numericElementY_ValueChanged(object sender, EventArgs e)
    {
        refreshData();
    }

    /// <summary>
    /// Reloads the application's default popup layout into the editor.
    /// </summary>
    private void buttonReset_Click(object sender, EventArgs e)
    {
        loadParameters(MainApplicationContext.GetInstance().GetAccountManager().GetDefaultPopupLayout());
    }

    #region LayoutItem helper class

    /// <summary>
    /// Keys used by getValue; the numbers don't follow tree order, where the buttons appear as
    /// Action, Move, Close, Previous, Next.
    /// </summary>
    private enum ItemKind
    {
        cntrAccountDesc = 0,
        cntrMailFrom = 1,
        cntrMailSubject = 2,
        cntrMailSummary = 3,
        cntrMailIndex = 4,
        cntrMailDate = 5,

        cntrBtnPrev = 6,
        cntrBtnNext = 7,
        cntrBtnAction = 8,
        cntrBtnMove = 9,
        cntrBtnClose = 10
    }

    /// <summary>
    /// Pairs a tree label and kind with the settings object it edits; the target is typed as
    /// object, so callers test for TextLayoutSettings or ControlLayoutSettings before use.
    /// </summary>
    private sealed class LayoutItem
    {
        private string description;
        private ItemKind ctrlID;
        private object owner;

        public LayoutItem(string description, ItemKind ctrlID, object owner)
        {
            SetText(description);
            SetKind(ctrlID);
            SetTarget(owner);
        }

        public string GetText()
        {
            return description;
        }

        public void SetText(string value)
        {
            description = value;
        }

        public ItemKind GetKind()
        {
            return ctrlID;
        }

        public void SetKind(ItemKind value)
        {
            ctrlID = value;
        }

        public object GetTarget()
        {
            return owner;
        }

        public void SetTarget(object value)
        {
            owner = value;
        }
    }

    #endregion
}
