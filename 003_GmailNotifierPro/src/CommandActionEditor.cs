/*
 * Edits one execute-command action step as a small user control. The constructor copies the step's
 * command and parameter into two text boxes. BuildActionStep creates a new ExecuteCommand step
 * from their current text, so the step passed in is never changed. IsValid asks only for a
 * non-empty command. The browse button fills the command box from a file dialog, and the remove
 * button asks the base class to delete this step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Images;
using GmailNotifierPro.Properties;
using GmailNotifierPro.Translations;

/// <summary>
/// "Execute Command" sub dialog
/// </summary>
public sealed class CommandActionEditor : ActionEditorBase
{
	#region Private members

    private IContainer components;
    private ButtonX buttonRemove;
    private DevComponents.DotNetBar.LabelX labelCmdLine;
    private DevComponents.DotNetBar.Controls.TextBoxX textBoxUrl;
    private DevComponents.DotNetBar.LabelX labelParam;
    private DevComponents.DotNetBar.Controls.TextBoxX textBoxBrowser;
    internal DevComponents.DotNetBar.ButtonX browseButton;
    private OpenFileDialog openFileDialog1;

	#endregion

	#region Constructors

	/// <summary>
	/// Creates the instance of CommandActionEditor
	/// </summary>
	public CommandActionEditor(CommandActionStep step)
		: base()
	{
		InitializeComponent();
		// InitLanguage must run after InitializeComponent, because it sets text on controls
		// created there and replaces the designer's default label texts.
		InitLanguage();

		textBoxUrl.Text = step.Execute;
		textBoxBrowser.Text = step.Parameter;
	}

	#endregion

	#region Public methods
	/// <summary>
	/// Implements ActionEditorBase.BuildActionStep() method
	/// </summary>
	public override CommandActionStep BuildActionStep()
	{
		CommandActionStep action = new CommandActionStep(CommandActionStepType.ExecuteCommand);
		action.Execute = textBoxUrl.Text;
		action.Parameter = textBoxBrowser.Text;
		return action;
	}

	#endregion

	#region Private methods

	private void InitLanguage()
	{
        buttonRemove.Tooltip = ResourceLocalizer.Translate(LStrings.Remove, false);
        // Only the "Run" part is localized; the appended suffix stays the same in every language.
        labelCmdLine.Text = ResourceLocalizer.Translate(LStrings.Run, false) + " to open";
        labelParam.Text = ResourceLocalizer.Translate(LStrings.Parameters, false);
        browseButton.Tooltip = ResourceLocalizer.Translate(LStrings.Browse, false);
	}

    public override bool IsValid()
    {
        // Any non-empty text passes, including whitespace; the parameter box may be left empty.
        return textBoxUrl.Text.Length > 0;
    }

	private void buttonRemove_Click(object sender, EventArgs e)
	{
		PostDeleteStep();
	}

	private void buttonBrowse_Click(object sender, EventArgs e)
	{
		if (openFileDialog1.ShowDialog() == DialogResult.OK) {
            // Only the command box is filled; cancelling the dialog leaves its text unchanged.
            textBoxUrl.Text = openFileDialog1.FileName;
		}
	}
	#endregion

	#region Dispose

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise false</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	#endregion

	#region Windows Form Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        this.buttonRemove = new DevComponents.DotNetBar.ButtonX();
        this.labelCmdLine = new DevComponents.DotNetBar.LabelX();
        this.textBoxUrl = new DevComponents.DotNetBar.Controls.TextBoxX();
        this.labelParam = new DevComponents.DotNetBar.LabelX();
        this.textBoxBrowser = new DevComponents.DotNetBar.Controls.TextBoxX();
        this.browseButton = new DevComponents.DotNetBar.ButtonX();
        this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
        this.SuspendLayout();
        // buttonRemove
        this.buttonRemove.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        this.buttonRemove.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
        this.buttonRemove.Image = ImageResources.ResourceBitmap101();
        this.buttonRemove.Location = new System.Drawing.Point(3, 3);
        this.buttonRemove.Name = "buttonRemove";
        this.buttonRemove.Size = new System.Drawing.Size(20, 20);
        this.buttonRemove.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.buttonRemove.TabIndex = 3;
        this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
        // labelCmdLine
        this.labelCmdLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelCmdLine.Location = new System.Drawing.Point(29, 1);
        this.labelCmdLine.Name = "labelCmdLine";
        this.labelCmdLine.Size = new System.Drawing.Size(199, 23);
        this.labelCmdLine.TabIndex = 11;
        this.labelCmdLine.Text = "Command Line";
        // textBoxUrl
        this.textBoxUrl.Border.Class = "TextBoxBorder";
        this.textBoxUrl.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.textBoxUrl.Location = new System.Drawing.Point(29, 24);
        this.textBoxUrl.Name = "textBoxUrl";
        this.textBoxUrl.Size = new System.Drawing.Size(199, 20);
        this.textBoxUrl.TabIndex = 0;
        // labelParam
        this.labelParam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.labelParam.Location = new System.Drawing.Point(273, 1);
        this.labelParam.Name = "labelParam";
        this.labelParam.Size = new System.Drawing.Size(199, 23);
        this.labelParam.TabIndex = 13;
        this.labelParam.Text = "Parameters";
        // textBoxBrowser
        this.textBoxBrowser.Border.Class = "TextBoxBorder";
        this.textBoxBrowser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.textBoxBrowser.Location = new System.Drawing.Point(273, 24);
        this.textBoxBrowser.Name = "textBoxBrowser";
        this.textBoxBrowser.Size = new System.Drawing.Size(199, 20);
        this.textBoxBrowser.TabIndex = 2;
        // browseButton
        this.browseButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        this.browseButton.AntiAlias = true;
        this.browseButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
        this.browseButton.Location = new System.Drawing.Point(234, 21);
        this.browseButton.Name = "buttonBrowse";
        this.browseButton.Size = new System.Drawing.Size(27, 23);
        this.browseButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.browseButton.TabIndex = 1;
        this.browseButton.Text = "...";
        this.browseButton.Click += new System.EventHandler(this.buttonBrowse_Click);
        // openFileDialog1
        this.openFileDialog1.DefaultExt = "exe";
        this.openFileDialog1.Filter = "Web Browser Applications|browser.exe|All Files (*.*)|*.*";
        this.openFileDialog1.Title = "Select Browser";
        // CommandActionEditor
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.browseButton);
        this.Controls.Add(this.labelParam);
        this.Controls.Add(this.textBoxBrowser);
        this.Controls.Add(this.labelCmdLine);
        this.Controls.Add(this.textBoxUrl);
        this.Controls.Add(this.buttonRemove);
        this.Name = "OpenLinkCommand";
        this.Size = new System.Drawing.Size(480, 47);
        this.ResumeLayout(false);

	}
	#endregion
}
