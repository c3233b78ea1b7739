/*
 * Row editor for one command action step. It has a remove button that asks the host to delete the
 * step, and a drop-down of commands whose current selection is read back into a new step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

public sealed class CommandStepEditor : ActionEditorBase
{
    private ComboBinder<GnpCommandType> _commandCombo;
    private System.ComponentModel.Container components = null;
    private ButtonX removeButton;
    private ComboBoxEx commandComboBox;

    public CommandStepEditor(CommandActionStep j)
        : base()
    {
        InitializeComponent();
        SetupGraphics();
        // The list offers a single choice. Its translated label has '&' removed so the mnemonic
        // marker does not appear in the drop-down text.
        _commandCombo = new ComboBinder<GnpCommandType>(commandComboBox, new ComboItem<GnpCommandType>[] { 
                                                                new ComboItem<GnpCommandType>(ResourceLocalizer.Translate(LStrings.CloseWindow, false).Replace("&", string.Empty), GnpCommandType.CloseMainWindow)
            });
        _commandCombo.SelectValue(j.GnpCommand);
    }

    public override CommandActionStep BuildActionStep()
    {
        // Builds a new step on every call instead of changing the step passed to the constructor.
        CommandActionStep j = new CommandActionStep(CommandActionStepType.GnpCommand);
        j.GnpCommand = _commandCombo.GetSelectedValue();
        return j;
    }

    void SetupGraphics()
    {
        removeButton.Tooltip = ResourceLocalizer.Translate(LStrings.Remove, false);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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
        this.removeButton = new DevComponents.DotNetBar.ButtonX();
        this.commandComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx(); ;
        this.SuspendLayout();
        // 
        // removeButton
        // 
        this.removeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton; ;
        this.removeButton.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
        this.removeButton.Image = ImageResources.ResourceBitmap101();
        this.removeButton.Location = new System.Drawing.Point(3, 3);
        this.removeButton.Name = "removeButton";
        this.removeButton.Size = new System.Drawing.Size(20, 20);
        this.removeButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.removeButton.TabIndex = 9;
        this.removeButton.Click += (sender, args) =>
        {
            this.PostDeleteStep();
        };
        // 
        // commandComboBox
        // 
        this.commandComboBox.DisplayMember = "Description";
        this.commandComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.commandComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.commandComboBox.FormattingEnabled = true;
        this.commandComboBox.ItemHeight = 14;
        this.commandComboBox.Location = new System.Drawing.Point(29, 3);
        this.commandComboBox.Name = "commandComboBox";
        this.commandComboBox.Size = new System.Drawing.Size(199, 20);
        this.commandComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.commandComboBox.TabIndex = 8;
        // 
        // CommandStepEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.removeButton);
        this.Controls.Add(this.commandComboBox);
        this.Name = "WPCommandStepControl";
        this.Size = new System.Drawing.Size(480, 24);
        this.ResumeLayout(false);
    }
}
