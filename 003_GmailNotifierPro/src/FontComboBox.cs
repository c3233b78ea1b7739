/*
 * A drop-down list of the installed font families that support the regular style. It requests
 * Tahoma as the default selection and has helpers to select a font by name and read the chosen one
 * back.
 */
using System.Drawing.Text;
using BelroRia;

public sealed class FontComboBox : DevComponents.DotNetBar.Controls.ComboBoxEx
{
    private System.ComponentModel.IContainer components;

    #region Methods

    public FontComboBox()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Registers the control with the given container so that it is disposed along with it.
    /// </summary>
    public FontComboBox(System.ComponentModel.IContainer container)
    {
        container.Add(this);
        this.InitializeComponent();
    }

    public void LoadInstalledFonts()
    {
        try
        {
            base.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            base.Items.Clear();
            InstalledFontCollection fonts = new InstalledFontCollection();                
            for (int i = 0; i < fonts.Families.Length; i++)
            {
                System.Drawing.FontFamily ff = fonts.Families[i];
                if (ff.IsStyleAvailable(System.Drawing.FontStyle.Regular))
                {
                    base.Items.Add(ff.Name);
                }
            }
            base.SelectedItem = "Tahoma";

        }
        catch (System.Exception ex)
        {
            // Failures are logged, not thrown, so the list may be left partly filled.
            Logger.LogException(ex, true, null);
        }
    }

    public void SelectFont(string font)
    {
        // A null or empty name leaves the current selection unchanged.
        if (!string.IsNullOrEmpty(font))
        {
            base.SelectedItem = font;
        }
    }

    public string GetSelectedFont()
    {
        // Returns null when nothing is selected.
        return base.SelectedItem as string;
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
        this.components = new System.ComponentModel.Container();
    }

    #endregion Methods
}
