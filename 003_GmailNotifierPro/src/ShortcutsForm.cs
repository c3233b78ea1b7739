// Options page "Shortcuts" (global hot keys in GNconfig.Data.ShortcutList, registered by ShortcutManager) and its ShortcutEditor.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using Shortcut = GmailNotifierPro.Shortcut;

internal sealed class ShortcutsForm : BaseUserControl
{
    internal LabelX infoLabel = new LabelX();
    private List<Shortcut> shortcuts = new List<Shortcut>();
    private readonly ListView shortcutList = new ListView();
    private readonly ButtonX editButton = new ButtonX();
    private readonly ButtonX removeButton = new ButtonX();

    public ShortcutsForm()
    {
        Text = ResourceLocalizer.Translate(LStrings.ShortcutKeys, false);
        infoLabel.Text = ResourceLocalizer.Translate(LStrings.ShortcutKeys, false);
        infoLabel.Font = new Font(Font, FontStyle.Bold);
        infoLabel.SetBounds(12, 8, 460, 22);
        shortcutList.View = View.Details;
        shortcutList.FullRowSelect = true;
        shortcutList.HideSelection = false;
        shortcutList.MultiSelect = false;
        shortcutList.Columns.Add(ResourceLocalizer.Translate(LStrings.ShortcutKeys, false), 110);
        shortcutList.Columns.Add(ResourceLocalizer.Translate(LStrings.Action, false), 130);
        shortcutList.Columns.Add(ResourceLocalizer.Translate(LStrings.Account, false), 100);
        shortcutList.SetBounds(12, 36, 344, 250);
        shortcutList.SelectedIndexChanged += (sender, e) => UpdateButtons();
        shortcutList.DoubleClick += (sender, e) => EditSelected();
        ButtonX addButton = new ButtonX();
        SetupButton(addButton, ResourceLocalizer.Translate(LStrings.Add, false), 36);
        addButton.Click += (sender, e) =>
        {
            Shortcut shortcut = new Shortcut();
            shortcut.Action = new ShortcutAction();
            if (Edit(shortcut))
            {
                shortcuts.Add(shortcut);
                FillList(shortcuts.Count - 1);
            }
        };
        SetupButton(editButton, ResourceLocalizer.Translate(LStrings.Edit, false), 66);
        editButton.Click += (sender, e) => EditSelected();
        SetupButton(removeButton, ResourceLocalizer.Translate(LStrings.Remove, false), 96);
        removeButton.Click += (sender, e) =>
        {
            shortcuts.RemoveAt(SelectedIndex());
            FillList(-1);
        };
        Controls.AddRange(new Control[] { infoLabel, shortcutList, addButton, editButton, removeButton });
        Size = new Size(484, 300);
    }

    public override void LoadSettings()
    {
        shortcuts = GNconfig.Data.ShortcutList.ConvertAll(Copy);
        FillList(-1);
    }

    /// <summary>Writes the edits into the registered shortcuts and lets ShortcutManager (re)register them.</summary>
    public override void PrepareDisplay()
    {
        List<Shortcut> result = new List<Shortcut>();
        foreach (Shortcut edited in shortcuts)
        {
            Shortcut original = GNconfig.Data.ShortcutList.Find(s => s.ID != 0 && s.ID == edited.ID);
            if (original == null)
            {
                result.Add(edited);
                continue;
            }
            original.IsKeyModified = original.Keys != edited.Keys;
            original.Keys = edited.Keys;
            original.Action = edited.Action;
            result.Add(original);
        }
        ShortcutManager manager = MainApplicationContext.GetInstance().GetInboxWatcher();
        if (manager != null)
        {
            manager.ReplaceShortcuts(result);
        }
        else
        {
            GNconfig.Data.ShortcutList = result;
        }
    }

    private static Shortcut Copy(Shortcut shortcut)
    {
        Shortcut copy = new Shortcut();
        copy.ID = shortcut.ID;
        copy.Keys = shortcut.Keys;
        copy.Action = new ShortcutAction();
        copy.Action.Type = shortcut.Action.Type;
        copy.Action.param1 = shortcut.Action.param1;
        return copy;
    }

    private static void SetupButton(ButtonX button, string text, int top)
    {
        button.Text = text;
        button.ColorTable = eButtonColor.OrangeWithBackground;
        button.SetBounds(364, top, 108, 24);
    }

    private int SelectedIndex()
    {
        return shortcutList.SelectedIndices.Count > 0 ? shortcutList.SelectedIndices[0] : -1;
    }

    private void FillList(int selected)
    {
        shortcutList.Items.Clear();
        foreach (Shortcut shortcut in shortcuts)
        {
            shortcutList.Items.Add(new ListViewItem(new string[]
            {
                ShortcutManager.FormatKeys(shortcut.Keys),
                ShortcutManager.GetActionName(shortcut),
                ShortcutManager.GetActionTargetName(shortcut, true)
            }));
        }
        if (selected >= 0 && selected < shortcutList.Items.Count)
        {
            shortcutList.Items[selected].Selected = true;
        }
        UpdateButtons();
    }

    private void UpdateButtons()
    {
        editButton.Enabled = removeButton.Enabled = SelectedIndex() >= 0;
    }

    private void EditSelected()
    {
        int index = SelectedIndex();
        if (index >= 0 && Edit(shortcuts[index]))
        {
            FillList(index);
        }
    }

    private bool Edit(Shortcut shortcut)
    {
        ShortcutEditor editor = new ShortcutEditor(shortcut);
        if (NotifierPageDialog.ShowPageDialog(GetAttachedContext(), editor, false, true, true) != DialogResult.OK)
        {
            return false;
        }
        editor.ApplyTo(shortcut);
        return true;
    }
}

/// <summary>Edits one shortcut: the keys (pressed in the key box), the action and, for account actions, the account.</summary>
internal sealed class ShortcutEditor : BaseUserControl
{
    private Keys keys;
    private readonly TextBoxX keysBox = new TextBoxX();
    private readonly ComboBoxEx actionBox = new ComboBoxEx();
    private readonly ComboBoxEx accountBox = new ComboBoxEx();
    private readonly ComboBinder<ShortcutActionType> actionItems;
    private readonly ComboBinder<int> accountItems;

    public ShortcutEditor(Shortcut shortcut)
    {
        Text = ResourceLocalizer.Translate(LStrings.ShortcutKeyProperties, false);
        LabelX infoLabel = CreateLabel(ResourceLocalizer.Translate(LStrings.ShortcutKeyInfo, false), 12);
        keysBox.ReadOnly = true;
        keysBox.SetBounds(200, 12, 250, 20);
        keysBox.KeyDown += OnKeysDown;
        LabelX actionLabel = CreateLabel(ResourceLocalizer.Translate(LStrings.Action, false), 40);
        actionBox.DropDownStyle = ComboBoxStyle.DropDownList;
        actionBox.SetBounds(200, 40, 250, 20);
        List<ComboItem<ShortcutActionType>> items = new List<ComboItem<ShortcutActionType>>();
        foreach (ShortcutBinding binding in ShortcutManager.AllActions)
        {
            items.Add(new ComboItem<ShortcutActionType>(binding.GetArgument(), binding.GetActionType()));
        }
        actionItems = new ComboBinder<ShortcutActionType>(actionBox, items.ToArray());
        actionBox.SelectedIndexChanged += (sender, e) => UpdateAccountBox();
        LabelX accountLabel = CreateLabel(ResourceLocalizer.Translate(LStrings.Account, false), 68);
        accountBox.DropDownStyle = ComboBoxStyle.DropDownList;
        accountBox.SetBounds(200, 68, 250, 20);
        accountItems = ComboBoxHelper.PopulateAccounts(accountBox);
        Controls.AddRange(new Control[] { infoLabel, keysBox, actionLabel, actionBox, accountLabel, accountBox });
        Size = new Size(462, 100);
        keys = shortcut.Keys;
        keysBox.Text = ShortcutManager.FormatKeys(keys);
        actionItems.SelectValue(shortcut.Action.Type);
        int accountId;
        if (int.TryParse(shortcut.Action.param1, out accountId))
        {
            accountItems.SelectValue(accountId);
        }
        UpdateAccountBox();
    }

    public void ApplyTo(Shortcut shortcut)
    {
        shortcut.Keys = keys;
        shortcut.Action = new ShortcutAction();
        shortcut.Action.Type = actionItems.GetSelectedValue();
        if (ShortcutManager.GetActionTargetKind(shortcut.Action.Type) == ActionParamKind.ent_Account)
        {
            shortcut.Action.param1 = accountItems.GetSelectedValue().ToString();
        }
    }

    public override bool IsPresentable()
    {
        Keys key = keys & Keys.KeyCode;
        if (key == Keys.None || key == Keys.ControlKey || key == Keys.ShiftKey || key == Keys.Menu
            || (ShortcutManager.GetActionTargetKind(actionItems.GetSelectedValue()) == ActionParamKind.ent_Account && accountBox.Items.Count == 0))
        {
            MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorNotAllFields, false), null);
            return false;
        }
        return true;
    }

    private LabelX CreateLabel(string text, int top)
    {
        LabelX label = new LabelX();
        label.Text = text;
        label.SetBounds(12, top, 180, 20);
        return label;
    }

    private void OnKeysDown(object sender, KeyEventArgs e)
    {
        e.SuppressKeyPress = true;
        keys = e.KeyData;
        keysBox.Text = ShortcutManager.FormatKeys(keys);
    }

    private void UpdateAccountBox()
    {
        accountBox.Enabled = ShortcutManager.GetActionTargetKind(actionItems.GetSelectedValue()) == ActionParamKind.ent_Account;
    }
}
