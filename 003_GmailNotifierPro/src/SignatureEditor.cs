/*
 * Edits a mail signature's description and HTML body. The constructor builds and translates the
 * controls, connects the HTML editor to its rich-text toolbar and loads the signature. A new
 * signature starts with a translated default description instead of its own. GetSignature writes
 * the edits back into the same MailSignature object it was given. IsPresentable rejects a
 * description that is blank after trimming.
 */
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class SignatureEditor : BaseUserControl
{
    /// <summary>
    /// The caller's instance. GetSignature changes it in place, so the caller sees the edits
    /// through its own reference.
    /// </summary>
    private MailSignature signature;

    private System.ComponentModel.IContainer components;

    private HtmlEditorPanel htmlEditor;

    private DevComponents.DotNetBar.Bar toolbarBar;

    private RichTextToolbar toolbar;

    private DevComponents.DotNetBar.PanelEx editorPanel;

    internal DevComponents.DotNetBar.LabelX titleLabel;

    internal DevComponents.DotNetBar.LabelX descriptionLabel;

    private DevComponents.DotNetBar.Controls.TextBoxX descriptionTextBox;

    public SignatureEditor(bool isNew, MailSignature mailSignature)
    {
        this.InitializeComponent();
        this.ApplyTranslations();
        this.htmlEditor.WireToolbar(this.toolbar);
        this.signature = mailSignature;
        bool flag = isNew;
        if (flag)
        {
            this.descriptionTextBox.Text = ResourceLocalizer.Translate(LStrings.Default, false);
        }
        else
        {
            this.descriptionTextBox.Text = mailSignature.Description;
        }
        // The HTML body is loaded for both new and existing signatures. Only the description
        // differs between the two cases.
        this.htmlEditor.SetDocumentText(mailSignature.HtmlBody, null);
    }

    public MailSignature GetSignature()
    {
        // Changes and returns the stored object rather than a copy, so calling this commits the
        // editor's current text to the caller's signature.
        this.signature.Description = this.descriptionTextBox.Text;
        this.signature.HtmlBody = this.htmlEditor.GetHtml();
        return this.signature;
    }

    private void ApplyTranslations()
    {
        ResourceLocalizer.ApplyControlTranslations(this);
        this.descriptionLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountDescription, false);
        this.titleLabel.Text = ResourceLocalizer.Translate(LStrings.Signature, false);
    }

    public override bool IsPresentable()
    {
        bool result = true;
        // For example, "   " trims to length 0, so an error dialog is shown and false is returned.
        // The box also caps input at 50 characters.
        bool flag = this.descriptionTextBox.Text.Trim().Length == 0;
        if (flag)
        {
            MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorNotAllFields, false), null);
            result = false;
        }
        return result;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            bool flag = this.components != null;
            if (flag)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The toolbar bar is docked to the top of the bordered panel and the HTML editor fills the
    /// rest of it. The title and description rows sit above the panel.
    /// </summary>
    private void InitializeComponent()
    {
        this.toolbarBar = new DevComponents.DotNetBar.Bar();
        this.toolbar = new RichTextToolbar();
        this.editorPanel = new DevComponents.DotNetBar.PanelEx();
        this.htmlEditor = new HtmlEditorPanel();
        this.titleLabel = new DevComponents.DotNetBar.LabelX();
        this.descriptionLabel = new DevComponents.DotNetBar.LabelX();
        this.descriptionTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
        ((System.ComponentModel.ISupportInitialize)(this.toolbarBar)).BeginInit();
        this.editorPanel.SuspendLayout();
        base.SuspendLayout();
        this.toolbarBar.AntiAlias = true;
        this.toolbarBar.Dock = System.Windows.Forms.DockStyle.Top;
        this.toolbarBar.Font = new System.Drawing.Font(StringDecoder.Decode(-870421913), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        DevComponents.DotNetBar.SubItemsCollection bar = this.toolbarBar.Items;
        DevComponents.DotNetBar.BaseItem[] items = new DevComponents.DotNetBar.BaseItem[]
        {
            this.toolbar
        };
        bar.AddRange(items);
        this.toolbarBar.Location = new System.Drawing.Point(1, 1);
        this.toolbarBar.Name = StringDecoder.Decode(-870421886);
        this.toolbarBar.PaddingBottom = 0;
        this.toolbarBar.PaddingLeft = 0;
        this.toolbarBar.PaddingRight = 0;
        this.toolbarBar.PaddingTop = 0;
        this.toolbarBar.RoundCorners = false;
        this.toolbarBar.Size = new System.Drawing.Size(458, 47);
        this.toolbarBar.Stretch = true;
        this.toolbarBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.toolbarBar.TabIndex = 15;
        this.toolbarBar.TabStop = false;
        this.toolbar.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.toolbar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.toolbar.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
        this.toolbar.Name = StringDecoder.Decode(-870421880);
        this.editorPanel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.editorPanel.CanvasColor = System.Drawing.SystemColors.Control;
        this.editorPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.editorPanel.Controls.Add(this.htmlEditor);
        this.editorPanel.Controls.Add(this.toolbarBar);
        this.editorPanel.Location = new System.Drawing.Point(12, 75);
        this.editorPanel.Margin = new System.Windows.Forms.Padding(12);
        this.editorPanel.Name = StringDecoder.Decode(-870410096);
        this.editorPanel.Padding = new System.Windows.Forms.Padding(1);
        this.editorPanel.Size = new System.Drawing.Size(460, 182);
        this.editorPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.editorPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.editorPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.editorPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.editorPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
        this.editorPanel.Style.GradientAngle = 90;
        this.editorPanel.TabIndex = 17;
        this.editorPanel.Text = StringDecoder.Decode(-870421850);
        this.htmlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
        this.htmlEditor.Location = new System.Drawing.Point(1, 48);
        this.htmlEditor.Name = StringDecoder.Decode(-870421807);
        this.htmlEditor.SetBorderVisible(false);
        this.htmlEditor.Size = new System.Drawing.Size(458, 133);
        this.htmlEditor.TabIndex = 14;
        this.titleLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
        this.titleLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.titleLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
        this.titleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.titleLabel.Font = new Font(StringDecoder.Decode(-870390657), 9f, FontStyle.Bold);
        this.titleLabel.ForeColor = Color.DarkSlateGray;
        this.titleLabel.Location = new Point(12, 12);
        this.titleLabel.Margin = new Padding(3, 8, 3, 3);
        this.titleLabel.Name = StringDecoder.Decode(-870421818);
        this.titleLabel.PaddingLeft = 6;
        this.titleLabel.Size = new Size(460, 22);
        this.titleLabel.TabIndex = 51;
        this.titleLabel.Text = StringDecoder.Decode(-870421771);
        this.descriptionLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        this.descriptionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.descriptionLabel.Location = new Point(24, 40);
        this.descriptionLabel.Name = StringDecoder.Decode(-870412537);
        this.descriptionLabel.Size = new Size(219, 20);
        this.descriptionLabel.TabIndex = 74;
        this.descriptionLabel.Text = StringDecoder.Decode(-870412488);
        this.descriptionTextBox.Border.Class = StringDecoder.Decode(-870412499);
        this.descriptionTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.descriptionTextBox.Location = new Point(252, 41);
        this.descriptionTextBox.MaxLength = 50;
        this.descriptionTextBox.Name = StringDecoder.Decode(-870412479);
        this.descriptionTextBox.Size = new Size(219, 20);
        this.descriptionTextBox.TabIndex = 73;
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(this.descriptionLabel);
        base.Controls.Add(this.descriptionTextBox);
        base.Controls.Add(this.titleLabel);
        base.Controls.Add(this.editorPanel);
        base.Name = StringDecoder.Decode(-870421781);
        base.Size = new Size(484, 269);
        ((ISupportInitialize)this.toolbarBar).EndInit();
        this.editorPanel.ResumeLayout(false);
        base.ResumeLayout(false);
    }
}
