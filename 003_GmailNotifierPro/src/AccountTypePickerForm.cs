/*
 * Shows a dialog of account kinds in two vertical button panels, stores the kind the user clicks
 * and then closes itself, so the code holding the form can read the choice through
 * GetSelectedAccountType. The constructor builds the controls, subscribes to the tray form's
 * style-changed event, translates every caption and styles the main panel. The FormClosing handler
 * set up in InitializeComponent removes that subscription. After SetRestricted(true), every
 * account button except feed subscription shows a purchase prompt instead of selecting, and the
 * Facebook button also refuses a second Facebook account.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using GmailNotifierPro;
using GmailNotifierPro.Properties;

/// <summary>
/// The Add New Account dialog
/// </summary>
internal sealed class AccountTypePickerForm : EdgeSnapForm
{
    /// <summary>
    /// Tray form from the application context, kept so the style-changed handler added in the
    /// constructor can be removed from the same object when the form closes.
    /// </summary>
    private NotifierForm aboutReference;
    /// <summary>
    /// Released in Dispose when not null.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// Vertical panel with the mail buttons and the feed subscription button, stacked in the order
    /// added in InitializeComponent.
    /// </summary>
    private ItemPanel mailSyncItemPanel;
    private ButtonItem gmailAtomButton;
    private ButtonItem googleGmailButton;
    private PanelEx genericMailPanel;
    /// <summary>
    /// Its text comes from ImapAtomInfo, and any markup link in it opens the guide.
    /// </summary>
    private LabelX genericMailInfoLabel;
    private LabelX genericMailIconLabel;
    internal LabelX titleLabel;
    private ButtonItem outlookComPopButton;
    private ButtonItem yahooMailButton;
    private PanelEx mainPanel;
    /// <summary>
    /// Second vertical panel, holding the Feedly, calendar, docs, social and SkyDrive buttons.
    /// </summary>
    private ItemPanel applicationSyncItemPanel;
    private ButtonItem googleCalendarButton;
    private ButtonItem googleDocsButton;
    private ButtonItem feedlyButton;
    /// <summary>
    /// Has no click handler; it expands on click to show the generic IMAP and POP sub-items, which
    /// do the selecting.
    /// </summary>
    private ButtonItem genericMailButton;
    private ButtonItem googlePlusButton;
    private ButtonItem genericImapButton;
    private ButtonItem genericPopMailButton;
    private ButtonItem twitterButton;
    private ButtonItem exchangeButton;
    private ButtonItem feedSubscriptionButton;
    private ButtonItem facebookButton;
    private ButtonItem skyDriveButton;
    private ButtonItem outlookComImapButton;
    private ButtonItem microsoftCalendarButton;

    /// <summary>
    /// Our account type
    /// </summary>
    private AccountType accountType;

    /// <summary>
    /// When true, the selection handlers show the purchase prompt instead of choosing. It is false
    /// until SetRestricted is called.
    /// </summary>
    bool isRestriction;

    /// <summary>
    /// Constructor.
    /// </summary>
    public AccountTypePickerForm()
    {
        // Must run first, because setInfo and setRtl write to controls that exist only after this
        // call.
        this.InitializeComponent();

        this.aboutReference = MainApplicationContext.GetInstance().GetTrayIcon();
        // Delegate equality compares target and method, so the new EventHandler built in the
        // FormClosing lambda removes this same subscription.
        this.aboutReference.AddStyleChangedHandler(new EventHandler(this.onStyleChanged));

        this.setInfo();
        // Starting from None means a form closed without a completed selection reports None.
        this.SetSelectedAccountType(AccountType.None);
        this.setRtl();
    }

    /// <summary>
    /// Read after the form closes. It stays None unless a selection handler stored a type or a
    /// caller set one.
    /// </summary>
    public AccountType GetSelectedAccountType() {
        return this.accountType;
    }

    public void SetSelectedAccountType(AccountType type) {
        this.accountType = type;
    }

    public bool IsRestricted() {
        return this.isRestriction;
    }

    /// <summary>
    /// Each handler reads the flag when clicked, so it must be set before the user clicks to take
    /// effect.
    /// </summary>
    public void SetRestricted(bool value) {
        this.isRestriction = value;
    }

    /// <summary>
    /// Sets the info text for each of our account types
    /// </summary>
    private void setInfo()
    {
        // Runs first, so the explicit captions assigned below replace whatever it put on those
        // buttons.
        ResourceLocalizer.ApplyControlTranslations(this);
        // Shared format string; each caption below passes it a title and then a translated
        // description.
        string format = StringDecoder.Decode(-870419948);
        this.genericMailInfoLabel.Text = ResourceLocalizer.Translate(LStrings.ImapAtomInfo, true);
        this.gmailAtomButton.Text = string.Format(format, ResourceStrings.GetText26(), ResourceLocalizer.Translate(LStrings.GoogleGmailAtomDescription, true));
        this.googleGmailButton.Text = string.Format(format, ResourceStrings.GetText27(), ResourceLocalizer.Translate(LStrings.GoogleGmailIMAPDescription, true));
        this.googleCalendarButton.Text = string.Format(format, ResourceStrings.GetText23(), ResourceLocalizer.Translate(LStrings.GoogleCalendarDescription, true));
        this.feedSubscriptionButton.Text = string.Format(format, ResourceLocalizer.Translate(LStrings.FeedSubscription, false), ResourceLocalizer.Translate(LStrings.FeedSubscriptionDescription, true));
        this.feedlyButton.Text = string.Format(format, ResourceStrings.GetText21(), ResourceLocalizer.Translate(LStrings.FeedlyDescription, true));
        this.outlookComImapButton.Text = string.Format(format, ResourceStrings.GetText37(), ResourceLocalizer.Translate(LStrings.MicrosoftOutlookImapDescription, true));
        this.outlookComPopButton.Text = string.Format(format, ResourceStrings.GetText38(), ResourceLocalizer.Translate(LStrings.MicrosoftOutlookPopDescription, true));
        this.yahooMailButton.Text = string.Format(format, ResourceStrings.GetText43(), ResourceLocalizer.Translate(LStrings.YahooMailDescription, true));
        this.googleDocsButton.Text = string.Format(format, ResourceStrings.GetText24(), ResourceLocalizer.Translate(LStrings.GoogleDocsDescription, true));
        // The Google+ description joins its own text with a decoded prefix, the
        // limited-functionality notice and a decoded suffix.
        this.googlePlusButton.Text = string.Format(format, ResourceStrings.GetText29(), ResourceLocalizer.JoinTranslated(new string[]
        {
            ResourceLocalizer.Translate(LStrings.GooglePlusDescription, true),
            StringDecoder.Decode(-870419925) + ResourceLocalizer.Translate(LStrings.LimitedFunctionality, true) + StringDecoder.Decode(-870399333)
        }));
        this.genericMailButton.Text = string.Format(format, ResourceStrings.GetText33(), ResourceLocalizer.Translate(LStrings.ImapPopMailDescription, true));
        // The two sub-items of the generic mail button get a single translated title, not the
        // title-plus-description format.
        this.genericImapButton.Text = ResourceLocalizer.Translate(ResourceStrings.GetText32(), false);
        this.genericPopMailButton.Text = ResourceLocalizer.Translate(ResourceStrings.GetText40(), false);
        this.exchangeButton.Text = string.Format(format, ResourceStrings.GetText35(), ResourceLocalizer.Translate(LStrings.MicrosoftExchangeDescription, true));
        this.facebookButton.Text = string.Format(format, ResourceStrings.GetText20(), ResourceLocalizer.Translate(LStrings.FacebookDescription, true));
        this.twitterButton.Text = string.Format(format, ResourceStrings.GetText42(), ResourceLocalizer.Translate(LStrings.TwitterDescription, true));
        this.skyDriveButton.Text = string.Format(format, ResourceStrings.GetText39(), ResourceLocalizer.Translate(LStrings.MicrosoftSkyDriveDescription, true));
        this.microsoftCalendarButton.Text = string.Format(format, ResourceStrings.GetText36(), ResourceLocalizer.Translate(LStrings.GoogleCalendarDescription, true));
    }

    /// <summary>
    /// Reapplies the panel style when the style changes
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void onStyleChanged(object sender, EventArgs e)
    {
        // Restyles the panel so the open dialog follows style changes raised by the tray form.
        this.setRtl();
    }

    /// <summary>
    /// Applies the current style to the main panel
    /// </summary>
    private void setRtl()
    {
        // Applied once in the constructor and again on every style change.
        LayoutHelper.ApplyPanelStyle(this.mainPanel);
    }

    /// <summary>
    /// Shared by all restricted handlers. Answering Yes opens the home page and closes the form
    /// without touching accountType; answering No leaves the dialog open for another choice.
    /// </summary>
    private void showRestrictionDialog() {
        // A decoded separator sits between the restriction text and the buy question.
        if (MessageDialogs.ShowQuestion(ResourceLocalizer.Translate(LStrings.RestrictionText, false) + StringDecoder.Decode(-870419885) + ResourceLocalizer.Translate(LStrings.BuyQuestion, false), true, null) == DialogResult.Yes) {
            BrowserLauncher.OpenHomePage();
            this.Close();
        }
    }

    private void showOnlyOneAccountDialog() {
        // Informs only; the form stays open so another type can be picked.
        MessageDialogs.ShowInformation(ResourceLocalizer.Translate(LStrings.OnlyOneAccount, false), null);
    }

    /// <summary>
    /// Every selection handler follows this pattern: a restricted form gets the purchase prompt;
    /// otherwise the AccountType is stored first and the form is closed after it, so the value is
    /// in place before closing.
    /// </summary>
    private void googleGmailButton_Click(object sender, EventArgs e) {
        if (IsRestricted()) {
            showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.GmailImap);
            this.Close();
        }
    }

    private void gmailAtomButton_Click(object sender, EventArgs e) {
        if (IsRestricted()) {
            showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.GmailAtom);
            this.Close();
        }
    }

    private void googlePlusButton_Click(object sender, EventArgs e) {
        if (IsRestricted()) {
            showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.GPlus);
            this.Close();
        }
    }

    /// <summary>
    /// Wired to feedlyButton in InitializeComponent, and selects Feedly.
    /// </summary>
    private void feedWranglerButton_Click( object sender, EventArgs e ) {
        if ( IsRestricted() ) {
            showRestrictionDialog();
        } else {
            this.SetSelectedAccountType( AccountType.Feedly );
            this.Close();
        }
    }

    /// <summary>
    /// Opens the guide.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void genericMailInfoLabel_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
    {
        // Not gated by the restriction flag.
        BrowserLauncher.OpenGuide();
    }

    /// <summary>
    /// User wants a generic IMAP account
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void genericImapButton_Click(object sender, EventArgs e) {
        if (this.IsRestricted()) {
            this.showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.GenericImap);
            this.Close();
        }
    }

    /// <summary>
    /// User wants a generic POP account
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void genericPopMailButton_Click(object sender, EventArgs e) {
        if (this.IsRestricted()) {
            this.showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.GenericPop);
            this.Close();
        }
    }

    /// <summary>
    /// User wants an Outlook.com IMAP account
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void outlookComImapButton_Click(object sender, EventArgs e) {
        // The Outlook.com IMAP button maps to AccountType.Outlook, while the POP button below maps
        // to Hotmail.
        if (this.IsRestricted()) {
            this.showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.Outlook);
            this.Close();
        }
    }

    /// <summary>
    /// User wants an Outlook.com POP account
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void outlookComPopButton_Click(object sender, EventArgs e) {
        if (this.IsRestricted()) {
            this.showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.Hotmail);
            this.Close();
        }
    }

    /// <summary>
    /// User wants a Yahoo mail account
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void yahooMailButton_Click(object sender, EventArgs e) {
        if (this.IsRestricted()) {
            this.showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.YahooMail);
            this.Close();
        }
    }

    /// <summary>
    /// User wants a feed subscription
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void feedSubscriptionButton_Click(object sender, EventArgs e) {
        // The only selection handler with no restriction check, so it also works on a restricted
        // form.
        this.SetSelectedAccountType(AccountType.Feed);
        this.Close();
    }

    /// <summary>
    /// User wants a Google calendar account
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void googleCalendarButton_Click(object sender, EventArgs e) {
        if (this.IsRestricted()) {
            this.showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.GCalendar);
            this.Close();
        }
    }

    /// <summary>
    /// User wants a Google documents account
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void googleDocsButton_Click(object sender, EventArgs e) {
        if (this.IsRestricted()) {
            this.showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.GDocs);
            this.Close();
        }
    }

    /// <summary>
    /// User wants a Microsoft calendar account
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void microsoftCalendarButton_Click(object sender, EventArgs e) {
        if (this.IsRestricted()) {
            this.showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.MicrosoftCalendar);
            this.Close();
        }
    }

    /// <summary>
    /// User wants a SkyDrive account
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void skyDriveButton_Click(object sender, EventArgs e) {
        if (this.IsRestricted()) {
            this.showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.SkyDrive);
            this.Close();
        }
    }

    /// <summary>
    /// User wants a Facebook account
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void facebookButton_Click( object sender, EventArgs e ) {
        if ( this.IsRestricted() ) {
            this.showRestrictionDialog();
        } else {
            // Checks existing accounts first, so this dialog never selects Facebook while a
            // Facebook account is already among the editable accounts.
            AccountManager accountManager = MainApplicationContext.GetInstance().GetAlertManager();
            List<Account> accounts = accountManager.GetEditableAccounts(true);
            bool hasFacebookAccount = false;
            // Stops at the first Facebook account found. An empty list leaves the flag false, and
            // selection goes ahead.
            foreach (Account acct in accounts) {
                if (acct.AccountType == AccountType.Facebook) {
                    hasFacebookAccount = true;
                    break;
                }
            }
            if (hasFacebookAccount) {
                // Shows the notice and keeps the form open with accountType unchanged.
                this.showOnlyOneAccountDialog();
            } else {
                this.SetSelectedAccountType(AccountType.Facebook);
                this.Close();
            }
        }
    }

    /// <summary>
    /// User wants a Twitter account
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void twitterButton_Click(object sender, EventArgs e) {
        if (this.IsRestricted()) {
            this.showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.Twitter);
            this.Close();
        }
    }

    /// <summary>
    /// User wants an Exchange account
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void exchangeButton_Click(object sender, EventArgs e) {
        if (this.IsRestricted()) {
            this.showRestrictionDialog();
        } else {
            this.SetSelectedAccountType(AccountType.Exchange);
            this.Close();
        }
    }

    /// <summary>
    /// When disposing explicitly, releases the components container before letting the base form
    /// dispose its child controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AccountTypePickerForm));
        this.mailSyncItemPanel = new ItemPanel();
        this.gmailAtomButton = new ButtonItem();
        this.googleGmailButton = new ButtonItem();
        this.outlookComImapButton = new ButtonItem();
        this.outlookComPopButton = new ButtonItem();
        this.yahooMailButton = new ButtonItem();
        this.exchangeButton = new ButtonItem();
        this.genericMailButton = new ButtonItem();
        this.genericImapButton = new ButtonItem();
        this.genericPopMailButton = new ButtonItem();
        this.feedSubscriptionButton = new ButtonItem();
        this.titleLabel = new LabelX();
        this.genericMailPanel = new PanelEx();
        this.genericMailInfoLabel = new LabelX();
        this.genericMailIconLabel = new LabelX();
        this.mainPanel = new PanelEx();
        this.applicationSyncItemPanel = new ItemPanel();
        this.feedlyButton = new ButtonItem();
        this.googleCalendarButton = new ButtonItem();
        this.googleDocsButton = new ButtonItem();
        this.googlePlusButton = new ButtonItem();
        this.facebookButton = new ButtonItem();
        this.twitterButton = new ButtonItem();
        this.microsoftCalendarButton = new ButtonItem();
        this.skyDriveButton = new ButtonItem();
        this.genericMailPanel.SuspendLayout();
        this.mainPanel.SuspendLayout();
        base.SuspendLayout();
        componentResourceManager.ApplyResources(this.mailSyncItemPanel, StringDecoder.Decode(-870419874));
        this.mailSyncItemPanel.BackColor = Color.Transparent;
        this.mailSyncItemPanel.BackgroundStyle.BackColor = Color.FromArgb(0x60, 0xff, 0xff, 0xff);
        this.mailSyncItemPanel.BackgroundStyle.Class = LStrings.ImapPopMailDescription;
        this.mailSyncItemPanel.BackgroundStyle.CornerType = eCornerType.Square;
        this.mailSyncItemPanel.ContainerControlProcessDialogKey = true;
        this.mailSyncItemPanel.DragDropSupport = true;
        this.mailSyncItemPanel.FitButtonsToContainerWidth = true;
        this.mailSyncItemPanel.Items.AddRange(new BaseItem[]
        {
            this.gmailAtomButton,
            this.googleGmailButton,
            this.outlookComImapButton,
            this.outlookComPopButton,
            this.yahooMailButton,
            this.exchangeButton,
            this.genericMailButton,
            this.feedSubscriptionButton
        });
        this.mailSyncItemPanel.ItemSpacing = 4;
        this.mailSyncItemPanel.LayoutOrientation = eOrientation.Vertical;
        this.mailSyncItemPanel.LicenseKey = StringDecoder.Decode(-870413251);
        this.mailSyncItemPanel.Name = StringDecoder.Decode(-870419874);
        this.mailSyncItemPanel.Style = eDotNetBarStyle.Office2007;
        this.gmailAtomButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.gmailAtomButton.Image = ImageResources.ResourceBitmap066();
        this.gmailAtomButton.ImagePaddingHorizontal = 16;
        this.gmailAtomButton.Name = StringDecoder.Decode(-870419896);
        componentResourceManager.ApplyResources(this.gmailAtomButton, StringDecoder.Decode(-870419896));
        this.gmailAtomButton.Click += new EventHandler(this.gmailAtomButton_Click);
        this.googleGmailButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.googleGmailButton.Image = ImageResources.ResourceBitmap061();
        this.googleGmailButton.ImagePaddingHorizontal = 16;
        this.googleGmailButton.Name = StringDecoder.Decode(-870419841);
        componentResourceManager.ApplyResources(this.googleGmailButton, StringDecoder.Decode(-870419841));
        this.googleGmailButton.Click += new EventHandler(this.googleGmailButton_Click);
        this.outlookComImapButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.outlookComImapButton.Image = ImageResources.ResourceBitmap081();
        this.outlookComImapButton.ImagePaddingHorizontal = 16;
        this.outlookComImapButton.Name = StringDecoder.Decode(-870419822);
        componentResourceManager.ApplyResources(this.outlookComImapButton, StringDecoder.Decode(-870419822));
        this.outlookComImapButton.Click += new System.EventHandler(this.outlookComImapButton_Click);
        this.outlookComPopButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.outlookComPopButton.Image = ImageResources.ResourceBitmap081();
        this.outlookComPopButton.ImagePaddingHorizontal = 16;
        this.outlookComPopButton.Name = StringDecoder.Decode(-870419837);
        componentResourceManager.ApplyResources(this.outlookComPopButton, StringDecoder.Decode(-870419837));
        this.outlookComPopButton.Click += new System.EventHandler(this.outlookComPopButton_Click);
        this.yahooMailButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.yahooMailButton.Image = ImageResources.ResourceBitmap182();
        this.yahooMailButton.ImagePaddingHorizontal = 16;
        this.yahooMailButton.Name = StringDecoder.Decode(-870419792);
        componentResourceManager.ApplyResources(this.yahooMailButton, StringDecoder.Decode(-870419792));
        this.yahooMailButton.Click += new EventHandler(this.yahooMailButton_Click);
        this.exchangeButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.exchangeButton.Image = ImageResources.ResourceBitmap032();
        this.exchangeButton.ImagePaddingHorizontal = 16;
        this.exchangeButton.Name = StringDecoder.Decode(-870419801);
        componentResourceManager.ApplyResources(this.exchangeButton, StringDecoder.Decode(-870419801));
        this.exchangeButton.Click += new EventHandler(this.exchangeButton_Click);
        this.genericMailButton.AutoExpandOnClick = true;
        this.genericMailButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.genericMailButton.Image = ImageResources.ResourceBitmap057();
        this.genericMailButton.ImagePaddingHorizontal = 16;
        this.genericMailButton.Name = StringDecoder.Decode(-870419755);
        this.genericMailButton.SubItems.AddRange(new BaseItem[]
        {
            this.genericImapButton,
            this.genericPopMailButton
        });
        componentResourceManager.ApplyResources(this.genericMailButton, StringDecoder.Decode(-870419755));
        this.genericImapButton.Image = ImageResources.ResourceBitmap108();
        this.genericImapButton.Name = StringDecoder.Decode(-870419764);
        componentResourceManager.ApplyResources(this.genericImapButton, StringDecoder.Decode(-870419764));
        this.genericImapButton.Click += new EventHandler(this.genericImapButton_Click);
        this.genericPopMailButton.Image = ImageResources.ResourceBitmap108();
        this.genericPopMailButton.Name = StringDecoder.Decode(-870419743);
        componentResourceManager.ApplyResources(this.genericPopMailButton, StringDecoder.Decode(-870419743));
        this.genericPopMailButton.Click += new System.EventHandler(this.genericPopMailButton_Click);
        this.feedSubscriptionButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.feedSubscriptionButton.Image = ImageResources.ResourceBitmap043();
        this.feedSubscriptionButton.ImagePaddingHorizontal = 16;
        this.feedSubscriptionButton.Name = StringDecoder.Decode(-870419691);
        componentResourceManager.ApplyResources(this.feedSubscriptionButton, StringDecoder.Decode(-870419691));
        this.feedSubscriptionButton.Click += new System.EventHandler(this.feedSubscriptionButton_Click);
        this.titleLabel.BackColor = Color.Transparent;
        this.titleLabel.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
        this.titleLabel.BackgroundStyle.BorderBottomColor = Color.Gray;
        this.titleLabel.BackgroundStyle.BorderBottomWidth = 1;
        this.titleLabel.BackgroundStyle.Class = LStrings.ImapPopMailDescription;
        this.titleLabel.BackgroundStyle.CornerType = eCornerType.Square;
        componentResourceManager.ApplyResources(this.titleLabel, StringDecoder.Decode(-870419705));
        this.titleLabel.ForeColor = Color.DimGray;
        this.titleLabel.Name = StringDecoder.Decode(-870419705);
        this.titleLabel.PaddingLeft = 5;
        componentResourceManager.ApplyResources(this.genericMailPanel, StringDecoder.Decode(-870419657));
        this.genericMailPanel.CanvasColor = SystemColors.Control;
        this.genericMailPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
        this.genericMailPanel.Controls.Add(this.genericMailInfoLabel);
        this.genericMailPanel.Controls.Add(this.genericMailIconLabel);
        this.genericMailPanel.DisabledBackColor = Color.Empty;
        this.genericMailPanel.Name = StringDecoder.Decode(-870419657);
        this.genericMailPanel.Style.Alignment = StringAlignment.Center;
        this.genericMailPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        this.genericMailPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
        this.genericMailPanel.Style.Border = eBorderType.SingleLine;
        this.genericMailPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        this.genericMailPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        this.genericMailPanel.Style.GradientAngle = 90;
        componentResourceManager.ApplyResources(this.genericMailInfoLabel, StringDecoder.Decode(-870419679));
        this.genericMailInfoLabel.BackgroundStyle.Class = LStrings.ImapPopMailDescription;
        this.genericMailInfoLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.genericMailInfoLabel.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
        this.genericMailInfoLabel.Name = StringDecoder.Decode(-870419679);
        this.genericMailInfoLabel.WordWrap = true;
        this.genericMailInfoLabel.MarkupLinkClick += new MarkupLinkClickEventHandler(this.genericMailInfoLabel_MarkupLinkClick);
        this.genericMailIconLabel.BackgroundStyle.Class = LStrings.ImapPopMailDescription;
        this.genericMailIconLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.genericMailIconLabel.Image = ImageResources.ResourceBitmap089();
        componentResourceManager.ApplyResources(this.genericMailIconLabel, StringDecoder.Decode(-870410825));
        this.genericMailIconLabel.Name = StringDecoder.Decode(-870410825);
        this.mainPanel.CanvasColor = SystemColors.Control;
        this.mainPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
        this.mainPanel.Controls.Add(this.applicationSyncItemPanel);
        this.mainPanel.Controls.Add(this.mailSyncItemPanel);
        this.mainPanel.Controls.Add(this.genericMailPanel);
        this.mainPanel.Controls.Add(this.titleLabel);
        this.mainPanel.DisabledBackColor = Color.Empty;
        componentResourceManager.ApplyResources(this.mainPanel, StringDecoder.Decode(-870417104));
        this.mainPanel.Name = StringDecoder.Decode(-870417104);
        this.mainPanel.Style.Alignment = StringAlignment.Center;
        this.mainPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        this.mainPanel.Style.Border = eBorderType.SingleLine;
        this.mainPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        this.mainPanel.Style.GradientAngle = 90;
        componentResourceManager.ApplyResources(this.applicationSyncItemPanel, StringDecoder.Decode(-870419625));
        this.applicationSyncItemPanel.BackColor = Color.Transparent;
        this.applicationSyncItemPanel.BackgroundStyle.BackColor = Color.FromArgb(0x60, 0xff, 0xff, 0xff);
        this.applicationSyncItemPanel.BackgroundStyle.Class = LStrings.ImapPopMailDescription;
        this.applicationSyncItemPanel.BackgroundStyle.CornerType = eCornerType.Square;
        this.applicationSyncItemPanel.ContainerControlProcessDialogKey = true;
        this.applicationSyncItemPanel.DragDropSupport = true;
        this.applicationSyncItemPanel.FitButtonsToContainerWidth = true;
        this.applicationSyncItemPanel.Items.AddRange(new BaseItem[]
        {
            this.feedlyButton,
            this.googleCalendarButton,
            this.googleDocsButton,
            this.googlePlusButton,
            this.facebookButton,
            this.twitterButton,
            this.microsoftCalendarButton,
            this.skyDriveButton
        });
        this.applicationSyncItemPanel.ItemSpacing = 4;
        this.applicationSyncItemPanel.LayoutOrientation = eOrientation.Vertical;
        this.applicationSyncItemPanel.LicenseKey = StringDecoder.Decode(-870413251);
        this.applicationSyncItemPanel.Name = StringDecoder.Decode(-870419625);
        this.applicationSyncItemPanel.Style = eDotNetBarStyle.Office2007;
        this.feedlyButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.feedlyButton.Image = ImageResources.ResourceBitmap048();
        this.feedlyButton.ImagePaddingHorizontal = 16;
        this.feedlyButton.Name = StringDecoder.Decode(-870419644);
        componentResourceManager.ApplyResources(this.feedlyButton, StringDecoder.Decode(-870419644));
        this.feedlyButton.Click += new EventHandler(this.feedWranglerButton_Click);
        this.googleCalendarButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.googleCalendarButton.Image = ImageResources.ResourceBitmap053();
        this.googleCalendarButton.ImagePaddingHorizontal = 16;
        this.googleCalendarButton.Name = StringDecoder.Decode(-870419596);
        componentResourceManager.ApplyResources(this.googleCalendarButton, StringDecoder.Decode(-870419596));
        this.googleCalendarButton.Click += new EventHandler(this.googleCalendarButton_Click);
        this.googleDocsButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.googleDocsButton.Image = ImageResources.ResourceBitmap027();
        this.googleDocsButton.ImagePaddingHorizontal = 16;
        this.googleDocsButton.Name = StringDecoder.Decode(-870419606);
        componentResourceManager.ApplyResources(this.googleDocsButton, StringDecoder.Decode(-870419606));
        this.googleDocsButton.Click += new EventHandler(this.googleDocsButton_Click);
        this.googlePlusButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.googlePlusButton.Image = ImageResources.ResourceBitmap073();
        this.googlePlusButton.ImagePaddingHorizontal = 16;
        this.googlePlusButton.Name = StringDecoder.Decode(-870419554);
        componentResourceManager.ApplyResources(this.googlePlusButton, StringDecoder.Decode(-870419554));
        this.googlePlusButton.Click += new EventHandler(this.googlePlusButton_Click);
        this.facebookButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.facebookButton.Image = ImageResources.ResourceBitmap039();
        this.facebookButton.ImagePaddingHorizontal = 16;
        this.facebookButton.Name = StringDecoder.Decode(-870419534);
        componentResourceManager.ApplyResources(this.facebookButton, StringDecoder.Decode(-870419534));
        this.facebookButton.Click += new EventHandler(this.facebookButton_Click);
        this.twitterButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.twitterButton.Image = ImageResources.ResourceBitmap164();
        this.twitterButton.ImagePaddingHorizontal = 16;
        this.twitterButton.Name = StringDecoder.Decode(-870419552);
        componentResourceManager.ApplyResources(this.twitterButton, StringDecoder.Decode(-870419552));
        this.twitterButton.Click += new EventHandler(this.twitterButton_Click);
        this.microsoftCalendarButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.microsoftCalendarButton.Image = ImageResources.ResourceBitmap117();
        this.microsoftCalendarButton.ImagePaddingHorizontal = 16;
        this.microsoftCalendarButton.Name = StringDecoder.Decode(-870419503);
        componentResourceManager.ApplyResources(this.microsoftCalendarButton, StringDecoder.Decode(-870419503));
        this.microsoftCalendarButton.Click += new EventHandler(this.microsoftCalendarButton_Click);
        this.skyDriveButton.ButtonStyle = eButtonStyle.ImageAndText;
        this.skyDriveButton.Image = ImageResources.ResourceBitmap148();
        this.skyDriveButton.ImagePaddingHorizontal = 16;
        this.skyDriveButton.Name = StringDecoder.Decode(-870419508);
        componentResourceManager.ApplyResources(this.skyDriveButton, StringDecoder.Decode(-870419508));
        this.skyDriveButton.Click += new System.EventHandler(this.skyDriveButton_Click);
        componentResourceManager.ApplyResources(this, StringDecoder.Decode(-870413125));
        base.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.White;
        base.Controls.Add(this.mainPanel);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = StringDecoder.Decode(-870385534);
        base.ShowInTaskbar = false;

        base.FormClosing += new System.Windows.Forms.FormClosingEventHandler((object a, System.Windows.Forms.FormClosingEventArgs b) => {
            this.aboutReference.RemoveStyleChangedHandler(new EventHandler(this.onStyleChanged));
        } );
        this.genericMailPanel.ResumeLayout(false);
        this.mainPanel.ResumeLayout(false);
        base.ResumeLayout(false);
    }
    #endregion
}
