// The popup preview of the theme and layout pages: a popup drawn with a theme or layout and sample texts, and the theme's sound.
using System;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using BelroRia;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class AlertSettingsPanel : Form
{
    internal PopupView popupStart;
    internal LabelX alertLabel;
    internal LabelX soundLabel;
    internal LabelX volumeLabel;
    internal LabelX repeatLabel;
    internal ButtonX playButton;
    internal ButtonX stopButton;
    internal ButtonX browseButton;
    internal ButtonX resetButton;
    private Theme theme = new Theme();
    private SoundPlayer player;

    public AlertSettingsPanel()
    {
        InitializeComponent();
        alertLabel.Text = ResourceLocalizer.Translate(LStrings.Notification, false);
        soundLabel.Text = ResourceLocalizer.Translate(LStrings.SoundNotification, false);
        playButton.Tooltip = "Play";
        stopButton.Tooltip = "Stop";
        ResourceLocalizer.ApplyControlTranslations(this);
        popupStart.ShowSample();
    }

    /// <summary>Shows the preview window with the theme (the theme page's Preview button).</summary>
    public void ShowTheme(Theme value)
    {
        theme = value;
        popupStart.ApplyTheme(theme);
        playButton.Enabled = !string.IsNullOrEmpty(theme.WaveFile) && File.Exists(theme.WaveFile);
        Opacity = Math.Max(20, Math.Min(100, theme.TransparancyDisplay)) / 100.0;
        Show();
    }

    /// <summary>Prepares the popup for the layout editor: the default theme and frames around the texts.</summary>
    public void ConnectLayoutControls()
    {
        ThemeProvider themes = MainApplicationContext.GetInstance().GetHotkeyManager();
        if (themes != null)
        {
            popupStart.ApplyTheme(themes.GetLiveDefaultTheme());
        }
        popupStart.ShowOutlines = true;
    }

    /// <summary>Redraws the popup with a layout being edited.</summary>
    public void UpdateView(PopupLayoutSettings layout)
    {
        popupStart.ApplyLayout(layout);
        if (popupStart.Parent == this)
        {
            ClientSize = new Size(Math.Max(popupStart.Width, 160), popupStart.Bottom + 34);
        }
    }

    private void OnPlayClick(object sender, EventArgs e)
    {
        try
        {
            StopSound();
            player = new SoundPlayer(theme.WaveFile);
            player.Play();
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
    }

    private void StopSound()
    {
        if (player != null)
        {
            player.Stop();
            player.Dispose();
            player = null;
        }
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        StopSound();
        base.OnFormClosed(e);
    }

    private void InitializeComponent()
    {
        popupStart = new PopupView { Location = new Point(0, 0), Name = "popupStart" };
        alertLabel = new LabelX { Name = "alertLabel", Visible = false };
        soundLabel = new LabelX { Name = "soundLabel", Size = new Size(240, 17) };
        volumeLabel = new LabelX { Name = "volumeLabel", Visible = false };
        repeatLabel = new LabelX { Name = "repeatLabel", Visible = false };
        playButton = new ButtonX { Name = "playButton", Text = "\u25B6", Size = new Size(28, 24) };
        stopButton = new ButtonX { Name = "stopButton", Text = "\u25A0", Size = new Size(28, 24) };
        browseButton = new ButtonX { Name = "browseButton", Visible = false };
        resetButton = new ButtonX { Name = "resetButton", Visible = false };
        playButton.Click += OnPlayClick;
        stopButton.Click += delegate { StopSound(); };
        SuspendLayout();
        int y = popupStart.Bottom + 5;
        soundLabel.Location = new Point(6, y + 4);
        playButton.Location = new Point(popupStart.Width - 64, y);
        stopButton.Location = new Point(popupStart.Width - 32, y);
        ClientSize = new Size(Math.Max(popupStart.Width, 160), y + 29);
        Controls.AddRange(new Control[] { popupStart, alertLabel, soundLabel, volumeLabel, repeatLabel, playButton, stopButton, browseButton, resetButton });
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.Manual;
        TopMost = true;
        Name = "AlertSettingsPanel";
        ResumeLayout(false);
    }
}
