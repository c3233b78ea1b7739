// Single-page editors of the token-based accounts (Facebook, Twitter, Microsoft Calendar) that AccountEditor shows.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

/// <summary>Description plus the shared account settings; Test signs in on a copy and keeps the tokens it got.</summary>
internal abstract class TokenAccountPage : BaseUserControl
{
    private readonly Account account;
    private readonly AccountSettingsPanel2 settingsPanel = new AccountSettingsPanel2();
    private readonly TextBoxX descriptionBox = new TextBoxX();
    protected int bottom;

    protected TokenAccountPage(Account editedAccount, string title)
    {
        account = editedAccount;
        Text = title;
        LabelX titleLabel = new LabelX();
        titleLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountSettings, false);
        titleLabel.Font = new Font(Font, FontStyle.Bold);
        titleLabel.SetBounds(12, 8, 462, 22);
        LabelX descriptionLabel = new LabelX();
        descriptionLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountDescription, false);
        descriptionLabel.SetBounds(24, 36, 218, 20);
        descriptionBox.SetBounds(248, 37, 212, 20);
        descriptionBox.MaxLength = 50;
        descriptionBox.Text = editedAccount.Description;
        settingsPanel.Location = new Point(0, 63);
        settingsPanel.LoadAccount(editedAccount, () => account.Clone(), tested => account.CopyFromClone(tested));
        Controls.AddRange(new Control[] { titleLabel, descriptionLabel, descriptionBox, settingsPanel });
        bottom = settingsPanel.Bottom + 4;
        Size = new Size(settingsPanel.Width + 12, bottom);
    }

    protected AccountSettingsData CollectSettings()
    {
        AccountSettingsData settings = settingsPanel.CollectSettings();
        settings.SetDescription(descriptionBox.Text);
        return settings;
    }

    protected void AddRow(Control control, int left, int width)
    {
        control.SetBounds(left, bottom, width, 20);
        Controls.Add(control);
    }

    protected void NextRow()
    {
        bottom += 26;
        Size = new Size(settingsPanel.Width + 12, bottom + 4);
    }

    public override bool IsPresentable()
    {
        string error = null;
        if (descriptionBox.Text.Trim().Length == 0)
        {
            error = LStrings.ErrorNotAllFields;
        }
        else if (!MainApplicationContext.GetInstance().GetAlertManager().IsDescriptionUnique(descriptionBox.Text, account.ID))
        {
            error = LStrings.ErrorDescExists;
        }
        if (error != null)
        {
            MessageDialogs.ShowError(ResourceLocalizer.Translate(error, false), null);
        }
        return error == null;
    }
}

internal sealed class FacebookAccountForm : TokenAccountPage
{
    private readonly CheckBoxX[] eventChecks;
    private static readonly FacebookEventType[] EventTypes =
    {
        FacebookEventType.Notification, FacebookEventType.Message, FacebookEventType.FriendRequest, FacebookEventType.Stream
    };

    public FacebookAccountForm(FacebookAccount account) : base(account, ResourceLocalizer.Translate(LStrings.FacebookAccount, false))
    {
        LabelX eventsLabel = new LabelX();
        eventsLabel.Text = ResourceLocalizer.Translate(LStrings.IncludeEventTypes, false) + ":";
        AddRow(eventsLabel, 24, 440);
        NextRow();
        string[] names =
        {
            ResourceLocalizer.Translate(LStrings.Notification, false), ResourceLocalizer.Translate(LStrings.Message, false),
            ResourceLocalizer.Translate(LStrings.FacebookNewFriendRequest, false), ResourceLocalizer.Translate(LStrings.FacebookStreamUpdate, false)
        };
        eventChecks = new CheckBoxX[EventTypes.Length];
        for (int i = 0; i < EventTypes.Length; i++)
        {
            eventChecks[i] = new CheckBoxX();
            eventChecks[i].Text = names[i];
            eventChecks[i].Checked = (account.EventTypes & EventTypes[i]) != 0;
            AddRow(eventChecks[i], i % 2 == 0 ? 36 : 248, 206);
            if (i % 2 == 1)
            {
                NextRow();
            }
        }
        ResourceLocalizer.ApplyControlTranslations(this);
    }

    public AccountSettingsData GetEditedSettings()
    {
        return CollectSettings();
    }

    public FacebookEventType GetSelectedEventTypes()
    {
        FacebookEventType types = FacebookEventType.None;
        for (int i = 0; i < EventTypes.Length; i++)
        {
            if (eventChecks[i].Checked)
            {
                types |= EventTypes[i];
            }
        }
        return types;
    }
}

internal sealed class TwitterAccountEditor : TokenAccountPage
{
    private readonly IntegerInput maxItemsInput = new IntegerInput();

    public TwitterAccountEditor(TwitterAccount account) : base(account, ResourceLocalizer.Translate(LStrings.TwitterAccount, false))
    {
        LabelX maxItemsLabel = new LabelX();
        maxItemsLabel.Text = ResourceLocalizer.Translate(LStrings.Items, false) + ":";
        AddRow(maxItemsLabel, 24, 218);
        maxItemsInput.MinValue = 1;
        maxItemsInput.MaxValue = 200;
        maxItemsInput.ShowUpDown = true;
        maxItemsInput.Value = account.MaxItems > 0 ? account.MaxItems : 20;
        AddRow(maxItemsInput, 248, 64);
        NextRow();
    }

    public string GetDescription()
    {
        return CollectSettings().GetDescription();
    }

    public bool IsEnabled()
    {
        return CollectSettings().GetEnabled();
    }

    public bool GetDisableNotifications()
    {
        return CollectSettings().GetDisableNotifications();
    }

    public int GetThemeId()
    {
        return CollectSettings().GetThemeId();
    }

    public bool UseCustomUpdateInterval()
    {
        return CollectSettings().GetUseCustomUpdateInterval();
    }

    public int GetUpdateInterval()
    {
        return CollectSettings().GetUpdateInterval();
    }

    public bool ShowInNotificationArea()
    {
        return CollectSettings().GetShowInNotificationArea();
    }

    public bool IncludeInTotalUnreadCount()
    {
        return CollectSettings().GetIncludeInTotalUnreadCount();
    }

    public int GetMaxItems()
    {
        return maxItemsInput.Value;
    }
}

internal sealed class MicrosoftCalendarAccountSettingsForm : TokenAccountPage
{
    public MicrosoftCalendarAccountSettingsForm(MicrosoftCalendarAccount account) : base(account, ResourceLocalizer.Translate(LStrings.MicrosoftCalendarAccount, false))
    {
    }

    public AccountSettingsData GetSettings()
    {
        return CollectSettings();
    }
}
