/*
 * Shows an about dialog whose panel follows the tray notifier's colour style. The constructor
 * fetches the notifier form, subscribes to its style changes, translates the texts, then styles
 * the panel once. Closing the form removes that subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelroRia;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using GmailNotifierPro.Properties;

public sealed class AboutForm : EdgeSnapForm
{
    private NotifierForm notifierForm;
    private System.ComponentModel.IContainer components;
    private AboutPanel aboutPanel;
    private DevComponents.DotNetBar.ButtonX but_close;
    private DevComponents.DotNetBar.PanelEx pe_main;

    /// <summary>
    /// Initializes a new instance of the <see cref="AboutForm"/> class.
    /// </summary>
    public AboutForm()
    {
        InitializeComponent();
        Icon = BrandingManager.GetAppIcon();
        notifierForm = MainApplicationContext.GetInstance().GetTrayIcon();
        // The notifier holds this handler until FormClosing removes it, and it keeps restyling the
        // form until then.
        notifierForm.AddStyleChangedHandler(new EventHandler(ColorControls));
        ApplyTranslation();
        // The default null arguments let this call apply the first style without an event.
        ColorControls();
    }

    void ApplyTranslation()
    {
        ResourceLocalizer.ApplyControlTranslations(this);
        // An ampersand in WinForms button text marks a mnemonic, so it is stripped here.
        but_close.Text = ResourceLocalizer.Translate(LStrings.OkBtn, false).Replace("&", string.Empty);
        Text = ResourceLocalizer.Translate(LStrings.AboutGmailNotifierPro, false);
    }

    void ColorControls(object sender = null, EventArgs e = null)
    {
        LayoutHelper.ApplyPanelStyle(pe_main);
    }

    private void OnClose(object sender, EventArgs e)
    {
        Close();
    }

    private void AboutForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // The new delegate has the same target and method, so it equals the one added and removes
        // it.
        notifierForm.RemoveStyleChangedHandler(new EventHandler(ColorControls));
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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
        but_close = new DevComponents.DotNetBar.ButtonX();
        aboutPanel = new AboutPanel();
        pe_main = new DevComponents.DotNetBar.PanelEx();
        pe_main.SuspendLayout();
        SuspendLayout();
        // 
        // but_close
        // 
        but_close.AccessibleRole = AccessibleRole.PushButton;
        resources.ApplyResources(but_close, "but_close");
        but_close.ColorTable = eButtonColor.OrangeWithBackground;
        but_close.Name = "but_close";
        but_close.Style = eDotNetBarStyle.StyleManagerControlled;
        but_close.Click += new EventHandler(OnClose);
        // 
        // aboutPanel
        // 
        resources.ApplyResources(aboutPanel, "aboutPanel");
        aboutPanel.BackColor = Color.Transparent;
        aboutPanel.Name = "aboutPanel";
        // 
        // pe_main
        // 
        pe_main.CanvasColor = SystemColors.Control;
        pe_main.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        pe_main.Controls.Add(aboutPanel);
        pe_main.Controls.Add(but_close);
        resources.ApplyResources(pe_main, "pe_main");
        pe_main.Name = "pe_main";
        pe_main.Style.Alignment = StringAlignment.Center;
        pe_main.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        pe_main.Style.Border = eBorderType.SingleLine;
        pe_main.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        pe_main.Style.GradientAngle = 90;
        // 
        // AboutForm
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        Controls.Add(pe_main);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "AboutForm";
        FormClosing += new FormClosingEventHandler(AboutForm_FormClosing);
        pe_main.ResumeLayout(false);
        ResumeLayout(false);
    }
}
