// Page with the export controls the translations name (title, folder, format, export button); nothing in the program opens it.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

internal sealed class ExportForm : BaseUserControl
{
    internal LabelX titleLabel = new LabelX();
    internal LabelX folderLabel = new LabelX();
    internal LabelX formatLabel = new LabelX();
    internal ButtonX exportButton = new ButtonX();

    public ExportForm()
    {
        Text = "Export";
        titleLabel.Text = "Export";
        titleLabel.SetBounds(12, 8, 460, 22);
        folderLabel.Text = "Folder:";
        folderLabel.SetBounds(24, 36, 200, 20);
        formatLabel.Text = "Format:";
        formatLabel.SetBounds(24, 62, 200, 20);
        exportButton.Text = "Export";
        exportButton.SetBounds(384, 90, 88, 24);
        Controls.AddRange(new Control[] { titleLabel, folderLabel, formatLabel, exportButton });
        Size = new Size(484, 120);
        ResourceLocalizer.ApplyControlTranslations(this);
    }
}
