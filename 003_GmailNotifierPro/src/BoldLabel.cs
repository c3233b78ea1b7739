/*
 * Metro-styled DotNetBar label with a transparent, square-cornered background and bold 9-point
 * text, anchored top, left and right so it stretches horizontally with its container.
 */
using DevComponents.DotNetBar;
using GmailNotifierPro;

public sealed class BoldLabel : LabelX {
    private System.ComponentModel.IContainer components = null;

    public BoldLabel(){
        InitializeComponent();
    }

    public BoldLabel(System.ComponentModel.IContainer container){
        container.Add(this);
        InitializeComponent();
    }

    protected override void Dispose(bool disposing){
        if (disposing && components != null){
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent(){
        SuspendLayout();
        Anchor = ((System.Windows.Forms.AnchorStyles)
                  ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
                   System.Windows.Forms.AnchorStyles.Right));
        BackColor = System.Drawing.Color.Transparent;
        BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
        BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
        BackgroundStyle.Class = ResourceStrings.GetText41();
        BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        Font = new System.Drawing.Font(StringDecoder.Decode(-870390657), 9F, System.Drawing.FontStyle.Bold);
        Margin = new System.Windows.Forms.Padding(12, 8, 12, 3);
        PaddingLeft = 6;
        Size = new System.Drawing.Size(200, 22);
        Style = eDotNetBarStyle.Metro;
        ResumeLayout(false);
    }
}
