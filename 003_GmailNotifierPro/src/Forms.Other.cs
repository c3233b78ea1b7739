/*
 * Supplies four WinForms pieces built on DotNetBar controls. LoginBrowserForm hosts a browser,
 * inspects each completed navigation for a redirect URI that carries a login result, and reports
 * the outcome through IStatusProvider. CheckedItemPanel adds queries for its checked ButtonItems.
 * AttachmentsForm lists a MailInfo's attachments and opens or saves them, and every save goes
 * through one error handler that logs the failure. CustomCommandForm edits a CommandAction: each
 * step gets an ActionEditorBase hosted in an AdvTree node, and BuildCommandAction reads those
 * nodes back in tree order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

/// <summary>
/// Login state is written only by the Navigated and FormClosed handlers. It is read through
/// GetToken, AuthCode and the IStatusProvider members.
/// </summary>
internal sealed class LoginBrowserForm : EdgeSnapForm, IStatusProvider
{
    string url;
    string token;
    string authCode;
    bool isBusy;
    bool cancelTriggered;

    System.ComponentModel.IContainer components;
    BrowserControl webBrowser1;
    DevComponents.DotNetBar.PanelEx panelEx1;
    DevComponents.DotNetBar.ButtonX buttonX1;

    public LoginBrowserForm()
    {
        InitializeComponent();
        InitializeText();
    }

    public string GetToken()
    {
        return this.token;
    }

    void SetToken(string value)
    {
        this.token = value;
    }

    public string AuthCode
    {
        get { return this.authCode; }
        private set { this.authCode = value; }
    }

    public bool IsBusy
    {
        get { return this.isBusy; }
        private set { this.isBusy = value; }
    }

    public bool CancelTriggered
    {
        get { return this.cancelTriggered; }
        private set { this.cancelTriggered = value; }
    }

    bool IStatusProvider.IsBusy() { return IsBusy; }
    /// <summary>
    /// Login counts as complete whenever CancelTriggered is set. That happens on a recognized
    /// redirect and also on closing the form, so completion alone does not say whether a token was
    /// obtained; GetToken and AuthCode tell the cases apart.
    /// </summary>
    bool IStatusProvider.IsLoginComplete() { return CancelTriggered; }

    void InitializeText()
    {
        Text = ResourceStrings.GetText21();
        buttonX1.Text = ResourceLocalizer.Translate(LStrings.CancelBtn, false);
    }

    public void NavigateTo(string url)
    {
        this.url = url;
        webBrowser1.Navigate(url);
    }

    private void buttonX1_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
    {
        // Only URIs that begin with the decoded prefix are inspected, and the comparison ignores
        // case. Any other navigation leaves all state unchanged.
        if (e.Url.AbsoluteUri.StartsWith(StringDecoder.Decode(-870391774), StringComparison.OrdinalIgnoreCase))
        {
            // Splitting on both '?' and '&' makes parts[1] the first query parameter. For
            // prefix?code=abc&x=1 the parts are prefix, code=abc and x=1.
            string[] parts = e.Url.AbsoluteUri.Split(new char[] { '?', '&' });
            // A code is taken only when it is the first parameter. If it follows another
            // parameter, this branch is skipped and the decoded-marker check below runs instead.
            if (parts.Length >= 2 && parts[1].StartsWith("code="))
            {
                // Substring(5) drops the five characters of code=, so code=abc stores abc. No
                // unescaping is done here.
                SetToken(parts[1].Substring(5));
                AuthCode = null;
                IsBusy = false;
                CancelTriggered = true;
            }
            else if (e.Url.AbsoluteUri.Contains(StringDecoder.Decode(-870419361)))
            {
                // The other recognized outcome clears the token and stores a fixed decoded string
                // in AuthCode, so this result can be told apart from a successful code.
                SetToken(null);
                AuthCode = StringDecoder.Decode(-870419341);
                IsBusy = false;
                CancelTriggered = true;
            }
        }
        // Show runs after every navigation, whether or not it matched, so the form is made visible
        // on each page load.
        Show();
    }

    /// <summary>
    /// Closing by any route, including the Cancel button, sets both flags. A poller waiting on
    /// IsLoginComplete therefore stops even without a token, and IsBusy reads true afterwards.
    /// </summary>
    private void LoginBrowserForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        IsBusy = true;
        CancelTriggered = true;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginBrowserForm));
        this.webBrowser1 = new BrowserControl();
        this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
        this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
        this.panelEx1.SuspendLayout();
        this.SuspendLayout();
        // 
        // webBrowser1
        // 
        resources.ApplyResources(this.webBrowser1, StringDecoder.Decode(-870416960));
        this.webBrowser1.AllowWebBrowserDrop = false;
        this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
        this.webBrowser1.Name = StringDecoder.Decode(-870416960);
        this.webBrowser1.ScriptErrorsSuppressed = true;
        this.webBrowser1.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
        // 
        // buttonX1
        // 
        this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        resources.ApplyResources(this.buttonX1, StringDecoder.Decode(-870420368));
        this.buttonX1.AntiAlias = true;
        this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.buttonX1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonX1.FocusCuesEnabled = false;
        this.buttonX1.Name = StringDecoder.Decode(-870420368);
        this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
        // 
        // panelEx1
        // 
        this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
        this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.panelEx1.Controls.Add(this.buttonX1);
        resources.ApplyResources(this.panelEx1, StringDecoder.Decode(-870416967));
        this.panelEx1.Name = StringDecoder.Decode(-870416967);
        this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.panelEx1.Style.GradientAngle = 90;
        // 
        // LoginBrowserForm
        // 
        resources.ApplyResources(this, StringDecoder.Decode(-870413125));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.Controls.Add(this.panelEx1);
        this.Controls.Add(this.webBrowser1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringDecoder.Decode(-870385623);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LoginBrowserForm_FormClosed);
        this.panelEx1.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}

/// <summary>
/// ItemPanel whose helpers treat every item as a ButtonItem and report the checked ones in Items
/// order.
/// </summary>
public sealed class CheckedItemPanel : ItemPanel
{
    System.ComponentModel.IContainer components;

    public CheckedItemPanel()
    {
        DoConstructor();
    }

    public CheckedItemPanel(System.ComponentModel.IContainer container)
    {
        container.Add(this);
        DoConstructor();
    }

    /// <summary>
    /// Returns null when nothing is checked; otherwise it returns the checked item that comes first
    /// in Items.
    /// </summary>
    public ButtonItem GetFirstCheckedItem()
    {
        ButtonItem result = null;
        List<ButtonItem> checkedBtns = GetCheckedItems();
        if (checkedBtns.Count > 0)
            result = checkedBtns[0];
        return result;
    }

    public List<ButtonItem> GetCheckedItems()
    {
        List<ButtonItem> result = new List<ButtonItem>();
        foreach (BaseItem i in Items)
        {
            ButtonItem btn = i as ButtonItem;
            if (btn.Checked)
                result.Add(btn);
        }
        return result;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    void DoConstructor()
    {
        components = new System.ComponentModel.Container();
    }
}

public sealed class AttachmentsForm : EdgeSnapForm
{
    MailInfo mailInfo;
    System.ComponentModel.IContainer components;
    System.Windows.Forms.SaveFileDialog saveFileDialog1;
    AttachmentList attachmentSelector;
    internal DevComponents.DotNetBar.ButtonX openButton;
    internal DevComponents.DotNetBar.LabelX countLabel;
    internal DevComponents.DotNetBar.ButtonX saveButton;
    internal DevComponents.DotNetBar.ButtonX saveAllButton;
    FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

    public AttachmentsForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Fills the caption, count label and attachment list from the mail. A null mail leaves the
    /// list empty and the count label blank, and UpdateButtons then sets Open and Save from an
    /// empty list.
    /// </summary>
    public AttachmentsForm(MailInfo inputMailInfo)
    {
        InitializeComponent();
        InitializeText();

        this.mailInfo = inputMailInfo;

        this.countLabel.Text = string.Empty;
        if (this.mailInfo != null)
        {
            this.Text = ResourceLocalizer.Translate(LStrings.Attachments, false) + ": " + this.mailInfo.Title;
            // Exactly one attachment uses the singular text. Zero or several use the plural format
            // string, with the count passed as its argument.
            if (this.mailInfo.MailAttachmentList.Count == 1)
            {
                this.countLabel.Text = ResourceLocalizer.Translate(LStrings.AttachmentsFile, false);
            }
            else
            {
                this.countLabel.Text = string.Format(ResourceLocalizer.Translate(LStrings.AttachmentsFiles, false), this.mailInfo.MailAttachmentList.Count);
            }
            foreach (var item in this.mailInfo.MailAttachmentList)
            {
                this.attachmentSelector.AddAttachment(item);
            }
        }
        UpdateButtons();
    }

    void InitializeText()
    {
        ResourceLocalizer.ApplyControlTranslations(this);
        this.openButton.Text = ResourceLocalizer.Translate(LStrings.OpenBtn, false);
    }

    void UpdateButtons()
    {
        // Only Open and Save follow whether the list has attachments. The contents-changed handler
        // wired in InitializeComponent reruns this method.
        this.openButton.Enabled = this.attachmentSelector.HasAttachments();
        this.saveButton.Enabled = this.attachmentSelector.HasAttachments();
    }

    private void buttonOpen_Click(object sender, EventArgs e)
    {
        this.attachmentSelector.OpenAttachment(this.attachmentSelector.GetFirstAttachment());
    }

    private void attachmentSelector_ItemDoubleClick(object sender, EventArgs e)
    {
        this.attachmentSelector.OpenAttachment(this.attachmentSelector.GetFirstAttachment());
    }

    void btnSave_Click(object sender, EventArgs e)
    {
        // Save acts on the attachment that GetFirstAttachment returns. On null, no dialog is shown
        // and nothing is saved.
        MailAttachment m = this.attachmentSelector.GetFirstAttachment();
        if (m != null)
        {
            string ext = PathHelper.GetFileExtension(m.Filename, false);

            this.saveFileDialog1.DefaultExt = ext;
            this.saveFileDialog1.OverwritePrompt = true;
            // The filter is built from the extension: if ext is pdf, it reads pdf (*.pdf)|*.pdf.
            this.saveFileDialog1.Filter = ext + " (*." + ext + ")|*." + ext;
            this.saveFileDialog1.FileName = m.Filename;
            if (this.saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.StoreAndLogExceptions(m, this.saveFileDialog1.FileName);
            }
        }
    }

    //Returns true if success
    bool StoreAndLogExceptions(MailAttachment attach, string filename)
    {
        // Any exception from StoreDecrypted is logged and shown to the user. The method then
        // returns false instead of letting the exception propagate.
        bool result = false;
        try
        {
            attach.StoreDecrypted(filename);
            result = true;
        }
        catch (Exception ex)
        {
            BelroRia.Logger.LogException(ex, true, null);
            MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorSaveAttachment, false), null);
        }
        return result;
    }

    void btnSaveAll_Click(object sender, EventArgs e)
    {
        if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
        {
            foreach (MailAttachment attach in this.attachmentSelector.GetAttachments())
            {
                // Each attachment goes into the chosen folder under the file-name part of its own
                // name. EnsureTrailingSeparator keeps the folder and the name from running
                // together.
                string filename = PathHelper.EnsureTrailingSeparator(this.folderBrowserDialog1.SelectedPath) + PathHelper.GetFileName(attach.Filename);
                // The first failure stops the loop. Files saved before it stay saved, later ones
                // are not attempted, and the user sees one error message.
                bool ok = this.StoreAndLogExceptions(attach, filename);
                if (!ok)
                    break;
            }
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

    void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttachmentsForm));
        this.openButton = new DevComponents.DotNetBar.ButtonX();
        this.countLabel = new DevComponents.DotNetBar.LabelX();
        this.saveButton = new DevComponents.DotNetBar.ButtonX();
        this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
        this.saveAllButton = new DevComponents.DotNetBar.ButtonX();
        this.attachmentSelector = new AttachmentList();
        this.SuspendLayout();
        // 
        // openButton
        // 
        this.openButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        resources.ApplyResources(this.openButton, StringDecoder.Decode(-870418460));
        this.openButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.openButton.Name = StringDecoder.Decode(-870418460);
        this.openButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.openButton.Click += new System.EventHandler(this.buttonOpen_Click);
        // 
        // countLabel
        // 
        this.countLabel.BackColor = System.Drawing.Color.White;
        this.countLabel.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
        this.countLabel.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
        this.countLabel.BackgroundStyle.BorderBottomWidth = 1;
        this.countLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.countLabel, StringDecoder.Decode(-870409340));
        this.countLabel.ForeColor = System.Drawing.Color.DimGray;
        this.countLabel.Name = StringDecoder.Decode(-870409340);
        this.countLabel.PaddingLeft = 5;
        // 
        // saveButton
        // 
        this.saveButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        resources.ApplyResources(this.saveButton, StringDecoder.Decode(-870419434));
        this.saveButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.saveButton.Name = StringDecoder.Decode(-870419434);
        this.saveButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.saveButton.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // saveAllButton
        // 
        this.saveAllButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        resources.ApplyResources(this.saveAllButton, StringDecoder.Decode(-870419450));
        this.saveAllButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.saveAllButton.Name = StringDecoder.Decode(-870419450);
        this.saveAllButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.saveAllButton.Click += new System.EventHandler(this.btnSaveAll_Click);
        // 
        // attachmentSelector
        // 
        resources.ApplyResources(this.attachmentSelector, StringDecoder.Decode(-870419401));
        this.attachmentSelector.Name = StringDecoder.Decode(-870419401);
        this.attachmentSelector.SetRemoveEnabled(false);
        this.attachmentSelector.AddContentsChanged(new System.EventHandler(delegate(object sender, EventArgs e)
        {
            UpdateButtons();
        }));
        this.attachmentSelector.AddAttachmentDoubleClicked(new System.EventHandler(this.attachmentSelector_ItemDoubleClick));
        // 
        // AttachmentsForm
        // 
        resources.ApplyResources(this, StringDecoder.Decode(-870413125));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.Controls.Add(this.attachmentSelector);
        this.Controls.Add(this.saveAllButton);
        this.Controls.Add(this.saveButton);
        this.Controls.Add(this.countLabel);
        this.Controls.Add(this.openButton);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringDecoder.Decode(-870390520);
        this.ResumeLayout(false);
    }
}

/// <summary>
/// Form to manage creation / edition of a command action
/// </summary>
internal sealed class CustomCommandForm : BaseUserControl
{
    System.ComponentModel.IContainer components;
    internal DevComponents.DotNetBar.LabelX nameLabel;
    DevComponents.DotNetBar.Controls.TextBoxX textBoxName;
    internal DevComponents.DotNetBar.LabelX titleLabel;
    internal DevComponents.DotNetBar.LabelX commandListLabel;
    DevComponents.AdvTree.AdvTree advTree;
    DevComponents.AdvTree.NodeConnector nodeConnector1;
    DevComponents.DotNetBar.ElementStyle elementStyle1;
    internal DevComponents.DotNetBar.ButtonX addButton;
    DevComponents.DotNetBar.ButtonItem messageToolStripMenuItem;
    DevComponents.DotNetBar.ButtonItem gnpCommandToolStripMenuItem;
    DevComponents.DotNetBar.ButtonItem executeToolStripMenuItem;

    /// <summary>
    /// Recreates one editor per stored step, in list order. Steps of any other StepType get no
    /// editor, so they are absent from what BuildCommandAction later returns.
    /// </summary>
    public CustomCommandForm(CommandAction actionToInitialize)
    {
        InitializeComponent();
        InitializeText();

        this.textBoxName.Text = actionToInitialize.Description;
        foreach (CommandActionStep step in actionToInitialize.ActionStepList)
        {
            if (step.StepType == CommandActionStepType.MessageCommand)
            {
                this.AddStep(new CommandActionEditor2(step));
            }
            else if (step.StepType == CommandActionStepType.GnpCommand)
            {
                this.AddStep(new CommandStepEditor(step));
            }
            else if (step.StepType == CommandActionStepType.ExecuteCommand)
            {
                this.AddStep(new CommandActionEditor(step));
            }
        }
    }

    /// <summary>
    /// Builds a new CommandAction rather than changing the one passed to the constructor. Step
    /// order follows the tree's node order, and each node's hosted editor supplies its step.
    /// </summary>
    public CommandAction BuildCommandAction()
    {
        CommandAction retval = new CommandAction();
        retval.Description = this.textBoxName.Text;
        retval.ActionStepList = new List<CommandActionStep>();
        foreach (Node n in this.advTree.Nodes)
        {
            retval.ActionStepList.Add(((ActionEditorBase)n.HostedControl).BuildActionStep());
        }
        return retval;
    }

    void InitializeText()
    {
        this.Text = ResourceLocalizer.Translate(LStrings.CustomCommand, false);
        this.titleLabel.Text = ResourceLocalizer.Translate(LStrings.CustomCommand, false);
        this.nameLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountDescription, false);
        this.commandListLabel.Text = ResourceLocalizer.Translate(LStrings.CommandList, false) + ":";
        this.addButton.Text = ResourceLocalizer.Translate(LStrings.Add, false);
        this.messageToolStripMenuItem.Text = ResourceLocalizer.Translate(LStrings.CustomCommandMessage, false);
        this.gnpCommandToolStripMenuItem.Text = ResourceLocalizer.Translate(LStrings.CustomCommandGnp, false);
        this.executeToolStripMenuItem.Text = ResourceLocalizer.Translate(LStrings.CustomCommandExecute, false);
    }

    public override bool IsPresentable()
    {
        bool allStepsOK = true;
        foreach (Node n in this.advTree.Nodes)
        {
            ActionEditorBase stepCtr = (ActionEditorBase)n.HostedControl;
            // Using &= evaluates every editor's IsValid instead of stopping at the first failure.
            allStepsOK &= stepCtr.IsValid();
        }

        // A blank or whitespace-only name, an empty step list, or any invalid step produces one
        // shared error message and returns false.
        if (this.textBoxName.Text.Trim().Length == 0 || this.advTree.Nodes.Count == 0 || !allStepsOK)
        {
            MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorNotAllFields, false), null);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Each editor is both added to this control's Controls and hosted by a new node at the end of
    /// the tree. Deleting a step removes its node, which takes the step out of BuildCommandAction
    /// and IsPresentable.
    /// </summary>
    void AddStep(ActionEditorBase ctr)
    {
        // The handler finds the node through the sender, so the same delegate body serves every
        // editor.
        ctr.DeleteClicked(delegate(object sender, EventArgs unused)
        {
            ActionEditorBase stepCtr = sender as ActionEditorBase;
            Node n = stepCtr.AdvTreeNode();
            n.Remove();
        });
        this.Controls.Add(ctr);
        Node tn = new Node();
        ctr.CreateAdvTreeNode(tn);
        tn.HostedControl = ctr;
        tn.Selectable = false;
        this.advTree.Nodes.Add(tn);
    }

    private void messageStripMenuItem_Click(object sender, EventArgs e)
    {
        // Each Add menu entry appends a new step of its type at the end of the tree.
        this.AddStep(new CommandActionEditor2(new CommandActionStep(CommandActionStepType.MessageCommand)));
    }

    private void gmailNotifierCommandToolStripMenuItem_Click(object sender, EventArgs e)
    {
        this.AddStep(new CommandStepEditor(new CommandActionStep(CommandActionStepType.GnpCommand)));
    }

    private void executeToolStripMenuItem_Click(object sender, EventArgs e)
    {
        this.AddStep(new CommandActionEditor(new CommandActionStep(CommandActionStepType.ExecuteCommand)));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    void InitializeComponent()
    {
        this.nameLabel = new DevComponents.DotNetBar.LabelX();
        this.textBoxName = new DevComponents.DotNetBar.Controls.TextBoxX();
        this.titleLabel = new DevComponents.DotNetBar.LabelX();
        this.commandListLabel = new DevComponents.DotNetBar.LabelX();
        this.advTree = new DevComponents.AdvTree.AdvTree();
        this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
        this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
        this.addButton = new DevComponents.DotNetBar.ButtonX();
        this.messageToolStripMenuItem = new DevComponents.DotNetBar.ButtonItem();
        this.gnpCommandToolStripMenuItem = new DevComponents.DotNetBar.ButtonItem();
        this.executeToolStripMenuItem = new DevComponents.DotNetBar.ButtonItem();
        ((System.ComponentModel.ISupportInitialize)(this.advTree)).BeginInit();
        this.SuspendLayout();
        // 
        // nameLabel
        // 
        this.nameLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        this.nameLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.nameLabel.Location = new System.Drawing.Point(24, 39);
        this.nameLabel.Name = StringDecoder.Decode(-870412537);
        this.nameLabel.Size = new System.Drawing.Size(219, 20);
        this.nameLabel.TabIndex = 119;
        this.nameLabel.Text = StringDecoder.Decode(-870412488);
        // 
        // textBoxName
        // 
        this.textBoxName.Border.Class = StringDecoder.Decode(-870412499);
        this.textBoxName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.textBoxName.Location = new System.Drawing.Point(328, 39);
        this.textBoxName.Name = StringDecoder.Decode(-870412479);
        this.textBoxName.Size = new System.Drawing.Size(212, 20);
        this.textBoxName.TabIndex = 0;
        // 
        // titleLabel
        // 
        this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
        this.titleLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
        this.titleLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.titleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.titleLabel.Font = new System.Drawing.Font(StringDecoder.Decode(-870390657), 9F, System.Drawing.FontStyle.Bold);
        this.titleLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.titleLabel.Location = new System.Drawing.Point(12, 12);
        this.titleLabel.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
        this.titleLabel.Name = StringDecoder.Decode(-870409340);
        this.titleLabel.PaddingLeft = 6;
        this.titleLabel.Size = new System.Drawing.Size(525, 22);
        this.titleLabel.TabIndex = 115;
        this.titleLabel.Text = StringDecoder.Decode(-870410190);
        // 
        // commandListLabel
        // 
        this.commandListLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        this.commandListLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.commandListLabel.Location = new System.Drawing.Point(24, 65);
        this.commandListLabel.Name = StringDecoder.Decode(-870411506);
        this.commandListLabel.Size = new System.Drawing.Size(303, 20);
        this.commandListLabel.TabIndex = 121;
        this.commandListLabel.Text = StringDecoder.Decode(-870411487);
        // 
        // advTree
        // 
        this.advTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
        this.advTree.AllowDrop = true;
        this.advTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
        this.advTree.BackColor = System.Drawing.SystemColors.Window;
        this.advTree.BackgroundStyle.Class = StringDecoder.Decode(-870413188);
        this.advTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.advTree.DragDropEnabled = false;
        this.advTree.ExpandWidth = 6;
        this.advTree.Indent = 0;
        this.advTree.LicenseKey = StringDecoder.Decode(-870413251);
        this.advTree.Location = new System.Drawing.Point(24, 91);
        this.advTree.Name = StringDecoder.Decode(-870410199);
        this.advTree.NodesConnector = this.nodeConnector1;
        this.advTree.NodeStyle = this.elementStyle1;
        this.advTree.PathSeparator = StringDecoder.Decode(-870413774);
        this.advTree.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.HighlightCells;
        this.advTree.Size = new System.Drawing.Size(516, 165);
        this.advTree.Styles.Add(this.elementStyle1);
        this.advTree.TabIndex = 1;
        // 
        // nodeConnector1
        // 
        this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
        // 
        // elementStyle1
        // 
        this.elementStyle1.Class = StringDecoder.Decode(-870390648);
        this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.elementStyle1.Name = StringDecoder.Decode(-870413177);
        this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
        // 
        // addButton
        // 
        this.addButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.addButton.AutoExpandOnClick = true;
        this.addButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.addButton.FocusCuesEnabled = false;
        this.addButton.Location = new System.Drawing.Point(450, 262);
        this.addButton.Name = StringDecoder.Decode(-870409304);
        this.addButton.Size = new System.Drawing.Size(90, 23);
        this.addButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.addButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.messageToolStripMenuItem,
            this.gnpCommandToolStripMenuItem,
            this.executeToolStripMenuItem});
        this.addButton.TabIndex = 2;
        this.addButton.Text = StringDecoder.Decode(-870409259);
        // 
        // messageToolStripMenuItem
        // 
        this.messageToolStripMenuItem.GlobalItem = false;
        this.messageToolStripMenuItem.Name = StringDecoder.Decode(-870411426);
        this.messageToolStripMenuItem.Text = StringDecoder.Decode(-870411402);
        this.messageToolStripMenuItem.Click += new System.EventHandler(this.messageStripMenuItem_Click);
        // 
        // gnpCommandToolStripMenuItem
        // 
        this.gnpCommandToolStripMenuItem.GlobalItem = false;
        this.gnpCommandToolStripMenuItem.Name = StringDecoder.Decode(-870411410);
        this.gnpCommandToolStripMenuItem.Text = StringDecoder.Decode(-870411390);
        this.gnpCommandToolStripMenuItem.Click += new System.EventHandler(this.gmailNotifierCommandToolStripMenuItem_Click);
        // 
        // executeToolStripMenuItem
        // 
        this.executeToolStripMenuItem.GlobalItem = false;
        this.executeToolStripMenuItem.Name = StringDecoder.Decode(-870411359);
        this.executeToolStripMenuItem.Text = StringDecoder.Decode(-870411303);
        this.executeToolStripMenuItem.Click += new System.EventHandler(this.executeToolStripMenuItem_Click);
        // 
        // CustomCommandForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.addButton);
        this.Controls.Add(this.commandListLabel);
        this.Controls.Add(this.advTree);
        this.Controls.Add(this.nameLabel);
        this.Controls.Add(this.textBoxName);
        this.Controls.Add(this.titleLabel);
        this.Name = StringDecoder.Decode(-870411279);
        this.Size = new System.Drawing.Size(550, 292);
        ((System.ComponentModel.ISupportInitialize)(this.advTree)).EndInit();
        this.ResumeLayout(false);
    }
}
