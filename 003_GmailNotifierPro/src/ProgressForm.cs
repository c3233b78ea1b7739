/*
 * Shows a small, always-on-top progress bar near the bottom centre of the screen's working area
 * and updates it from progress reports. Handle runs each report on the form's UI thread through
 * Invoke. It shows a determinate bar while downloading and a marquee bar in other stages, and it
 * closes the form when the Completed stage arrives.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

public sealed class ProgressForm : EdgeSnapForm, IItemHandler
{
    private ProgressStage currentStage;
    private IContainer components;
    private ProgressBarX progressBar;

    public ProgressForm()
    {
        InitializeComponent();
    }

    public void Handle(ProgressStage stage, int value)
    {
        // Invoke blocks the calling thread until the delegate has run on the UI thread, and it
        // needs the form's window handle to exist.
        Invoke(new MethodInvoker(delegate
        {
            if (stage == ProgressStage.Completed)
            {
                Close();
                return;
            }
            if (stage != currentStage)
            {
                if (stage == ProgressStage.Downloading)
                {
                    progressBar.ProgressType = eProgressItemType.Standard;
                }
                else
                {
                    progressBar.ProgressType = eProgressItemType.Marquee;
                }
            }
            // A value of -1 leaves the bar's current value unchanged.
            if (value != -1)
            {
                progressBar.Value = value;
            }
        }));
    }

    private void ProgressForm_Load(object sender, EventArgs e)
    {
        Rectangle workingArea = Screen.GetWorkingArea(this);
        // Example: a working area of 0,0,1920x1040 and a 400x60 form give Left 760 and Top 975,
        // which leaves 5 pixels above the bottom edge.
        Left = workingArea.Left + workingArea.Width / 2 - Width / 2;
        Top = workingArea.Top + workingArea.Height - Height - 5;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        progressBar = new ProgressBarX();
        SuspendLayout();
        progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        progressBar.BackgroundStyle.CornerType = eCornerType.Square;
        progressBar.FocusCuesEnabled = false;
        progressBar.Location = new Point(10, 6);
        progressBar.Name = StringDecoder.Decode(-870425051);
        progressBar.ProgressType = eProgressItemType.Marquee;
        progressBar.Size = new Size(372, 23);
        progressBar.Style = eDotNetBarStyle.VS2005;
        progressBar.TabIndex = 1;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(391, 33);
        Controls.Add(progressBar);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringDecoder.Decode(-870424997);
        StartPosition = FormStartPosition.Manual;
        Text = StringDecoder.Decode(-870425010);
        TopMost = true;
        Load += new EventHandler(ProgressForm_Load);
        ResumeLayout(false);
    }
}
