using System.Drawing;
using GmailNotifierPro.Properties;

partial class LayoutEditor
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel panelHolder;
    private DevComponents.Editors.IntegerInput numericElementY;
    private DevComponents.Editors.IntegerInput numericElementX;
    private DevComponents.AdvTree.AdvTree advTree1;
    private DevComponents.AdvTree.NodeConnector nodeConnector1;
    private DevComponents.DotNetBar.ElementStyle elementStyle1;
    public DevComponents.DotNetBar.LabelX LeftLabel;
    public DevComponents.DotNetBar.LabelX TopLabel;
    public DevComponents.DotNetBar.LabelX WidthLabel;
    public DevComponents.DotNetBar.LabelX HeightLabel;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxVisible;
    private DevComponents.Editors.IntegerInput numericPopupH;
    private DevComponents.Editors.IntegerInput numericPopupW;
    private DevComponents.DotNetBar.ButtonX buttonFont;
    internal DevComponents.DotNetBar.LabelX FontLabel;
    internal DevComponents.DotNetBar.LabelX ColorLabel;
    private DevComponents.Editors.IntegerInput numericCntrH;
    private DevComponents.Editors.IntegerInput numericCntrW;
    public DevComponents.DotNetBar.LabelX TextHeightLabel;
    public DevComponents.DotNetBar.LabelX TextWidthLabel;
    private System.Windows.Forms.FontDialog fontDialog1;
    private DevComponents.DotNetBar.ButtonX buttonReset;
    internal DevComponents.DotNetBar.LabelX TooltipLabel;
    private DevComponents.DotNetBar.SuperTooltip superTooltip1;
    public DevComponents.DotNetBar.LabelX AlignLabel;
    private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Designer generated code

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayoutEditor));
        this.numericCntrH = new DevComponents.Editors.IntegerInput();
        this.panelHolder = new System.Windows.Forms.Panel();
        this.numericElementY = new DevComponents.Editors.IntegerInput();
        this.numericElementX = new DevComponents.Editors.IntegerInput();
        this.advTree1 = new DevComponents.AdvTree.AdvTree();
        this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
        this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
        this.LeftLabel = new DevComponents.DotNetBar.LabelX();
        this.TopLabel = new DevComponents.DotNetBar.LabelX();
        this.WidthLabel = new DevComponents.DotNetBar.LabelX();
        this.HeightLabel = new DevComponents.DotNetBar.LabelX();
        this.checkBoxVisible = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.numericPopupH = new DevComponents.Editors.IntegerInput();
        this.numericPopupW = new DevComponents.Editors.IntegerInput();
        this.buttonFont = new DevComponents.DotNetBar.ButtonX();
        this.FontLabel = new DevComponents.DotNetBar.LabelX();
        this.ColorLabel = new DevComponents.DotNetBar.LabelX();
        this.numericCntrW = new DevComponents.Editors.IntegerInput();
        this.TextHeightLabel = new DevComponents.DotNetBar.LabelX();
        this.TextWidthLabel = new DevComponents.DotNetBar.LabelX();
        this.fontDialog1 = new System.Windows.Forms.FontDialog();
        this.buttonReset = new DevComponents.DotNetBar.ButtonX();
        this.TooltipLabel = new DevComponents.DotNetBar.LabelX();
        this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
        this.AlignLabel = new DevComponents.DotNetBar.LabelX();
        this.comboBoxEx1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        ((System.ComponentModel.ISupportInitialize)(this.numericCntrH)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericElementY)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericElementX)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericPopupH)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericPopupW)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericCntrW)).BeginInit();
        this.SuspendLayout();
        // 
        // numericCntrH
        // 
        this.numericCntrH.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
        this.numericCntrH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.numericCntrH.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        resources.ApplyResources(this.numericCntrH, StringDecoder.Decode(-870410116));
        this.numericCntrH.MaxValue = 1000;
        this.numericCntrH.MinValue = 0;
        this.numericCntrH.Name = StringDecoder.Decode(-870410116);
        this.numericCntrH.ShowUpDown = true;
        this.numericCntrH.Value = 10;
        this.numericCntrH.ValueChanged += new System.EventHandler(this.numericCntrH_ValueChanged);
        // 
        // panelHolder
        // 
        resources.ApplyResources(this.panelHolder, StringDecoder.Decode(-870410096));
        this.panelHolder.Name = StringDecoder.Decode(-870410096);
        // 
        // numericElementY
        // 
        this.numericElementY.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
        this.numericElementY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.numericElementY.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        resources.ApplyResources(this.numericElementY, StringDecoder.Decode(-870410111));
        this.numericElementY.MaxValue = 1000;
        this.numericElementY.MinValue = 0;
        this.numericElementY.Name = StringDecoder.Decode(-870410111);
        this.numericElementY.ShowUpDown = true;
        this.numericElementY.Value = 10;
        this.numericElementY.ValueChanged += new System.EventHandler(this.numericElementY_ValueChanged);
        // 
        // numericElementX
        // 
        this.numericElementX.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
        this.numericElementX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.numericElementX.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        resources.ApplyResources(this.numericElementX, StringDecoder.Decode(-870410057));
        this.numericElementX.MaxValue = 1500;
        this.numericElementX.MinValue = 0;
        this.numericElementX.Name = StringDecoder.Decode(-870410057);
        this.numericElementX.ShowUpDown = true;
        this.numericElementX.Value = 10;
        this.numericElementX.ValueChanged += new System.EventHandler(this.numericElementX_ValueChanged);
        // 
        // advTree1
        // 
        this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
        this.advTree1.AllowDrop = true;
        this.advTree1.BackColor = System.Drawing.SystemColors.Window;
        this.advTree1.BackgroundStyle.Class = StringDecoder.Decode(-870413188);
        this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.advTree1.BackgroundStyle.TextTrimming = DevComponents.DotNetBar.eStyleTextTrimming.None;
        this.advTree1.ColumnsVisible = false;
        this.advTree1.DragDropEnabled = false;
        this.advTree1.DragDropNodeCopyEnabled = false;
        this.advTree1.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
        this.advTree1.ExpandWidth = 12;
        this.advTree1.GridColumnLines = false;
        this.advTree1.Indent = 2;
        this.advTree1.LicenseKey = StringDecoder.Decode(-870413251);
        resources.ApplyResources(this.advTree1, StringDecoder.Decode(-870410075));
        this.advTree1.MultiNodeDragCountVisible = false;
        this.advTree1.MultiNodeDragDropAllowed = false;
        this.advTree1.Name = StringDecoder.Decode(-870410075);
        this.advTree1.NodesConnector = this.nodeConnector1;
        this.advTree1.NodeStyle = this.elementStyle1;
        this.advTree1.PathSeparator = StringDecoder.Decode(-870413774);
        this.advTree1.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.HighlightCells;
        this.advTree1.Styles.Add(this.elementStyle1);
        this.advTree1.SelectionChanged += new System.EventHandler(this.advTree1_SelectionChanged);
        // 
        // nodeConnector1
        // 
        this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
        this.nodeConnector1.LineWidth = 0;
        // 
        // elementStyle1
        // 
        this.elementStyle1.Class = LStrings.ToolTipScheduleInfoText;
        this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.elementStyle1.Name = StringDecoder.Decode(-870413177);
        this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
        this.elementStyle1.TextTrimming = DevComponents.DotNetBar.eStyleTextTrimming.None;
        // 
        // LeftLabel
        // 
        this.LeftLabel.BackColor = System.Drawing.Color.Transparent;
        this.LeftLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.LeftLabel, StringDecoder.Decode(-870410028));
        this.LeftLabel.Name = StringDecoder.Decode(-870410028);
        // 
        // TopLabel
        // 
        this.TopLabel.BackColor = System.Drawing.Color.Transparent;
        this.TopLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.TopLabel, StringDecoder.Decode(-870410044));
        this.TopLabel.Name = StringDecoder.Decode(-870410044);
        // 
        // WidthLabel
        // 
        this.WidthLabel.BackColor = System.Drawing.Color.Transparent;
        this.WidthLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.WidthLabel, StringDecoder.Decode(-870409996));
        this.WidthLabel.Name = StringDecoder.Decode(-870409996);
        // 
        // HeightLabel
        // 
        this.HeightLabel.BackColor = System.Drawing.Color.Transparent;
        this.HeightLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.HeightLabel, StringDecoder.Decode(-870410009));
        this.HeightLabel.Name = StringDecoder.Decode(-870410009);
        // 
        // checkBoxVisible
        // 
        this.checkBoxVisible.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.checkBoxVisible, StringDecoder.Decode(-870409961));
        this.checkBoxVisible.Name = StringDecoder.Decode(-870409961);
        this.checkBoxVisible.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.checkBoxVisible.CheckedChanged += new System.EventHandler(this.checkBoxVisible_CheckedChanged);
        // 
        // numericPopupH
        // 
        this.numericPopupH.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
        this.numericPopupH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.numericPopupH.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        resources.ApplyResources(this.numericPopupH, StringDecoder.Decode(-870409975));
        this.numericPopupH.MaxValue = 1000;
        this.numericPopupH.MinValue = 0;
        this.numericPopupH.Name = StringDecoder.Decode(-870409975);
        this.numericPopupH.ShowUpDown = true;
        this.numericPopupH.Value = 123;
        this.numericPopupH.ValueChanged += (sender, e) => refreshData();
        // 
        // numericPopupW
        // 
        this.numericPopupW.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
        this.numericPopupW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.numericPopupW.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        resources.ApplyResources(this.numericPopupW, StringDecoder.Decode(-870409928));
        this.numericPopupW.MaxValue = 1500;
        this.numericPopupW.MinValue = 0;
        this.numericPopupW.Name = StringDecoder.Decode(-870409928);
        this.numericPopupW.ShowUpDown = true;
        this.numericPopupW.Value = 380;
        this.numericPopupW.ValueChanged += new System.EventHandler(this.numericPopupW_ValueChanged);
        // 
        // buttonFont
        // 
        this.buttonFont.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        this.buttonFont.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        resources.ApplyResources(this.buttonFont, StringDecoder.Decode(-870409942));
        this.buttonFont.Name = StringDecoder.Decode(-870409942);
        this.buttonFont.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
        // 
        // FontLabel
        // 
        resources.ApplyResources(this.FontLabel, StringDecoder.Decode(-870409890));
        this.FontLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
        this.FontLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.FontLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.FontLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.FontLabel.Name = StringDecoder.Decode(-870409890);
        this.FontLabel.PaddingLeft = 6;
        // 
        // ColorLabel
        // 
        resources.ApplyResources(this.ColorLabel, StringDecoder.Decode(-870409907));
        this.ColorLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
        this.ColorLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.ColorLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.ColorLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.ColorLabel.Name = StringDecoder.Decode(-870409907);
        this.ColorLabel.PaddingLeft = 6;
        // 
        // numericCntrW
        // 
        this.numericCntrW.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
        this.numericCntrW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.numericCntrW.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        resources.ApplyResources(this.numericCntrW, StringDecoder.Decode(-870409857));
        this.numericCntrW.MaxValue = 1500;
        this.numericCntrW.MinValue = 0;
        this.numericCntrW.Name = StringDecoder.Decode(-870409857);
        this.numericCntrW.ShowUpDown = true;
        this.numericCntrW.Value = 10;
        this.numericCntrW.ValueChanged += new System.EventHandler(this.numericCntrW_ValueChanged);
        // 
        // TextHeightLabel
        // 
        this.TextHeightLabel.BackColor = System.Drawing.Color.Transparent;
        this.TextHeightLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.TextHeightLabel, StringDecoder.Decode(-870409838));
        this.TextHeightLabel.Name = StringDecoder.Decode(-870409838);
        // 
        // TextWidthLabel
        // 
        this.TextWidthLabel.BackColor = System.Drawing.Color.Transparent;
        this.TextWidthLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.TextWidthLabel, StringDecoder.Decode(-870409849));
        this.TextWidthLabel.Name = StringDecoder.Decode(-870409849);
        // 
        // fontDialog1
        // 
        this.fontDialog1.Color = System.Drawing.SystemColors.ControlText;
        // 
        // buttonReset
        // 
        this.buttonReset.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        this.buttonReset.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        resources.ApplyResources(this.buttonReset, StringDecoder.Decode(-870409797));
        this.buttonReset.Name = StringDecoder.Decode(-870409797);
        this.buttonReset.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
        // 
        // TooltipLabel
        // 
        this.TooltipLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.TooltipLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.TooltipLabel.Image = ImageResources.ResourceBitmap089();
        resources.ApplyResources(this.TooltipLabel, StringDecoder.Decode(-870409814));
        this.TooltipLabel.Name = StringDecoder.Decode(-870409814);
        this.superTooltip1.SetSuperTooltip(this.TooltipLabel, new DevComponents.DotNetBar.SuperTooltipInfo(
                    ResourceStrings.GetText41(),
                    ResourceStrings.GetText41(),
                    ResourceStrings.GetText41(),
                    (Image)resources.GetObject(StringDecoder.Decode(-870409772)),
                    (Image)resources.GetObject(StringDecoder.Decode(-870409741)),
                    (DevComponents.DotNetBar.eTooltipColor)resources.GetObject(StringDecoder.Decode(-870409745))));
        // 
        // superTooltip1
        // 
        this.superTooltip1.HoverDelayMultiplier = 0;
        this.superTooltip1.LicenseKey = StringDecoder.Decode(-870413251);
        // 
        // AlignLabel
        // 
        this.AlignLabel.BackColor = System.Drawing.Color.Transparent;
        this.AlignLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(this.AlignLabel, StringDecoder.Decode(-870408693));
        this.AlignLabel.Name = StringDecoder.Decode(-870408693);
        // 
        // comboBoxEx1
        // 
        this.comboBoxEx1.DisplayMember = StringDecoder.Decode(-870415333);
        this.comboBoxEx1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.comboBoxEx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxEx1.FormattingEnabled = true;
        resources.ApplyResources(this.comboBoxEx1, StringDecoder.Decode(-870408670));
        this.comboBoxEx1.Name = StringDecoder.Decode(-870408670);
        this.comboBoxEx1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.comboBoxEx1.SelectedIndexChanged += (sender, e) => refreshData();
        // 
        // LayoutEditor
        // 
        resources.ApplyResources(this, StringDecoder.Decode(-870413125));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.comboBoxEx1);
        this.Controls.Add(this.AlignLabel);
        this.Controls.Add(this.TooltipLabel);
        this.Controls.Add(this.buttonReset);
        this.Controls.Add(this.checkBoxVisible);
        this.Controls.Add(this.numericCntrH);
        this.Controls.Add(this.numericCntrW);
        this.Controls.Add(this.TextHeightLabel);
        this.Controls.Add(this.TextWidthLabel);
        this.Controls.Add(this.ColorLabel);
        this.Controls.Add(this.FontLabel);
        this.Controls.Add(this.buttonFont);
        this.Controls.Add(this.numericPopupH);
        this.Controls.Add(this.numericPopupW);
        this.Controls.Add(this.HeightLabel);
        this.Controls.Add(this.WidthLabel);
        this.Controls.Add(this.TopLabel);
        this.Controls.Add(this.LeftLabel);
        this.Controls.Add(this.advTree1);
        this.Controls.Add(this.numericElementY);
        this.Controls.Add(this.numericElementX);
        this.Controls.Add(this.panelHolder);
        this.MinimumSize = new System.Drawing.Size(541, 400);
        this.Name = StringDecoder.Decode(-870386938);
        ((System.ComponentModel.ISupportInitialize)(this.numericCntrH)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericElementY)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericElementX)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericPopupH)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericPopupW)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.numericCntrW)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
