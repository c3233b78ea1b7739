// Base of the ribbon windows (main window, reading view): an edge-snapping window that follows the program's style.
using System;
using System.Windows.Forms;

public class RibbonFormBase : EdgeSnapForm
{
    private NotifierForm styleSource;

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        MainApplicationContext context = MainApplicationContext.GetInstance();
        styleSource = context != null ? context.GetTrayIcon() : null;
        if (styleSource != null)
        {
            styleSource.AddStyleChangedHandler(OnStyleChanged);
        }
        ApplyStyle();
    }

    private void OnStyleChanged(object sender, EventArgs e)
    {
        ApplyStyle();
    }

    /// <summary>Called on load and whenever the colour scheme or tint changes.</summary>
    protected virtual void ApplyStyle()
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && styleSource != null)
        {
            styleSource.RemoveStyleChangedHandler(OnStyleChanged);
            styleSource = null;
        }
        base.Dispose(disposing);
    }
}
