/*
 * Edits one message-command action step. The constructor fills the combo with eleven translated
 * commands, selects the step's command and loads its parameter. The parameter label and box are
 * shown only for Move and Copy, and the combo's SelectedIndexChanged handler re-checks this on
 * every change. BuildActionStep creates a new step from the current choice. IsValid rejects Move
 * or Copy when the parameter is empty, and the remove button hands deletion to the base editor.
 * InitializeComponent must run first, because the translations and the binder use the controls it
 * creates.
 */
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class CommandActionEditor2 : ActionEditorBase
{
	/// <summary>
	/// Maps the combo's items to Features values. It is created in the constructor after
	/// InitializeComponent, so every method that reads the selection depends on the constructor
	/// having finished.
	/// </summary>
	private ComboBinder<Features> commandBinder;

    private System.ComponentModel.IContainer components;

    private DevComponents.DotNetBar.ButtonX removeButton;

    private DevComponents.DotNetBar.Controls.ComboBoxEx commandComboBox;

	private DevComponents.DotNetBar.Controls.TextBoxX parameterTextBox;

	private DevComponents.DotNetBar.LabelX parameterLabel;

	public CommandActionEditor2(CommandActionStep step)
	{
		this.InitializeComponent();
		this.ApplyTranslations();
		// Each label has the same decoded substring removed before it is shown. The array order
		// sets the order of the drop-down list.
		this.commandBinder = new ComboBinder<Features>(this.commandComboBox, new ComboItem<Features>[]
		{
			new ComboItem<Features>(ResourceLocalizer.Translate(LStrings.OpenBtn, false).Replace(StringDecoder.Decode(-870389226), string.Empty), Features.Open),
			new ComboItem<Features>(ResourceLocalizer.Translate(LStrings.OpenInGmailNotifierPro, false).Replace(StringDecoder.Decode(-870389226), string.Empty), Features.OpenInMainWindow),
			new ComboItem<Features>(ResourceLocalizer.Translate(LStrings.AddStarBtn, false).Replace(StringDecoder.Decode(-870389226), string.Empty), Features.AddStar),
			new ComboItem<Features>(ResourceLocalizer.Translate(LStrings.RemoveStarBtn, false).Replace(StringDecoder.Decode(-870389226), string.Empty), Features.RemoveStar),
			new ComboItem<Features>(ResourceLocalizer.Translate(LStrings.MarkReadBtn, false).Replace(StringDecoder.Decode(-870389226), string.Empty), Features.MarkRead),
			new ComboItem<Features>(ResourceLocalizer.Translate(LStrings.MarkUnreadBtn, false).Replace(StringDecoder.Decode(-870389226), string.Empty), Features.MarkUnread),
			new ComboItem<Features>(ResourceLocalizer.Translate(LStrings.MarkSpamBtn, false).Replace(StringDecoder.Decode(-870389226), string.Empty), Features.MarkSpam),
			new ComboItem<Features>(ResourceLocalizer.Translate(LStrings.ArchiveBtn, false).Replace(StringDecoder.Decode(-870389226), string.Empty), Features.Archive),
			new ComboItem<Features>(ResourceLocalizer.Translate(LStrings.DeleteBtn, false).Replace(StringDecoder.Decode(-870389226), string.Empty), Features.Delete),
			new ComboItem<Features>(ResourceLocalizer.Translate(LStrings.MoveBtn, false).Replace(StringDecoder.Decode(-870389226), string.Empty), Features.Move),
			new ComboItem<Features>(ResourceLocalizer.Translate(LStrings.CopyBtn, false).Replace(StringDecoder.Decode(-870389226), string.Empty), Features.Copy)
		});
		// Visibility is set explicitly after loading, so the initial state matches the loaded
		// command whether or not selecting it raised the change event.
		this.commandBinder.SelectValue(step.MessageCommand);
		// The parameter is loaded even for commands that do not use it; it then stays in the
		// hidden box.
		this.parameterTextBox.Text = step.Parameter;
		this.UpdateParameterVisibility();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override CommandActionStep BuildActionStep()
	{
		// Always builds a new step rather than changing the one passed to the constructor.
		// Parameter is copied only for Move and Copy, so any text left in the hidden box is
		// dropped for other commands.
		CommandActionStep commandActionStep = new CommandActionStep(CommandActionStepType.MessageCommand);
		commandActionStep.MessageCommand = this.commandBinder.GetSelectedValue();
		bool flag = commandActionStep.MessageCommand == Features.Move || commandActionStep.MessageCommand == Features.Copy;
		if (flag)
		{
			commandActionStep.Parameter = this.parameterTextBox.Text;
		}
		return commandActionStep;
	}

	public override bool IsValid()
	{
		bool result = true;
		// Only the length is checked. For example, Copy with "" is invalid, but Copy with " "
		// passes.
		bool flag = (this.commandBinder.GetSelectedValue() == Features.Move || this.commandBinder.GetSelectedValue() == Features.Copy) && this.parameterTextBox.Text.Length == 0;
		if (flag)
		{
			result = false;
		}
		return result;
	}

	private void UpdateParameterVisibility()
	{
		bool flag = this.commandBinder.GetSelectedValue() == Features.Copy || this.commandBinder.GetSelectedValue() == Features.Move;
		this.parameterLabel.Visible = flag;
        this.parameterTextBox.Visible = flag;
	}

	private void ApplyTranslations()
	{
        // The label text is the translated word followed by a decoded suffix.
        this.parameterLabel.Text = ResourceLocalizer.Translate(LStrings.Label, false) + StringDecoder.Decode(-870413991);
        this.removeButton.Tooltip = ResourceLocalizer.Translate(LStrings.Remove, false);
    }

	private void RemoveButton_Click(object sender, System.EventArgs e)
	{
		base.PostDeleteStep();
	}

	protected override void Dispose(bool disposing)
	{
		bool flag = disposing;
		if (flag)
		{
			bool flag2 = this.components != null;
			if (flag2)
			{
				this.components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Lays out, from left to right, the remove button, the command combo, the parameter label and
	/// the parameter box in a 480×24 row. The combo's change event is hooked here, before the
	/// binder adds items.
	/// </summary>
	private void InitializeComponent()
	{
        this.removeButton = new DevComponents.DotNetBar.ButtonX();
        this.commandComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        this.parameterTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
        this.parameterLabel = new DevComponents.DotNetBar.LabelX();
        base.SuspendLayout();
        this.removeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        this.removeButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
        this.removeButton.Image = ImageResources.ResourceBitmap101();
        this.removeButton.Location = new System.Drawing.Point(3, 3);
        this.removeButton.Name = StringDecoder.Decode(-870409371);
        this.removeButton.Size = new System.Drawing.Size(20, 20);
        this.removeButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.removeButton.TabIndex = 2;
        this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);
        this.commandComboBox.DisplayMember = StringDecoder.Decode(-870390456);
        this.commandComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.commandComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.commandComboBox.FormattingEnabled = true;
        this.commandComboBox.ItemHeight = 14;
        this.commandComboBox.Location = new System.Drawing.Point(29, 3);
        this.commandComboBox.Name = StringDecoder.Decode(-870427332);
        this.commandComboBox.Size = new System.Drawing.Size(199, 20);
        this.commandComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.commandComboBox.TabIndex = 0;
        this.commandComboBox.SelectedIndexChanged += delegate(object sender, System.EventArgs e)
        {
            this.UpdateParameterVisibility();
        };
        this.parameterTextBox.Border.Class = StringDecoder.Decode(-870412499);
        this.parameterTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.parameterTextBox.Location = new System.Drawing.Point(336, 3);
        this.parameterTextBox.Name = StringDecoder.Decode(-870427305);
        this.parameterTextBox.Size = new System.Drawing.Size(136, 20);
        this.parameterTextBox.TabIndex = 1;
        this.parameterLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.parameterLabel.Location = new System.Drawing.Point(234, 0);
        this.parameterLabel.Name = StringDecoder.Decode(-870418232);
        this.parameterLabel.Size = new System.Drawing.Size(99, 23);
        this.parameterLabel.TabIndex = 8;
        this.parameterLabel.Text = StringDecoder.Decode(-870427318);
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.Controls.Add(this.parameterLabel);
        base.Controls.Add(this.removeButton);
        base.Controls.Add(this.commandComboBox);
        base.Controls.Add(this.parameterTextBox);
        base.Name = StringDecoder.Decode(-870427270);
        base.Size = new System.Drawing.Size(480, 24);
        base.ResumeLayout(false);
    }
}
