/*
 * Edits one notification action: its description, its action type (set a theme or disable
 * notifications), its theme, an optional specific account, a match-all or match-one choice, and
 * its rule list. The constructor that takes an action copies the account, checkbox and rule values
 * into the controls, and OnLoad fills in the description, action type and theme. BuildAction later
 * reads every control back into a new NotificationAction and rebuilds the rules from each row's
 * hosted RuleEditorControl. IsPresentable accepts the edit only when the description is not blank.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class OnNotificationEditor : BaseUserControl
{
    /// <summary>
    /// The action being edited; OnLoad reads its description, action type and theme, and this class
    /// never changes it.
    /// </summary>
    private GmailNotifierPro.NotificationAction originalAction;
    private ComboBinder<OnNotificationActionType> actionTypeItems;
    private ComboBinder<int> accountItems;
    private System.ComponentModel.IContainer components;
    internal DevComponents.DotNetBar.LabelX actionLabel;
    internal DevComponents.DotNetBar.LabelX titleLabel;
    private DevComponents.DotNetBar.Controls.ComboBoxEx tcAction;
    internal DevComponents.DotNetBar.LabelX themeLabel;
    private DevComponents.DotNetBar.Controls.ComboBoxEx tcTheme;
    private DevComponents.DotNetBar.Controls.ComboBoxEx cbAccount;
    internal DevComponents.DotNetBar.Controls.CheckBoxX specificAccountCheck;
    private DevComponents.DotNetBar.Controls.TextBoxX tbDescription;
    internal DevComponents.DotNetBar.LabelX accountDescriptionLabel;
    private DevComponents.AdvTree.AdvTree tvRules;
    private DevComponents.DotNetBar.ButtonItem buttonItem1;
    private DevComponents.AdvTree.NodeConnector nodeConnector1;
    private DevComponents.DotNetBar.ElementStyle elementStyle1;
    internal DevComponents.DotNetBar.LabelX label3;
    internal DevComponents.DotNetBar.ButtonX addRuleButton;
    internal DevComponents.DotNetBar.Controls.CheckBoxX matchAllCheck;
    internal DevComponents.DotNetBar.Controls.CheckBoxX matchOneCheck;

    /// <summary>
    /// Builds the controls only; originalAction and both binders stay null.
    /// </summary>
    public OnNotificationEditor()
    {
        InitializeComponent();
    }

    public OnNotificationEditor( NotificationAction a )
    {
        InitializeComponent();
    
        originalAction = a ;

        translate();
        // The action type combo offers exactly two entries: SetTheme and DisableNotification.
        actionTypeItems = new ComboBinder<OnNotificationActionType>( tcAction, new ComboItem<OnNotificationActionType>[] { new ComboItem<OnNotificationActionType>( ResourceLocalizer.Translate( LStrings.SetTheme, false ), OnNotificationActionType.SetTheme ), new ComboItem<OnNotificationActionType>( ResourceLocalizer.Translate( LStrings.DisableNotifications, false ), OnNotificationActionType.DisableNotification ) } );
        accountItems = ComboBoxHelper.PopulateAccounts( cbAccount );
        accountItems.SelectValue( a.AccountID );
        specificAccountCheck.Checked = a.SpecificAccount;
        matchAllCheck.Checked = a.MatchAll;
        // Both boxes are styled as radio buttons and only MatchAll is stored, so match-one is
        // simply its negation.
        matchOneCheck.Checked = !a.MatchAll; 
        // Setting Checked to false on a box that is already unchecked raises no CheckedChanged, so
        // this explicit call is what disables the account combo in that case.
        SetControlStates();
        // Each existing rule gets its own tree row, in list order.
        foreach( GmailNotifierPro.CustomRule rule in a.RuleList  )
        {
            AddNode( rule );
        }
    }

    public GmailNotifierPro.NotificationAction BuildAction()
    {
        GmailNotifierPro.NotificationAction action = new NotificationAction();
        action.Description = tbDescription.Text;
        action.ActionType = actionTypeItems.GetSelectedValue();
        action.ThemeID = ComboBoxHelper.GetSelectedThemeId(tcTheme);
        action.SpecificAccount = specificAccountCheck.Checked;
        // The account ID is read even when SpecificAccount is false, so it stores whatever account
        // the combo shows.
        action.AccountID = accountItems.GetSelectedValue();
        action.MatchAll = matchAllCheck.Checked;

        action.RuleList = new List<CustomRule>();

        // Rules are rebuilt in tree order from the hosted editors rather than from the node tags,
        // so rows removed through the remove handler leave no rule behind.
        foreach( DevComponents.AdvTree.Node n in tvRules.Nodes )
        {
            action.RuleList.Add( ( n.HostedControl as RuleEditorControl ).ConstructCustomRule() );
        }
        return action;
    }

    private void AddNode( CustomRule r )
    {
        DevComponents.AdvTree.Node n = new DevComponents.AdvTree.Node();
        // The editor receives its node so the remove handler can find the row to delete.
        RuleEditorControl hostedControl = new RuleEditorControl(r, n);
        hostedControl.RemovePressed += new EventHandler((Object sender, EventArgs e ) =>
        {
            DevComponents.AdvTree.Node node = ( sender as RuleEditorControl ).ContainerNode;
            node.Remove();
        }
        );

        // The editor is added to this control's Controls as well as hosted by the node.
        Controls.Add( hostedControl );
        n.HostedControl = hostedControl;
        n.Selectable = false;
        n.Tag = r;
        tvRules.Nodes.Add( n );
    }

    private void translate()
    {
        Text = ResourceLocalizer.Translate( LStrings.OnNotification, false );
        titleLabel.Text = ResourceLocalizer.Translate( LStrings.OnNotification, false );
        accountDescriptionLabel.Text = ResourceLocalizer.Translate( LStrings.EditAccountDescription, false );
        actionLabel.Text = ResourceLocalizer.Translate( LStrings.Action, false );
        themeLabel.Text = ResourceLocalizer.Translate( LStrings.EditAccountTheme, false );
        specificAccountCheck.Text = ResourceLocalizer.Translate( LStrings.SpecificAccount, false ) + ":";            
        label3.Text = ResourceLocalizer.Translate( LStrings.Rules + ":", false );
        matchAllCheck.Text = ResourceLocalizer.Translate( LStrings.MatchAll, false );
        matchOneCheck.Text = ResourceLocalizer.Translate( LStrings.MatchOne, false );
        addRuleButton.Text = ResourceLocalizer.Translate( LStrings.Add, false );
    }

    public override void OnLoad()
    {
        tbDescription.Text = originalAction.Description;
        actionTypeItems.SelectValue( originalAction.ActionType );
        ComboBoxHelper.PopulateThemes( tcTheme, originalAction.ThemeID );
    }

    public override bool IsPresentable()
    {
        // Trim makes a description of only spaces count as empty.
        if ( tbDescription.Text.Trim().Length == 0 )
        {
            MessageDialogs.ShowError( ResourceLocalizer.Translate( LStrings.ErrorNotAllFields, false ), null );
            return false;
        }
        return true;
    }

    private void SetControlStates()
    {
        cbAccount.Enabled = specificAccountCheck.Checked;
    }

    private void cbSpecificAccount_CheckedChanged(object sender, EventArgs e)
    {
        SetControlStates();
    }

    private void btAddRule_Click(object sender, EventArgs e)
    {
        // A new row starts from a default CustomRule.
        AddNode( new CustomRule() );
    }

    protected override void Dispose( bool disposing )
    {
        if ( disposing && components != null )
        {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    /// <summary>
    /// Creates, places and styles each control, and wires addRuleButton's Click and
    /// specificAccountCheck's CheckedChanged handlers. The constructor that takes an action later
    /// replaces most label texts through translate.
    /// </summary>
    private void InitializeComponent()
    {
        this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
        this.matchOneCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.matchAllCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.addRuleButton = new DevComponents.DotNetBar.ButtonX();
        this.label3 = new DevComponents.DotNetBar.LabelX();
        this.tvRules = new DevComponents.AdvTree.AdvTree();
        this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
        this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
        this.accountDescriptionLabel = new DevComponents.DotNetBar.LabelX();
        this.tbDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
        this.specificAccountCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.cbAccount = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        this.themeLabel = new DevComponents.DotNetBar.LabelX();
        this.tcTheme = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        this.tcAction = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        this.actionLabel = new DevComponents.DotNetBar.LabelX();
        this.titleLabel = new DevComponents.DotNetBar.LabelX();
        ((System.ComponentModel.ISupportInitialize)(this.tvRules)).BeginInit();
        this.SuspendLayout();
        // 
        // buttonItem1
        // 
        this.buttonItem1.Name = StringDecoder.Decode(-870411287);
        this.buttonItem1.Text = StringDecoder.Decode(-870411287);
        // 
        // matchOneCheck
        // 
        this.matchOneCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.matchOneCheck.BackgroundStyle.Class = LStrings.To;
        this.matchOneCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.matchOneCheck.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
        this.matchOneCheck.FocusCuesEnabled = false;
        this.matchOneCheck.Location = new System.Drawing.Point(21, 354);
        this.matchOneCheck.Name = StringDecoder.Decode(-870412257);
        this.matchOneCheck.Size = new System.Drawing.Size(238, 20);
        this.matchOneCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.matchOneCheck.TabIndex = 6;
        this.matchOneCheck.Text = StringDecoder.Decode(-870412276);
        // 
        // matchAllCheck
        // 
        this.matchAllCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.matchAllCheck.BackgroundStyle.Class = LStrings.To;
        this.matchAllCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.matchAllCheck.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
        this.matchAllCheck.FocusCuesEnabled = false;
        this.matchAllCheck.Location = new System.Drawing.Point(265, 354);
        this.matchAllCheck.Name = StringDecoder.Decode(-870412245);
        this.matchAllCheck.Size = new System.Drawing.Size(167, 20);
        this.matchAllCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.matchAllCheck.TabIndex = 7;
        this.matchAllCheck.Text = StringDecoder.Decode(-870412200);
        // 
        // addRuleButton
        // 
        this.addRuleButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        this.addRuleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.addRuleButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.addRuleButton.Location = new System.Drawing.Point(436, 354);
        this.addRuleButton.Name = StringDecoder.Decode(-870409304);
        this.addRuleButton.Size = new System.Drawing.Size(104, 23);
        this.addRuleButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.addRuleButton.TabIndex = 8;
        this.addRuleButton.Text = StringDecoder.Decode(-870412210);
        this.addRuleButton.Click += new System.EventHandler(this.btAddRule_Click);
        // 
        // label3
        // 
        this.label3.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        this.label3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.label3.Location = new System.Drawing.Point(25, 144);
        this.label3.Name = StringDecoder.Decode(-870412166);
        this.label3.Size = new System.Drawing.Size(303, 20);
        this.label3.TabIndex = 116;
        this.label3.Text = StringDecoder.Decode(-870412187);
        // 
        // tvRules
        // 
        this.tvRules.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
        this.tvRules.AllowDrop = true;
        this.tvRules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
        this.tvRules.BackColor = System.Drawing.SystemColors.Window;
        this.tvRules.BackgroundStyle.Class = StringDecoder.Decode(-870413188);
        this.tvRules.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.tvRules.DragDropEnabled = false;
        this.tvRules.ExpandWidth = 6;
        this.tvRules.Indent = 0;
        this.tvRules.LicenseKey = StringDecoder.Decode(-870413251);
        this.tvRules.Location = new System.Drawing.Point(24, 168);
        this.tvRules.Name = StringDecoder.Decode(-870410199);
        this.tvRules.NodesConnector = this.nodeConnector1;
        this.tvRules.NodeStyle = this.elementStyle1;
        this.tvRules.PathSeparator = StringDecoder.Decode(-870413774);
        this.tvRules.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.HighlightCells;
        this.tvRules.Size = new System.Drawing.Size(516, 180);
        this.tvRules.Styles.Add(this.elementStyle1);
        this.tvRules.TabIndex = 5;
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
        // accountDescriptionLabel
        // 
        this.accountDescriptionLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        this.accountDescriptionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.accountDescriptionLabel.Location = new System.Drawing.Point(24, 39);
        this.accountDescriptionLabel.Name = StringDecoder.Decode(-870412537);
        this.accountDescriptionLabel.Size = new System.Drawing.Size(219, 20);
        this.accountDescriptionLabel.TabIndex = 114;
        this.accountDescriptionLabel.Text = StringDecoder.Decode(-870412488);
        // 
        // tbDescription
        // 
        this.tbDescription.Border.Class = StringDecoder.Decode(-870412499);
        this.tbDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.tbDescription.Location = new System.Drawing.Point(328, 39);
        this.tbDescription.Name = StringDecoder.Decode(-870412479);
        this.tbDescription.Size = new System.Drawing.Size(212, 20);
        this.tbDescription.TabIndex = 0;
        // 
        // specificAccountCheck
        // 
        this.specificAccountCheck.BackgroundStyle.Class = LStrings.To;
        this.specificAccountCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.specificAccountCheck.FocusCuesEnabled = false;
        this.specificAccountCheck.Location = new System.Drawing.Point(21, 116);
        this.specificAccountCheck.Name = StringDecoder.Decode(-870412140);
        this.specificAccountCheck.Size = new System.Drawing.Size(301, 20);
        this.specificAccountCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.specificAccountCheck.TabIndex = 3;
        this.specificAccountCheck.Text = StringDecoder.Decode(-870412147);
        this.specificAccountCheck.CheckedChanged += new System.EventHandler(this.cbSpecificAccount_CheckedChanged);
        // 
        // cbAccount
        // 
        this.cbAccount.DisplayMember = StringDecoder.Decode(-870390456);
        this.cbAccount.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.cbAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbAccount.FocusCuesEnabled = false;
        this.cbAccount.FormattingEnabled = true;
        this.cbAccount.ItemHeight = 14;
        this.cbAccount.Location = new System.Drawing.Point(328, 116);
        this.cbAccount.Name = StringDecoder.Decode(-870412117);
        this.cbAccount.Size = new System.Drawing.Size(212, 20);
        this.cbAccount.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.cbAccount.TabIndex = 4;
        // 
        // themeLabel
        // 
        this.themeLabel.BackgroundStyle.Class = LStrings.To;
        this.themeLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.themeLabel.Location = new System.Drawing.Point(24, 90);
        this.themeLabel.Name = StringDecoder.Decode(-870415705);
        this.themeLabel.Size = new System.Drawing.Size(220, 20);
        this.themeLabel.TabIndex = 110;
        this.themeLabel.Text = StringDecoder.Decode(-870415658);
        // 
        // tcTheme
        // 
        this.tcTheme.DisplayMember = StringDecoder.Decode(-870390456);
        this.tcTheme.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.tcTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.tcTheme.FocusCuesEnabled = false;
        this.tcTheme.FormattingEnabled = true;
        this.tcTheme.ItemHeight = 14;
        this.tcTheme.Location = new System.Drawing.Point(328, 90);
        this.tcTheme.Name = StringDecoder.Decode(-870415679);
        this.tcTheme.Size = new System.Drawing.Size(212, 20);
        this.tcTheme.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.tcTheme.TabIndex = 2;
        // 
        // tcAction
        // 
        this.tcAction.DisplayMember = StringDecoder.Decode(-870415333);
        this.tcAction.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.tcAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.tcAction.FormattingEnabled = true;
        this.tcAction.ItemHeight = 14;
        this.tcAction.Location = new System.Drawing.Point(328, 64);
        this.tcAction.Name = StringDecoder.Decode(-870412072);
        this.tcAction.Size = new System.Drawing.Size(212, 20);
        this.tcAction.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.tcAction.TabIndex = 1;
        // 
        // actionLabel
        // 
        this.actionLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        this.actionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.actionLabel.Location = new System.Drawing.Point(24, 65);
        this.actionLabel.Name = StringDecoder.Decode(-870412084);
        this.actionLabel.Size = new System.Drawing.Size(219, 20);
        this.actionLabel.TabIndex = 56;
        this.actionLabel.Text = StringDecoder.Decode(-870412036);
        // 
        // titleLabel
        // 
        this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.titleLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
        this.titleLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.titleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.titleLabel.Font = new System.Drawing.Font(StringDecoder.Decode(-870390657), 9F, System.Drawing.FontStyle.Bold);
        this.titleLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.titleLabel.Location = new System.Drawing.Point(12, 12);
        this.titleLabel.Margin = new System.Windows.Forms.Padding(3, 12, 3, 3);
        this.titleLabel.Name = StringDecoder.Decode(-870409340);
        this.titleLabel.PaddingLeft = 6;
        this.titleLabel.Size = new System.Drawing.Size(527, 22);
        this.titleLabel.TabIndex = 55;
        this.titleLabel.Text = StringDecoder.Decode(-870409245);
        // 
        // OnNotificationEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.matchOneCheck);
        this.Controls.Add(this.matchAllCheck);
        this.Controls.Add(this.addRuleButton);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.tvRules);
        this.Controls.Add(this.accountDescriptionLabel);
        this.Controls.Add(this.tbDescription);
        this.Controls.Add(this.specificAccountCheck);
        this.Controls.Add(this.cbAccount);
        this.Controls.Add(this.themeLabel);
        this.Controls.Add(this.tcTheme);
        this.Controls.Add(this.tcAction);
        this.Controls.Add(this.actionLabel);
        this.Controls.Add(this.titleLabel);
        this.Name = StringDecoder.Decode(-870412052);
        this.Size = new System.Drawing.Size(550, 384);
        this.Text = StringDecoder.Decode(-870412023);
        ((System.ComponentModel.ISupportInitialize)(this.tvRules)).EndInit();
        this.ResumeLayout(false);
    }
}
