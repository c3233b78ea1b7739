using System.Windows.Forms;

partial class MessageViewForm
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageViewForm));
        this.wb = new BrowserControl();
        this.ribbonControl = new DevComponents.DotNetBar.RibbonControl();
        this.ribbonPanel = new DevComponents.DotNetBar.RibbonPanel();
        this.ribbonBar = new DevComponents.DotNetBar.RibbonBar();
        this.btnViewAttachments = new DevComponents.DotNetBar.ButtonItem();
        this.saveButton = new DevComponents.DotNetBar.ButtonItem();
        this.copyButton = new DevComponents.DotNetBar.ButtonItem();
        this.saveMimeButton = new DevComponents.DotNetBar.ButtonItem();
        this.saveMsgButton = new DevComponents.DotNetBar.ButtonItem();
        this.btnPrint = new DevComponents.DotNetBar.ButtonItem();
        this.replyButton = new DevComponents.DotNetBar.ButtonItem();
        this.forwardButton = new DevComponents.DotNetBar.ButtonItem();
        this.titleLabel = new DevComponents.DotNetBar.LabelItem();
        this.UI1Tab = new DevComponents.DotNetBar.RibbonTabItem();
        this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
        this.ribbonControl.SuspendLayout();
        this.ribbonPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // wb
        // 
        this.wb.AllowWebBrowserDrop = false;
        this.wb.SetSilent(true);
        this.wb.Dock = System.Windows.Forms.DockStyle.Fill;
        this.wb.IsWebBrowserContextMenuEnabled = false;
        this.wb.Location = new System.Drawing.Point(5, 85);
        this.wb.MinimumSize = new System.Drawing.Size(20, 20);
        this.wb.Name = StringDecoder.Decode(-870416960);
        this.wb.ScriptErrorsSuppressed = true;
        this.wb.Size = new System.Drawing.Size(718, 412);
        this.wb.TabIndex = 0;
        this.wb.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wb_DocumentCompleted);
        this.wb.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.wb_Navigating);
        // 
        // ribbonControl
        // 
        this.ribbonControl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.ribbonControl.CanCustomize = false;
        this.ribbonControl.CaptionVisible = true;
        this.ribbonControl.Controls.Add(this.ribbonPanel);
        this.ribbonControl.Dock = System.Windows.Forms.DockStyle.Top;
        this.ribbonControl.EnableQatPlacement = false;
        this.ribbonControl.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.titleLabel,
            this.UI1Tab});
        this.ribbonControl.KeyTipsFont = new System.Drawing.Font(StringDecoder.Decode(-870429959), 7F);
        this.ribbonControl.Location = new System.Drawing.Point(5, 1);
        this.ribbonControl.Name = StringDecoder.Decode(-870430011);
        this.ribbonControl.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
        this.ribbonControl.Size = new System.Drawing.Size(718, 84);
        this.ribbonControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.ribbonControl.SystemText.MaximizeRibbonText = StringDecoder.Decode(-870425760);
        this.ribbonControl.SystemText.MinimizeRibbonText = StringDecoder.Decode(-870425697);
        this.ribbonControl.SystemText.QatAddItemText = StringDecoder.Decode(-870425670);
        this.ribbonControl.SystemText.QatCustomizeMenuLabel = StringDecoder.Decode(-870425639);
        this.ribbonControl.SystemText.QatCustomizeText = StringDecoder.Decode(-870425627);
        this.ribbonControl.SystemText.QatDialogAddButton = StringDecoder.Decode(-870426574);
        this.ribbonControl.SystemText.QatDialogCancelButton = StringDecoder.Decode(-870426564);
        this.ribbonControl.SystemText.QatDialogCaption = StringDecoder.Decode(-870426583);
        this.ribbonControl.SystemText.QatDialogCategoriesLabel = StringDecoder.Decode(-870426510);
        this.ribbonControl.SystemText.QatDialogOkButton = StringDecoder.Decode(-870426513);
        this.ribbonControl.SystemText.QatDialogPlacementCheckbox = StringDecoder.Decode(-870426476);
        this.ribbonControl.SystemText.QatDialogRemoveButton = StringDecoder.Decode(-870426453);
        this.ribbonControl.SystemText.QatPlaceAboveRibbonText = StringDecoder.Decode(-870426411);
        this.ribbonControl.SystemText.QatPlaceBelowRibbonText = StringDecoder.Decode(-870426476);
        this.ribbonControl.SystemText.QatRemoveItemText = StringDecoder.Decode(-870426392);
        this.ribbonControl.TabGroupHeight = 14;
        this.ribbonControl.TabIndex = 1;
        // 
        // ribbonPanel
        // 
        this.ribbonPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.ribbonPanel.Controls.Add(this.ribbonBar);
        this.ribbonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ribbonPanel.Location = new System.Drawing.Point(0, 53);
        this.ribbonPanel.Name = StringDecoder.Decode(-870430225);
        this.ribbonPanel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
        this.ribbonPanel.Size = new System.Drawing.Size(718, 29);
        this.ribbonPanel.StretchLastRibbonBar = true;
        this.ribbonPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.ribbonPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.ribbonPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.ribbonPanel.TabIndex = 1;
        // 
        // ribbonBar
        // 
        this.ribbonBar.AutoOverflowEnabled = false;
        this.ribbonBar.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.ribbonBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.ribbonBar.ContainerControlProcessDialogKey = true;
        this.ribbonBar.Dock = System.Windows.Forms.DockStyle.Left;
        this.ribbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnViewAttachments,
            this.saveButton,
            this.btnPrint,
            this.replyButton,
            this.forwardButton});
        this.ribbonBar.LicenseKey = StringDecoder.Decode(-870413251);
        this.ribbonBar.Location = new System.Drawing.Point(3, 0);
        this.ribbonBar.Name = StringDecoder.Decode(-870426320);
        this.ribbonBar.Size = new System.Drawing.Size(703, 26);
        this.ribbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.ribbonBar.TabIndex = 1;
        this.ribbonBar.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.ribbonBar.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.ribbonBar.TitleVisible = false;
        // 
        // btnViewAttachments
        // 
        this.btnViewAttachments.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        this.btnViewAttachments.Image = ImageResources.ResourceBitmap009();
        this.btnViewAttachments.Name = StringDecoder.Decode(-870426308);
        this.btnViewAttachments.SubItemsExpandWidth = 14;
        this.btnViewAttachments.Text = StringDecoder.Decode(-870426287);
        this.btnViewAttachments.Click += new System.EventHandler(this.btnViewAttachments_Click);
        // 
        // saveButton
        // 
        this.saveButton.AutoExpandOnClick = true;
        this.saveButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        this.saveButton.Image = ImageResources.ResourceBitmap143();
        this.saveButton.ImagePaddingHorizontal = 12;
        this.saveButton.Name = StringDecoder.Decode(-870415899);
        this.saveButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.copyButton,
            this.saveMimeButton,
            this.saveMsgButton});
        this.saveButton.Text = StringDecoder.Decode(-870426299);
        // 
        // copyButton
        // 
        this.copyButton.Name = StringDecoder.Decode(-870426250);
        this.copyButton.Text = StringDecoder.Decode(-870426268);
        this.copyButton.Click += new System.EventHandler(this.copyBtn_Click);
        // 
        // saveMimeButton
        // 
        this.saveMimeButton.Name = StringDecoder.Decode(-870426218);
        this.saveMimeButton.Text = StringDecoder.Decode(-870426233);
        this.saveMimeButton.Click += new System.EventHandler(this.saveMimeBtn_Click);
        // 
        // saveMsgButton
        // 
        this.saveMsgButton.Name = StringDecoder.Decode(-870426192);
        this.saveMsgButton.Text = StringDecoder.Decode(-870426207);
        this.saveMsgButton.Click += new System.EventHandler(this.saveMsgButton_Click);
        // 
        // btnPrint
        // 
        this.btnPrint.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        this.btnPrint.Image = ImageResources.ResourceBitmap129();
        this.btnPrint.Name = StringDecoder.Decode(-870426158);
        this.btnPrint.SubItemsExpandWidth = 14;
        this.btnPrint.Text = StringDecoder.Decode(-870426147);
        this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
        // 
        // replyButton
        // 
        this.replyButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        this.replyButton.Image = ImageResources.ResourceBitmap106();
        this.replyButton.Name = StringDecoder.Decode(-870426161);
        this.replyButton.SubItemsExpandWidth = 14;
        this.replyButton.Text = StringDecoder.Decode(-870426114);
        this.replyButton.Click += new System.EventHandler(this.replyButton_Click);
        // 
        // forwardButton
        // 
        this.forwardButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
        this.forwardButton.Image = ImageResources.ResourceBitmap102();
        this.forwardButton.Name = StringDecoder.Decode(-870431503);
        this.forwardButton.SubItemsExpandWidth = 14;
        this.forwardButton.Text = StringDecoder.Decode(-870426136);
        this.forwardButton.Click += new System.EventHandler(this.forwardButton_Click);
        // 
        // titleLabel
        // 
        this.titleLabel.Name = StringDecoder.Decode(-870428734);
        this.titleLabel.PaddingLeft = 3;
        this.titleLabel.PaddingRight = 3;
        // 
        // UI1Tab
        // 
        this.UI1Tab.Checked = true;
        this.UI1Tab.Name = StringDecoder.Decode(-870428685);
        this.UI1Tab.Panel = this.ribbonPanel;
        this.UI1Tab.Text = StringDecoder.Decode(-870425064);
        // 
        // MessageViewForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(728, 499);
        this.Controls.Add(this.wb);
        this.Controls.Add(this.ribbonControl);
        this.Icon = (System.Drawing.Icon)resources.GetObject(StringDecoder.Decode(-870420333));
        this.Name = StringDecoder.Decode(-870425080);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecoder.Decode(-870425029);
        this.ribbonControl.ResumeLayout(false);
        this.ribbonControl.PerformLayout();
        this.ribbonPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    private BrowserControl wb;
    private DevComponents.DotNetBar.RibbonControl ribbonControl;
    private DevComponents.DotNetBar.RibbonPanel ribbonPanel;
    private DevComponents.DotNetBar.RibbonBar ribbonBar;
    internal DevComponents.DotNetBar.ButtonItem saveButton;
    private DevComponents.DotNetBar.LabelItem titleLabel;
    private DevComponents.DotNetBar.RibbonTabItem UI1Tab;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private DevComponents.DotNetBar.ButtonItem copyButton;
    private DevComponents.DotNetBar.ButtonItem saveMimeButton;
    private DevComponents.DotNetBar.ButtonItem btnPrint;
    private DevComponents.DotNetBar.ButtonItem saveMsgButton;
    private DevComponents.DotNetBar.ButtonItem replyButton;
    private DevComponents.DotNetBar.ButtonItem forwardButton;
    private DevComponents.DotNetBar.ButtonItem btnViewAttachments;
}
