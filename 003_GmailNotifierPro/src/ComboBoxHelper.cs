// Fills the theme and account drop-downs of the editors and reads back the choice.
using System.Collections.Generic;
using DevComponents.DotNetBar.Controls;
using GmailNotifierPro;

internal static class ComboBoxHelper
{
    /// <summary>Lists the themes being edited, each with its preview, and selects themeId (else the first).</summary>
    public static void PopulateThemes(ComboBoxEx comboBox, int themeId)
    {
        ThemeProvider themes = MainApplicationContext.GetInstance().GetHotkeyManager();
        comboBox.Items.Clear();
        int selectedIndex = 0;
        foreach (Theme theme in themes.GetEditThemesSorted())
        {
            DevComponents.Editors.ComboItem item = new DevComponents.Editors.ComboItem();
            item.Text = theme.Name;
            item.Tag = theme;
            item.Image = themes.RenderThemePreview(theme, 12, 16);
            comboBox.Items.Add(item);
            if (theme.ID == themeId)
            {
                selectedIndex = comboBox.Items.Count - 1;
            }
        }
        if (comboBox.Items.Count > selectedIndex)
        {
            comboBox.SelectedIndex = selectedIndex;
        }
    }

    public static void SelectAccountTheme(ComboBoxEx comboBox, Account account)
    {
        PopulateThemes(comboBox, account.ThemeID);
    }

    public static int GetSelectedThemeId(ComboBoxEx comboBox)
    {
        DevComponents.Editors.ComboItem item = comboBox.SelectedItem as DevComponents.Editors.ComboItem;
        Theme theme = item == null ? null : item.Tag as Theme;
        return theme == null ? 0 : theme.ID;
    }

    public static ComboBinder<int> PopulateAccounts(ComboBoxEx comboBox)
    {
        List<ComboItem<int>> items = new List<ComboItem<int>>();
        foreach (Account account in MainApplicationContext.GetInstance().GetAlertManager().GetAccountsSorted())
        {
            items.Add(new ComboItem<int>(account.Description, account.ID));
        }
        return new ComboBinder<int>(comboBox, items.ToArray());
    }
}
