/*
 * Static helpers that style DotNetBar and AdvTree controls. One sizes a node's child columns from
 * the tree's own columns. Two paint panels white unless a Metro theme with a non-white canvas is
 * active. One scales a photo to fill a panel's width or height and sets it as the panel's centered
 * background.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro.ColorTables;
using System.Drawing;

internal sealed class LayoutHelper {
    #region Methods

    public static void ConfigureNodeColumns(Node node) {
        // Child columns are created only on the first call, so repeated calls just recompute the
        // widths.
        if (node.NodesColumns.Count == 0) {
            DevComponents.AdvTree.ColumnHeader ch1 = new DevComponents.AdvTree.ColumnHeader();
            node.NodesColumnsHeaderVisible = false;
            node.NodesColumns.Add(ch1);
            DevComponents.AdvTree.ColumnHeader ch2 = new DevComponents.AdvTree.ColumnHeader();
            node.NodesColumnsHeaderVisible = false;
            node.NodesColumns.Add(ch2);
        }

        // The first child column spans tree columns 0 and 1, minus the indent and the expand
        // width, plus 1. Example: widths 200 and 100, indent 16, expand width 12 give 273. The
        // tree needs at least three columns.
        node.NodesColumns[0].Width.Absolute = node.TreeControl.Columns[0].Width.Absolute + node.TreeControl.Columns[1].Width.Absolute - node.TreeControl.Indent - node.TreeControl.ExpandWidth + 1;
        node.NodesColumns[1].Width.Absolute = node.TreeControl.Columns[2].Width.Absolute;

    }

    public static void ApplyPanelStyle(DevComponents.DotNetBar.PanelEx panel) {
        if (StyleManager.Style == eStyle.Metro) {
            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            Color color = parameters.CanvasColor;

            // Compares ARGB values because Color equality also compares names. A non-white Metro
            // canvas makes the panel follow the theme's panel background.
            if (color.ToArgb() != Color.White.ToArgb()) {
                panel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
                panel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground;
                return;
            }
        }

        panel.Style.BackColor1.Color = Color.White;
        panel.Style.BackColor2.Color = Color.White;
        panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.WindowBackground;
        panel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.WindowBackground;
    }

    public static void ApplyItemPanelStyle(DevComponents.DotNetBar.ItemPanel panel) {
        if (StyleManager.Style == eStyle.Metro) {

            MetroColorGeneratorParameters parameters = StyleManager.MetroColorGeneratorParameters;
            Color color = parameters.CanvasColor;

            if (color.ToArgb() != Color.White.ToArgb()) {
                panel.BackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
                panel.BackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground;                    
                return;
            }
        }

        panel.BackgroundStyle.BackColor = Color.White;
        panel.BackgroundStyle.BackColor2 = Color.White;
        panel.BackgroundStyle.BackColorSchemePart = eColorSchemePart.WindowBackground;
        panel.BackgroundStyle.BackColor2SchemePart = eColorSchemePart.WindowBackground;
    }

    // draws a photo into a background panel
    public static void ApplyBackgroundImage(System.Drawing.Image photo, PanelEx panelex)
    {
        if (photo == null || panelex == null)
        {
            return;
        }

        bool full_height = false;
        int new_width = 0;
        int new_height = 0;
        int pos_x = 0;
        int pos_y = 0;

        float ratio_photo = (float)photo.Width / (float)photo.Height;
        float ratio_panelex = (float)panelex.Width / (float)panelex.Height;

        // A photo that is proportionally narrower than the panel is scaled to the panel's width
        // and centered vertically. Otherwise it is scaled to the panel's height and centered
        // horizontally.
        if (ratio_photo < ratio_panelex)
        {
            full_height = true;
        }

        if (full_height)
        {
            new_width = panelex.Width;
            // Example: a 400x400 photo in a 300x200 panel gives ratios 1 and 1.5, so width 300,
            // height 300 and pos_y = 100 - 150 = -50.
            new_height = (int)(photo.Height * ((float)panelex.Width / (float)photo.Width));
            pos_y = (panelex.Height / 2) - (new_height / 2);
        }
        else
        {
            new_width = (int)(photo.Width * ((float)panelex.Height / (float)photo.Height));
            new_height = panelex.Height;
            pos_x = (panelex.Width / 2) - (new_width / 2);
        }

        // The bitmap is the scaled size plus the offset, so a negative offset trims that many
        // pixels. In the example above the bitmap is 300x250 and the photo is drawn from y = -50,
        // cutting its top 50 rows.
        Bitmap bordered_photo = new Bitmap(new_width + pos_x, new_height + pos_y);
        bordered_photo.SetResolution(72.0F, 72.0F);
        using (System.Drawing.Graphics graphic = System.Drawing.Graphics.FromImage(bordered_photo))
        {
            graphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            graphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphic.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            graphic.DrawImage(photo, new Rectangle(pos_x, pos_y, new_width, new_height), 0, 0, photo.Width, photo.Height, GraphicsUnit.Pixel);
        }

        panelex.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
        panelex.Style.BackgroundImage = bordered_photo;           
    }

    #endregion Methods
}
