// The drawn body of a desktop popup: theme gradient, border, shape and background image, with the item texts and buttons placed by a popup layout.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class PopupView : Panel
{
    private Theme theme = new Theme();
    private Image backgroundImage;
    private bool showOutlines;
    internal readonly Label accountLabel = NewLabel("accountLabel");
    internal readonly Label fromLabel = NewLabel("fromLabel");
    internal readonly Label subjectLabel = NewLabel("subjectLabel");
    internal readonly Label summaryLabel = NewLabel("summaryLabel");
    internal readonly Label positionLabel = NewLabel("positionLabel");
    internal readonly Label dateLabel = NewLabel("dateLabel");
    internal readonly ButtonX prevButton = NewButton("<", "prevButton");
    internal readonly ButtonX nextButton = NewButton(">", "nextButton");
    internal readonly ButtonX closeButton = NewButton("x", "closeButton");
    internal readonly ButtonX moveButton = NewButton("+", "moveButton");
    internal readonly ButtonX actionButton = NewButton("v", "actionButton");

    public PopupView()
    {
        DoubleBuffered = true;
        summaryLabel.TextAlign = ContentAlignment.TopLeft;
        summaryLabel.AutoEllipsis = true;
        Controls.AddRange(new Control[] { prevButton, nextButton, closeButton, moveButton, actionButton, accountLabel, fromLabel, subjectLabel, summaryLabel, positionLabel, dateLabel });
        ApplyLayout(GNconfig.Data.PreferencesPopup.CustomLayoutSettings);
        ApplyTheme(theme);
    }

    private static Label NewLabel(string name)
    {
        return new Label { Name = name, BackColor = Color.Transparent, AutoEllipsis = true, UseMnemonic = false };
    }

    private static ButtonX NewButton(string text, string name)
    {
        return new ButtonX { Text = text, Name = name, Size = new Size(14, 14), FlatStyle = FlatStyle.Flat, Padding = Padding.Empty, Font = new Font(FontFamily.GenericSansSerif, 6f), TextImageRelation = TextImageRelation.Overlay, TabStop = false };
    }

    /// <summary>Draws dashed frames around the texts (the layout editor's view).</summary>
    public bool ShowOutlines
    {
        get { return showOutlines; }
        set { showOutlines = value; Invalidate(); }
    }

    public void ApplyTheme(Theme value)
    {
        theme = value ?? new Theme();
        foreach (Control control in Controls)
        {
            if (control is Label)
            {
                control.ForeColor = theme.TextColor.Color;
            }
        }
        backgroundImage = null;
        if (theme.BackgroundImage == PopupBackgroundImage.Custom && File.Exists(theme.BackgroundImageFile))
        {
            try
            {
                using (Image file = Image.FromFile(theme.BackgroundImageFile))
                {
                    backgroundImage = new Bitmap(file);
                }
            }
            catch (Exception ex)
            {
                BelroRia.Logger.LogException(ex, false, null);
            }
        }
        UpdateShape();
        Invalidate();
    }

    public void ApplyLayout(PopupLayoutSettings layout)
    {
        if (layout == null)
        {
            return;
        }
        Size = layout.Size;
        Place(accountLabel, layout.AccountDesc);
        Place(fromLabel, layout.From);
        Place(subjectLabel, layout.Subject);
        Place(summaryLabel, layout.Summary);
        Place(positionLabel, layout.Position);
        Place(dateLabel, layout.Date);
        Place(prevButton, layout.BtnPrev);
        Place(nextButton, layout.BtnNext);
        Place(closeButton, layout.BtnClose);
        Place(moveButton, layout.BtnMove);
        Place(actionButton, layout.BtnAction);
        UpdateShape();
        Invalidate();
    }

    private static void Place(Label label, TextLayoutSettings settings)
    {
        if (settings == null)
        {
            return;
        }
        label.Visible = settings.Visible;
        label.Bounds = new Rectangle(settings.Location, settings.Size);
        bool multiLine = settings.Size.Height > 24;
        switch (settings.Alignment)
        {
            case StringAlignment.Center:
                label.TextAlign = multiLine ? ContentAlignment.TopCenter : ContentAlignment.MiddleCenter;
                break;
            case StringAlignment.Far:
                label.TextAlign = multiLine ? ContentAlignment.TopRight : ContentAlignment.MiddleRight;
                break;
            default:
                label.TextAlign = multiLine ? ContentAlignment.TopLeft : ContentAlignment.MiddleLeft;
                break;
        }
        if (!string.IsNullOrEmpty(settings.FontString))
        {
            label.Font = settings.Font;
        }
    }

    private static void Place(Control button, ControlLayoutSettings settings)
    {
        if (settings != null)
        {
            button.Location = settings.Location;
        }
    }

    /// <summary>Fills the texts from an item; index and count give the position among the popup's items.</summary>
    public void ShowItem(ItemInfo item, int index, int count)
    {
        Account account = item.GetAccount();
        accountLabel.Text = account != null ? account.Description : string.Empty;
        fromLabel.Text = item.GetFromText();
        subjectLabel.Text = string.IsNullOrEmpty(item.Title) ? ResourceLocalizer.Translate(LStrings.NoSubject, false) : item.Title;
        string summary = item.GetSummary();
        summaryLabel.Text = string.IsNullOrEmpty(summary) ? item.GetPlainText() : summary;
        positionLabel.Text = (index + 1) + "/" + count;
        dateLabel.Text = AppHelpers.FormatDateAndTime(item.Issued);
        prevButton.Enabled = index > 0;
        nextButton.Enabled = index < count - 1;
    }

    /// <summary>Fills the texts with the element names (previews without an item).</summary>
    public void ShowSample()
    {
        accountLabel.Text = ResourceLocalizer.Translate(LStrings.Account, false);
        fromLabel.Text = ResourceLocalizer.Translate(LStrings.From, false);
        subjectLabel.Text = ResourceLocalizer.Translate(LStrings.Subject, false);
        summaryLabel.Text = ResourceLocalizer.Translate(LStrings.Summary, false);
        positionLabel.Text = "1/1";
        dateLabel.Text = AppHelpers.FormatDateAndTime(DateTime.Now);
    }

    private int Radius
    {
        get { return theme.PopupShape == PopupShape.Square ? 0 : theme.PopupShape == PopupShape.MoreRound ? 16 : 8; }
    }

    private GraphicsPath CreateShape(Rectangle r)
    {
        GraphicsPath path = new GraphicsPath();
        int d = Radius * 2;
        if (d == 0 || r.Width <= d || r.Height <= d)
        {
            path.AddRectangle(r);
            return path;
        }
        path.AddArc(r.X, r.Y, d, d, 180, 90);
        path.AddArc(r.Right - d, r.Y, d, d, 270, 90);
        path.AddArc(r.Right - d, r.Bottom - d, d, d, 0, 90);
        path.AddArc(r.X, r.Bottom - d, d, d, 90, 90);
        path.CloseFigure();
        return path;
    }

    private void UpdateShape()
    {
        if (Width <= 0 || Height <= 0)
        {
            return;
        }
        using (GraphicsPath path = CreateShape(new Rectangle(0, 0, Width, Height)))
        {
            Region = Radius == 0 ? null : new Region(path);
        }
        if (Parent is Form && Parent.ClientSize == Size)
        {
            Parent.Region = Region != null ? Region.Clone() : null;
        }
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);
        UpdateShape();
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
        Rectangle r = ClientRectangle;
        if (r.Width <= 0 || r.Height <= 0)
        {
            return;
        }
        Graphics g = e.Graphics;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        using (LinearGradientBrush brush = new LinearGradientBrush(r, theme.GradientTop.Color, theme.GradientBottom.Color, theme.GradientAngle))
        {
            g.FillRectangle(brush, r);
        }
        if (backgroundImage != null)
        {
            DrawBackgroundImage(g, r);
        }
        if (theme.BorderThickness > 0)
        {
            int inset = theme.BorderThickness / 2;
            using (Pen pen = new Pen(theme.BorderColor.Color, theme.BorderThickness))
            using (GraphicsPath path = CreateShape(new Rectangle(inset, inset, r.Width - 1 - inset * 2, r.Height - 1 - inset * 2)))
            {
                g.DrawPath(pen, path);
            }
        }
        if (showOutlines)
        {
            using (Pen pen = new Pen(theme.TextColor.Color) { DashStyle = DashStyle.Dash })
            {
                foreach (Control control in Controls)
                {
                    if (control is Label && control.Visible)
                    {
                        g.DrawRectangle(pen, control.Left, control.Top, control.Width - 1, control.Height - 1);
                    }
                }
            }
        }
    }

    private void DrawBackgroundImage(Graphics g, Rectangle r)
    {
        switch (theme.BackgroundImagePosition)
        {
            case PopupBackgroundImagePosition.Center:
                g.DrawImage(backgroundImage, (r.Width - backgroundImage.Width) / 2, (r.Height - backgroundImage.Height) / 2, backgroundImage.Width, backgroundImage.Height);
                break;
            case PopupBackgroundImagePosition.Tile:
                using (TextureBrush brush = new TextureBrush(backgroundImage))
                {
                    g.FillRectangle(brush, r);
                }
                break;
            case PopupBackgroundImagePosition.Fill:
                float scale = Math.Max((float)r.Width / backgroundImage.Width, (float)r.Height / backgroundImage.Height);
                g.DrawImage(backgroundImage, 0, 0, backgroundImage.Width * scale, backgroundImage.Height * scale);
                break;
            default:
                g.DrawImage(backgroundImage, r);
                break;
        }
    }
}
