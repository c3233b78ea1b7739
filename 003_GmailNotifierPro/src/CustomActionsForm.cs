// Options page "Custom actions": notification rules and custom commands, kept in GNconfig.Data.CustomActionList.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class CustomActionsForm : BaseUserControl
{
    private List<CustomAction> actions = new List<CustomAction>();
    private readonly ListBox actionList = new ListBox();
    private readonly ButtonX editButton = new ButtonX();
    private readonly ButtonX removeButton = new ButtonX();

    public CustomActionsForm()
    {
        Text = ResourceLocalizer.Translate(LStrings.CustomActions, false);
        LabelX titleLabel = new LabelX();
        titleLabel.Text = ResourceLocalizer.Translate(LStrings.CustomActions, false);
        titleLabel.Font = new Font(Font, FontStyle.Bold);
        titleLabel.SetBounds(12, 8, 460, 22);
        actionList.SetBounds(12, 36, 330, 250);
        actionList.SelectedIndexChanged += (sender, e) => UpdateButtons();
        actionList.DoubleClick += (sender, e) => EditSelected();
        ButtonX addRuleButton = CreateButton(ResourceLocalizer.Translate(LStrings.OnNotification, false), 36);
        addRuleButton.Click += (sender, e) => AddAction(new NotificationAction());
        ButtonX addCommandButton = CreateButton(ResourceLocalizer.Translate(LStrings.CustomCommand, false), 66);
        addCommandButton.Click += (sender, e) => AddAction(new CommandAction());
        SetupButton(editButton, ResourceLocalizer.Translate(LStrings.Edit, false), 106);
        editButton.Click += (sender, e) => EditSelected();
        SetupButton(removeButton, ResourceLocalizer.Translate(LStrings.Remove, false), 136);
        removeButton.Click += (sender, e) =>
        {
            actions.RemoveAt(actionList.SelectedIndex);
            FillList(-1);
        };
        Controls.AddRange(new Control[] { titleLabel, actionList, addRuleButton, addCommandButton, editButton, removeButton });
        Size = new Size(484, 300);
    }

    public override void LoadSettings()
    {
        actions = GNconfig.Data.CustomActionList.ConvertAll(a => a.Clone());
        FillList(-1);
    }

    public override void PrepareDisplay()
    {
        GNconfig.Data.CustomActionList = actions;
    }

    private ButtonX CreateButton(string text, int top)
    {
        ButtonX button = new ButtonX();
        SetupButton(button, text, top);
        return button;
    }

    private static void SetupButton(ButtonX button, string text, int top)
    {
        button.Text = text;
        button.ColorTable = eButtonColor.OrangeWithBackground;
        button.SetBounds(352, top, 120, 24);
    }

    private void FillList(int selected)
    {
        actionList.Items.Clear();
        foreach (CustomAction action in actions)
        {
            actionList.Items.Add(action.Description + " (" + ResourceLocalizer.Translate(action.GetActionName(), false) + ")");
        }
        actionList.SelectedIndex = selected < actionList.Items.Count ? selected : -1;
        UpdateButtons();
    }

    private void UpdateButtons()
    {
        editButton.Enabled = removeButton.Enabled = actionList.SelectedIndex >= 0;
    }

    private void AddAction(CustomAction action)
    {
        CustomAction edited = Edit(action);
        if (edited != null)
        {
            actions.Add(edited);
            FillList(actions.Count - 1);
        }
    }

    private void EditSelected()
    {
        int index = actionList.SelectedIndex;
        if (index < 0)
        {
            return;
        }
        CustomAction edited = Edit(actions[index]);
        if (edited != null)
        {
            actions[index] = edited;
            FillList(index);
        }
    }

    /// <summary>Shows the action's editor; the edited action, or null when cancelled.</summary>
    private CustomAction Edit(CustomAction action)
    {
        NotificationAction notificationAction = action as NotificationAction;
        if (notificationAction != null)
        {
            OnNotificationEditor editor = new OnNotificationEditor(notificationAction);
            return NotifierPageDialog.ShowPageDialog(GetAttachedContext(), editor, false, true, true) == DialogResult.OK ? editor.BuildAction() : null;
        }
        CustomCommandForm commandEditor = new CustomCommandForm((CommandAction)action);
        return NotifierPageDialog.ShowPageDialog(GetAttachedContext(), commandEditor, false, true, true) == DialogResult.OK ? commandEditor.BuildCommandAction() : null;
    }
}
