/*
 * Downloads the files of a release on a background thread once the form is shown, and reports each
 * file on the status label through Invoke. For each file the SHA1 of the copy in the executable
 * folder is compared with the expected hash. Files with two particular names are always fetched
 * into the log folder under their own name. A file whose hash is missing or differs is fetched
 * there with a further path part before its name, and a matching file is skipped. When every file
 * succeeds the application is restarted, the finished flag is set and the form closes. Any failure
 * instead shows an error and enables Close. SetReleaseInfo must be called before the form is
 * shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using BelroRia;
using GmailNotifierPro.Properties;

internal sealed class ReleaseUpdateForm : EdgeSnapForm
{
    private ReleaseInfo m_ReleaseInfo;
    private IContainer components;
    private ProgressBarX progressBar;
    private PanelEx pnlMain;
    private PictureBox picLogo;
    internal LabelX StatusLabel;
    internal ButtonX CloseButton;
    internal LabelX TitleLabel;
    /// <summary>
    /// Becomes true only after the restart call returns without throwing. Callers read it through
    /// IsUpgradeFinished.
    /// </summary>
    private bool m_UpgradeFinished;

    public ReleaseUpdateForm()
    {
        InitializeComponent();
        InitForm();
        // This runs after InitializeComponent, so the branding logo replaces the designer image.
        picLogo.Image = BrandingManager.GetLogoImage();
        SetUpgradeFinished(false);
    }

    public bool IsUpgradeFinished()
    {
        return m_UpgradeFinished;
    }

    public void SetUpgradeFinished(bool finished)
    {
        m_UpgradeFinished = finished;
    }

    private void InitForm()
    {
        ResourceLocalizer.ApplyControlTranslations(this);

        TitleLabel.Text = ResourceLocalizer.Translate(LStrings.UpgradingGNP, false);
        CloseButton.Text = ResourceLocalizer.Translate(LStrings.CloseBtn, false);
    }

    public void SetReleaseInfo(ReleaseInfo releaseInfo)
    {
        m_ReleaseInfo = releaseInfo;
    }

    /// <summary>
    /// Called from the worker thread, so the change goes through Invoke, which blocks the worker
    /// until the UI thread has applied it. Update repaints at once.
    /// </summary>
    private void SetStatusText(string text)
    {
        Invoke(new MethodInvoker(delegate
        {
            StatusLabel.Text = text;
            StatusLabel.Update();
        }));
    }

    private void ReleaseUpdateForm_Shown(object sender, EventArgs e)
    {
        // Starting on Shown lets the form appear before work begins. As a background thread it
        // does not keep the process alive.
        Thread worker = new Thread(new ThreadStart(DownloadRelease));
        worker.IsBackground = true;
        worker.Start();
    }

    private void DownloadRelease()
    {
        ReleaseManager releaseManager = new ReleaseManager();
        SetUpgradeFinished(false);

        try
        {
            WebClient webClient = new WebClient();

            foreach (FileItem fileItem in m_ReleaseInfo.FileList)
            {
                // Checked before each file, so a restart already under way ends the loop without
                // closing the form or enabling Close.
                if (MainApplicationContext.IsRestarting())
                    return;

                string fileName = releaseManager.GetFilenameFromUrl(fileItem.URL);
                SetStatusText(ResourceLocalizer.Translate(LStrings.Downloading, false) + StringDecoder.Decode(-870390648) + fileName);

                // Stays empty when the file is absent or hashing throws. The error is logged and
                // swallowed, and the file is then treated as changed and downloaded.
                string localHash = string.Empty;
                try
                {
                    if (File.Exists(AppHelpers.GetExecutableDirectory() + fileName))
                    {
                        localHash = ChecksumProvider.GetSHA1FromFile(AppHelpers.GetExecutableDirectory() + fileName);
                        Logger.LogMessage(StringDecoder.Decode(-870432908) + AppHelpers.GetExecutableDirectory() + fileName
                            + StringDecoder.Decode(-870432927) + localHash);
                    }
                    else
                    {
                        Logger.LogMessage(StringDecoder.Decode(-870432908) + AppHelpers.GetExecutableDirectory() + fileName
                            + StringDecoder.Decode(-870432871));
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex, true, null);
                }

                string lowerName = fileName.ToLower();
                // Both sides are lowered, so these two names match in any case. They skip the hash
                // check and replace any copy already in the log folder.
                if (lowerName.Equals(StringDecoder.Decode(-870437667).ToLower()) || lowerName.Equals(StringDecoder.Decode(-870438900).ToLower()))
                {
                    Logger.LogMessage(StringDecoder.Decode(-870432845) + fileName + StringDecoder.Decode(-870432857) + DataFolderManager.GetLogFolder());

                    if (File.Exists(DataFolderManager.GetLogFolder() + fileName))
                    {
                        Logger.LogMessage(StringDecoder.Decode(-870432816) + fileName);
                        File.Delete(DataFolderManager.GetLogFolder() + fileName);
                    }

                    webClient.DownloadFile(fileItem.URL, DataFolderManager.GetLogFolder() + fileName);
                }
                else if (string.IsNullOrEmpty(localHash) || !localHash.Equals(fileItem.Hash))
                {
                    Logger.LogMessage(StringDecoder.Decode(-870432845) + fileName + StringDecoder.Decode(-870432857) + DataFolderManager.GetLogFolder());
                    webClient.DownloadFile(fileItem.URL, DataFolderManager.GetLogFolder() + StringDecoder.Decode(-870432827) + fileName);
                }
                else
                {
                    Logger.LogMessage(StringDecoder.Decode(-870432783) + fileName + StringDecoder.Decode(-870432789));
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
            MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorUpdateFailed, false), null);
            Invoke(new MethodInvoker(delegate { CloseButton.Enabled = true; }));
            return;
        }

        try
        {
            Logger.LogMessage(StringDecoder.Decode(-870433789));
            // A throw here takes the same error path as a download failure.
            BrowserLauncher.RestartApplication();
        }
        catch (Exception ex)
        {
            MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorUpdateFailed, false), null);
            Invoke(new MethodInvoker(delegate { CloseButton.Enabled = true; }));
            Logger.LogException(ex, true, null);
            return;
        }

        Logger.LogMessage(StringDecoder.Decode(-870433736));
        SetUpgradeFinished(true);
        Invoke(new MethodInvoker(() => Close()));
    }

    private void CloseButton_Click(object sender, EventArgs e)
    {
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The progress bar is a marquee, so it shows activity but no per-file progress. ControlBox is
    /// false, which leaves CloseButton as the on-form way to dismiss it. Shown is wired here, which
    /// is what starts the download.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ReleaseUpdateForm));
        StatusLabel = new LabelX();
        progressBar = new ProgressBarX();
        pnlMain = new PanelEx();
        TitleLabel = new LabelX();
        CloseButton = new ButtonX();
        picLogo = new PictureBox();
        pnlMain.SuspendLayout();
        ((ISupportInitialize)picLogo).BeginInit();
        SuspendLayout();
        // 
        // StatusLabel
        // 
        StatusLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(StatusLabel, StringDecoder.Decode(-870422590));
        StatusLabel.Name = StringDecoder.Decode(-870422590);
        StatusLabel.TextLineAlignment = StringAlignment.Near;
        // 
        // progressBar
        // 
        progressBar.BackgroundStyle.CornerType = eCornerType.Square;
        progressBar.FocusCuesEnabled = false;
        resources.ApplyResources(progressBar, StringDecoder.Decode(-870433724));
        progressBar.MarqueeAnimationSpeed = 200;
        progressBar.Name = StringDecoder.Decode(-870433724);
        progressBar.ProgressType = eProgressItemType.Marquee;
        progressBar.Style = eDotNetBarStyle.Office2003;
        // 
        // pnlMain
        // 
        pnlMain.CanvasColor = SystemColors.Control;
        pnlMain.ColorSchemeStyle = eDotNetBarStyle.Metro;
        pnlMain.Controls.Add(TitleLabel);
        pnlMain.Controls.Add(StatusLabel);
        pnlMain.Controls.Add(CloseButton);
        pnlMain.Controls.Add(progressBar);
        pnlMain.Controls.Add(picLogo);
        resources.ApplyResources(pnlMain, StringDecoder.Decode(-870433673));
        pnlMain.Name = StringDecoder.Decode(-870433673);
        pnlMain.Style.Alignment = StringAlignment.Center;
        pnlMain.Style.BackColor1.Color = Color.White;
        pnlMain.Style.BackColor2.Color = Color.White;
        pnlMain.Style.Border = eBorderType.SingleLine;
        pnlMain.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        pnlMain.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        pnlMain.Style.GradientAngle = 90;
        pnlMain.Style.LineAlignment = StringAlignment.Near;
        pnlMain.Style.WordWrap = true;
        // 
        // TitleLabel
        // 
        TitleLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(TitleLabel, StringDecoder.Decode(-870433690));
        TitleLabel.Name = StringDecoder.Decode(-870433690);
        TitleLabel.TextLineAlignment = StringAlignment.Near;
        // 
        // CloseButton
        // 
        CloseButton.AccessibleRole = AccessibleRole.PushButton;
        CloseButton.ColorTable = eButtonColor.BlueWithBackground;
        resources.ApplyResources(CloseButton, StringDecoder.Decode(-870425971));
        CloseButton.Name = StringDecoder.Decode(-870425971);
        CloseButton.Style = eDotNetBarStyle.Metro;
        CloseButton.Click += new EventHandler(CloseButton_Click);
        // 
        // picLogo
        // 
        picLogo.Image = ImageResources.ResourceBitmap006();
        resources.ApplyResources(picLogo, StringDecoder.Decode(-870418933));
        picLogo.Name = StringDecoder.Decode(-870418933);
        picLogo.TabStop = false;
        // 
        // ReleaseUpdateForm
        // 
        resources.ApplyResources(this, StringDecoder.Decode(-870413125));
        AutoScaleMode = AutoScaleMode.Font;
        ControlBox = false;
        Controls.Add(pnlMain);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringDecoder.Decode(-870385355);
        Shown += new EventHandler(ReleaseUpdateForm_Shown);
        pnlMain.ResumeLayout(false);
        ((ISupportInitialize)picLogo).EndInit();
        ResumeLayout(false);
    }
}
