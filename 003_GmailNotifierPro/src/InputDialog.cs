/*
 * Shows a text prompt with one or two fields inside a page dialog, then returns both entered
 * strings along with the dialog result. Show builds the control and passes it to
 * NotifierPageDialog.ShowPageDialog. It reads the text boxes once that call returns. Text changes
 * in either box recheck whether OK may be enabled, but only after RefreshPresentation has set
 * presentationReady, so changes made earlier, such as those from the constructor, are ignored.
 */
using System;
using System.Windows.Forms;

internal sealed class InputDialog : BaseUserControl
{
    private bool requireFirstValue;
    private bool requireSecondValue;
    /// <summary>
    /// Stays false until RefreshPresentation runs, so UpdateOkButton does not call
    /// GetAttachedContext before then.
    /// </summary>
    private bool presentationReady;
    private System.ComponentModel.IContainer components;
    internal DevComponents.DotNetBar.LabelX firstLabel;
    private DevComponents.DotNetBar.Controls.TextBoxX firstTextBox;
    internal DevComponents.DotNetBar.LabelX secondLabel;
    private DevComponents.DotNetBar.Controls.TextBoxX secondTextBox;

    private InputDialog(string title, string firstCaption, string firstValue, string secondCaption, string secondValue, bool requireFirst, bool requireSecond)
    {
        InitializeComponent();
        Text = title;
        firstLabel.Text = firstCaption;
        firstTextBox.Text = firstValue;
        secondLabel.Text = secondCaption;
        secondTextBox.Text = secondValue;
        requireFirstValue = requireFirst;
        requireSecondValue = requireSecond;
        // A null second caption hides the second row and shrinks the control to the bottom of the
        // first box plus 8 pixels; at design size that is 13 + 20 + 8 = 41.
        if (secondCaption == null)
        {
            secondLabel.Visible = false;
            secondTextBox.Visible = false;
            Height = firstTextBox.Bottom + 8;
        }
    }

    private string GetFirstValue()
    {
        return firstTextBox.Text;
    }
    private string GetSecondValue()
    {
        return secondTextBox.Text;
    }

    public static InputResult Show(Form owner, string title, string firstCaption, string firstValue, string secondCaption, string secondValue, bool requireFirst, bool requireSecond)
    {
        InputResult result = default(InputResult);
        InputDialog dialog = new InputDialog(title, firstCaption, firstValue, secondCaption, secondValue, requireFirst, requireSecond);
        // The text boxes are read whatever result comes back, so callers must check DialogResult
        // before using the strings.
        result.DialogResult = NotifierPageDialog.ShowPageDialog(owner, dialog, false, true, true);
        result.ConfirmedURL = dialog.GetFirstValue();
        result.ConfirmedText = dialog.GetSecondValue();
        return result;
    }

    public override void RefreshPresentation()
    {
        presentationReady = true;
        UpdateOkButton();
    }

    private void UpdateOkButton()
    {
        if (presentationReady)
        {
            bool flag = true;
            // OK is disabled while any required box is empty; whitespace counts as text.
            if ((requireFirstValue && firstTextBox.Text.Length == 0) || (requireSecondValue && secondTextBox.Text.Length == 0))
            {
                flag = false;
            }
            GetAttachedContext().SetOkButtonEnabled(flag);
        }
    }

    private void OnFirstValueChanged(object sender, EventArgs e)
    {
        UpdateOkButton();
    }

    private void OnSecondValueChanged(object sender, EventArgs e)
    {
        UpdateOkButton();
    }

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
        firstLabel = new DevComponents.DotNetBar.LabelX();
        firstTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
        secondLabel = new DevComponents.DotNetBar.LabelX();
        secondTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
        SuspendLayout();
        firstLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        firstLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        firstLabel.Location = new System.Drawing.Point(12, 12);
        firstLabel.Name = StringDecoder.Decode(-870421757);
        firstLabel.Size = new System.Drawing.Size(219, 20);
        firstLabel.TabIndex = 77;
        firstLabel.Text = StringDecoder.Decode(-870412488);
        firstTextBox.Border.Class = StringDecoder.Decode(-870412499);
        firstTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        firstTextBox.Location = new System.Drawing.Point(240, 13);
        firstTextBox.MaxLength = 2048;
        firstTextBox.Name = StringDecoder.Decode(-870421746);
        firstTextBox.Size = new System.Drawing.Size(219, 20);
        firstTextBox.TabIndex = 76;
        firstTextBox.TextChanged += OnFirstValueChanged;
        secondLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        secondLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        secondLabel.Location = new System.Drawing.Point(12, 38);
        secondLabel.Name = StringDecoder.Decode(-870421707);
        secondLabel.Size = new System.Drawing.Size(219, 20);
        secondLabel.TabIndex = 79;
        secondLabel.Text = StringDecoder.Decode(-870412488);
        secondTextBox.Border.Class = StringDecoder.Decode(-870412499);
        secondTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        secondTextBox.Location = new System.Drawing.Point(240, 39);
        secondTextBox.MaxLength = 2048;
        secondTextBox.Name = StringDecoder.Decode(-870421728);
        secondTextBox.Size = new System.Drawing.Size(219, 20);
        secondTextBox.TabIndex = 78;
        secondTextBox.TextChanged += OnSecondValueChanged;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(secondLabel);
        Controls.Add(secondTextBox);
        Controls.Add(firstLabel);
        Controls.Add(firstTextBox);
        Name = StringDecoder.Decode(-870421713);
        Size = new System.Drawing.Size(473, 70);
        ResumeLayout(false);
    }

    public struct InputResult
    {
        public DialogResult DialogResult;
        /// <summary>
        /// Holds the first box's text.
        /// </summary>
        public string ConfirmedURL;
        public string ConfirmedText;
    }
}
