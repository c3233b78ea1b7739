/*
 * Builds and maintains a context menu of mail and account actions, hosted in a drop-down button, a
 * parent menu item or a ribbon bar. The menu is built with BuildMenu, which adds the fixed items,
 * wires their clicks and empties the selection. Each later BindSelection stores the new selection,
 * rebuilds the custom-action items, and turns the combined feature flags into each item's Enabled,
 * Visible and tooltip state. Click handlers pass the current selection to the command handler,
 * mostly wrapped in the busy flag. Two actions also set the skip-refresh flag. Both flags can be
 * read by other code through their getters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using GmailNotifierPro;
using Properties = GmailNotifierPro.Properties;


internal sealed class MailActionMenu
{
    /// <summary>
    /// The three host fields come from the constructors, and each constructor sets only one of
    /// them. AddItem, RemoveItem and ClearItems check them in the order button, item, ribbon bar
    /// and use the first one that is not null.
    /// </summary>
    private ButtonX parentButton;
    private ButtonItem parentItem;
    private ButtonX openButton;
    private RibbonBar ribbonBar;
    /// <summary>
    /// The providers that item clicks act on. It is emptied at the end of BuildMenu and replaced on
    /// each BindSelection. Click handlers read this field when they run, so they always act on the
    /// latest bound selection.
    /// </summary>
    private FeatureProviderGroup selection;
    private AccountManager accountManager;
    private MailCommandHandler commandHandler;
    /// <summary>
    /// Features the caller asked to leave out, stored by BuildMenu. ApplyFeatures reads it again to
    /// force Open, NewMail and NotifyAgain hidden whatever the selection allows.
    /// </summary>
    private Features excludedFeatures;

    /// <summary>
    /// True while a command-handler call started from this menu is running. It is set before the
    /// call and cleared after it, so it is only visible to code that runs during that call.
    /// </summary>
    private bool busy;
    /// <summary>
    /// Raised only around MarkUnread and KeepUnread, so code that runs during those calls can tell
    /// that the change came from this menu.
    /// </summary>
    private bool skipRefresh;

    /// <summary>
    /// The fixed items are created once per instance and reused each time BuildMenu runs, so
    /// BuildMenu only has to clear the host and add them again.
    /// </summary>
    private ButtonItem openItem = new ButtonItem();
    private ButtonItem openInMainWindowItem = new ButtonItem();
    private ButtonItem replyItem = new ButtonItem();
    private ButtonItem replyAllItem = new ButtonItem();
    private ButtonItem forwardItem = new ButtonItem();
    private ButtonItem markReadItem = new ButtonItem();
    private ButtonItem markUnreadItem = new ButtonItem();
    private ButtonItem deleteItem = new ButtonItem();
    private ButtonItem newMailItem = new ButtonItem();
    private ButtonItem checkNowItem = new ButtonItem();
    private ButtonItem notifyAgainItem = new ButtonItem();
    private ButtonItem remindersItem = new ButtonItem();
    private ButtonItem attachmentsItem = new ButtonItem();
    private ButtonItem addStarItem = new ButtonItem();
    private ButtonItem removeStarItem = new ButtonItem();
    private ButtonItem markSpamItem = new ButtonItem();
    private ButtonItem archiveItem = new ButtonItem();
    private ButtonItem markAllReadItem = new ButtonItem();
    private ButtonItem markAllSpamItem = new ButtonItem();
    private ButtonItem archiveAllItem = new ButtonItem();
    private ButtonItem deleteAllItem = new ButtonItem();
    private ButtonItem ignoreItem = new ButtonItem();
    private ButtonItem viewItem = new ButtonItem();
    private ButtonItem printItem = new ButtonItem();
    private ButtonItem moveItem = new ButtonItem();
    private ButtonItem copyItem = new ButtonItem();
    private ButtonItem keepUnreadItem = new ButtonItem();
    /// <summary>
    /// Holds the items created from the configured custom actions, so that the next BindSelection
    /// can remove exactly those items from the host before building new ones.
    /// </summary>
    private List<ButtonItem> customActionItems = new List<ButtonItem>();

    /// <summary>
    /// The optional second button acts as a separate Open button. Its click is wired once here and
    /// opens the first provider of whatever selection is current when it is clicked. ApplyFeatures
    /// enables or disables it.
    /// </summary>
    public MailActionMenu(ButtonX a, ButtonX b = null)
    {
        this.parentButton = a;
        this.openButton = b;

        // Without a second button, SetOpenButtonEnabled does nothing and only the menu items
        // exist.
        if (b != null)
        {
            b.Click += delegate (object sender, EventArgs args)
            {
                OnOpenClick(sender, args);
            };
        }

        Initialize();
    }

    /// <summary>
    /// Hosts the menu as sub-items of an existing menu item. SetMenuEnabled then toggles that
    /// parent item.
    /// </summary>
    public MailActionMenu(ButtonItem a)
    {
        this.parentItem = a;

        Initialize();
    }

    /// <summary>
    /// Hosts the actions directly on a ribbon bar. SetMenuEnabled has no ribbon branch, so with
    /// this host only the individual items are enabled or disabled.
    /// </summary>
    public MailActionMenu(RibbonBar a)
    {
        this.ribbonBar = a;

        Initialize();
    }

    //---------------------------------------------------------------------
    public bool GetBusy()
    {
        return busy;
    }
    /// <summary>
    /// Wrapped around most command-handler calls below. Reply, reply-all, forward, open, check-now
    /// and notify-again do not set it.
    /// </summary>
    public void SetBusy(bool a)
    {
        busy = a;
    }
    public bool GetSkipRefresh()
    {
        return skipRefresh;
    }
    public void SetSkipRefresh(bool a)
    {
        skipRefresh = a;
    }
    /// <summary>
    /// Called by every constructor after the host field is set. It clears the busy flag and takes
    /// the account manager and command handler from the application context singleton, so that
    /// singleton must exist before a menu is created.
    /// </summary>
    private void Initialize()
    {
        SetBusy(false);
        accountManager = MainApplicationContext.GetInstance().GetAlertManager();
        commandHandler = MainApplicationContext.GetInstance().GetProfileSettings();
    }
    /// <summary>
    /// Puts an item on whichever host this instance has. With a ribbon bar host, the item is
    /// switched to image-and-text style and un-bolded. That also clears the bold that BuildMenu
    /// sets on the preferred Open item before adding it.
    /// </summary>
    private void AddItem(ButtonItem a)
    {
        if (parentButton != null)
        {
            parentButton.SubItems.Add(a);
        }
        else if (parentItem != null)
        {
            parentItem.SubItems.Add(a);
        }
        else if (ribbonBar != null)
        {
            a.ButtonStyle = eButtonStyle.ImageAndText;
            a.FontBold = false;
            ribbonBar.Items.Add(a);
        }
    }
    /// <summary>
    /// Used only for custom-action items. It mirrors AddItem's host order, so an item is removed
    /// from the same collection it was added to.
    /// </summary>
    private void RemoveItem(ButtonItem a)
    {
        if (parentButton != null)
        {
            parentButton.SubItems.Remove(a);
        }
        else if (parentItem != null)
        {
            parentItem.SubItems.Remove(a);
        }
        else if (ribbonBar != null)
        {
            ribbonBar.Items.Remove(a);
        }
    }
    /// <summary>
    /// Empties the host collection completely. It removes custom-action items as well as the fixed
    /// ones.
    /// </summary>
    private void ClearItems()
    {
        if (parentButton != null)
        {
            parentButton.SubItems.Clear();
        }
        else if (parentItem != null)
        {
            parentItem.SubItems.Clear();
        }
        else if (ribbonBar != null)
        {
            ribbonBar.Items.Clear();
        }
    }
    /// <summary>
    /// Takes the features to exclude and rebuilds the whole menu in a fixed order. Groups are
    /// separated by BeginGroup: open, attachments, reply, star, read state, spam, archive, delete,
    /// move/copy, view/print, check/notify, new mail, reminders, the whole-account actions, then
    /// ignore. BindSelection must be called afterwards to give the items their enabled and visible
    /// state and a real selection.
    /// </summary>
    public void BuildMenu(Features a)
    {
        // Clearing first means a second BuildMenu call does not leave duplicate items on the host.
        ClearItems();

        // Saved so that ApplyFeatures can hide excluded items later, even though most items below
        // are added regardless of the exclusion set.
        excludedFeatures = a;

        // Only the two open items are kept off the host when excluded. Every other item is always
        // added and is hidden later through Visible.
        if (!EnumExtensions.ContainsFlagValue(a, Features.Open))
        {
            // The open item that matches the configured open-in preference is shown bold. For
            // example, when the preference is the web browser, this item is bold and the
            // main-window item is not.
            openItem.FontBold = GNconfig.Data.PreferencesPopup.OpenIn == OpenIn.WebBrowser;
            openItem.Text = ResourceLocalizer.Translate(Properties.LStrings.OpenBtn, false);
            openItem.Click += OnOpenClick;
            AddItem(openItem);
        }
        if (!EnumExtensions.ContainsFlagValue(a, Features.OpenInMainWindow))
        {
            openInMainWindowItem.FontBold = GNconfig.Data.PreferencesPopup.OpenIn == OpenIn.GmailNotifierPro;
            openInMainWindowItem.Text = ResourceLocalizer.Translate(Properties.LStrings.OpenInGmailNotifierPro, false);
            openInMainWindowItem.Click += OnOpenInMainWindowClick;
            AddItem(openInMainWindowItem);
        }
        // Attachments
        attachmentsItem.Text = ResourceLocalizer.Translate(Properties.LStrings.ViewAttachmentsBtn, false);
        attachmentsItem.Click += OnAttachmentsClick;
        attachmentsItem.Image = ImageResources.ResourceBitmap008();
        AddItem(attachmentsItem);

        // Reply
        replyItem.BeginGroup = true;
        replyItem.Text = ResourceLocalizer.Translate(Properties.LStrings.ReplyBtn, false);
        replyItem.Shortcuts.Clear();
        replyItem.Shortcuts.Add(eShortcut.CtrlE);
        // Reply runs without the busy flag, unlike star, read and spam, which are wrapped in
        // SetBusy(true) and SetBusy(false).
        replyItem.Click += delegate (object sender, EventArgs args) { commandHandler.Reply(selection); };
        replyItem.Image = ImageResources.ResourceBitmap106();
        AddItem(replyItem);

        // Reply to All
        replyAllItem.Text = ResourceLocalizer.Translate(Properties.LStrings.ReplyAllBtn, false);
        replyAllItem.Shortcuts.Clear();
        replyAllItem.Shortcuts.Add(eShortcut.CtrlA);
        replyAllItem.Click += OnReplyAllClick;
        replyAllItem.Image = ImageResources.ResourceBitmap107();
        AddItem(replyAllItem);

        // Forward
        forwardItem.Text = ResourceLocalizer.Translate(Properties.LStrings.ForwardBtn, false);
        forwardItem.Shortcuts.Clear();
        forwardItem.Shortcuts.Add(eShortcut.CtrlF);
        forwardItem.Click += OnForwardClick;
        forwardItem.Image = ImageResources.ResourceBitmap102();
        AddItem(forwardItem);

        // Star
        addStarItem.BeginGroup = true;
        addStarItem.Text = ResourceLocalizer.Translate(Properties.LStrings.AddStarBtn, false);
        addStarItem.Shortcuts.Clear();
        addStarItem.Shortcuts.Add(eShortcut.CtrlS);
        addStarItem.Click += delegate (object sender, EventArgs args)
        {
            SetBusy(true);

            commandHandler.AddStar(selection);

            SetBusy(false);
        };
        addStarItem.Image = ImageResources.ResourceBitmap151();
        AddItem(addStarItem);

        // Remove Star
        removeStarItem.BeginGroup = true;
        removeStarItem.Text = ResourceLocalizer.Translate(Properties.LStrings.RemoveStarBtn, false);
        removeStarItem.Shortcuts.Clear();
        removeStarItem.Shortcuts.Add(eShortcut.CtrlT);
        removeStarItem.Click += delegate (object sender, EventArgs args)
        {
            SetBusy(true);

            commandHandler.RemoveStar(selection);

            SetBusy(false);
        };
        removeStarItem.Image = ImageResources.ResourceBitmap152();
        AddItem(removeStarItem);

        // Mark Read / Mark Unread
        markReadItem.BeginGroup = true;
        markReadItem.Text = ResourceLocalizer.Translate(Properties.LStrings.MarkReadBtn, false);
        markReadItem.Click += delegate (object sender, EventArgs args)
        {
            SetBusy(true);

            commandHandler.MarkRead(selection);

            SetBusy(false);
        };
        markReadItem.Shortcuts.Clear();
        markReadItem.Shortcuts.Add(eShortcut.CtrlR);
        markReadItem.Image = ImageResources.ResourceBitmap112();
        AddItem(markReadItem);

        markUnreadItem.BeginGroup = true;
        markUnreadItem.Text = ResourceLocalizer.Translate(Properties.LStrings.MarkUnreadBtn, false);
        markUnreadItem.Click += OnMarkUnreadClick;
        markUnreadItem.Shortcuts.Clear();
        markUnreadItem.Shortcuts.Add(eShortcut.CtrlU);
        markUnreadItem.Image = ImageResources.ResourceBitmap114();
        AddItem(markUnreadItem);

        keepUnreadItem.Text = ResourceLocalizer.Translate(Properties.LStrings.KeepUnread, false);
        keepUnreadItem.Click += OnKeepUnreadClick;
        keepUnreadItem.Image = ImageResources.ResourceBitmap093();
        AddItem(keepUnreadItem);

        // Mark Spam
        markSpamItem.Text = ResourceLocalizer.Translate(Properties.LStrings.MarkSpamBtn, false);
        markSpamItem.Click += delegate (object sender, EventArgs args)
        {
            SetBusy(true);

            commandHandler.ConfirmAndMarkSpam(selection);

            SetBusy(false);
        };
        markSpamItem.Shortcuts.Clear();
        markSpamItem.Shortcuts.Add(eShortcut.CtrlP);
        markSpamItem.Image = ImageResources.ResourceBitmap113();
        AddItem(markSpamItem);

        // Archive / Delete
        archiveItem.Text = ResourceLocalizer.Translate(Properties.LStrings.ArchiveBtn, false);
        archiveItem.Click += OnArchiveClick;
        archiveItem.Shortcuts.Add(eShortcut.CtrlH);
        archiveItem.Image = ImageResources.ResourceBitmap099();
        AddItem(archiveItem);

        deleteItem.Text = ResourceLocalizer.Translate(Properties.LStrings.DeleteBtn, false);
        deleteItem.Click += OnDeleteClick;
        deleteItem.Shortcuts.Clear();
        deleteItem.Shortcuts.Add(eShortcut.Del);
        deleteItem.Image = ImageResources.ResourceBitmap101();
        AddItem(deleteItem);

        // Move / Copy
        moveItem.BeginGroup = true;
        // Move, Copy and View get the same decoded suffix appended after their translated labels.
        moveItem.Text = ResourceLocalizer.Translate(Properties.LStrings.MoveBtn, false) + StringDecoder.Decode(-870389218);
        moveItem.Click += delegate (object sender, EventArgs args)
        {
            SetBusy(true);

            commandHandler.MoveTo(selection);

            SetBusy(false);
        };
        moveItem.Image = ImageResources.ResourceBitmap103();
        AddItem(moveItem);

        copyItem.Text = ResourceLocalizer.Translate(Properties.LStrings.CopyBtn, false) + StringDecoder.Decode(-870389218);
        copyItem.Click += OnCopyClick;
        copyItem.Image = ImageResources.ResourceBitmap100();
        AddItem(copyItem);

        // View / Print
        viewItem.Text = ResourceLocalizer.Translate(Properties.LStrings.ViewBtn, false) + StringDecoder.Decode(-870389218);
        viewItem.Click += OnViewClick;
        viewItem.Image = ImageResources.ResourceBitmap030();
        AddItem(viewItem);

        printItem.Text = ResourceLocalizer.Translate(Properties.LStrings.PrintBtn, false);
        printItem.Click += OnPrintClick;
        printItem.Image = ImageResources.ResourceBitmap129();
        AddItem(printItem);

        // Check Now / Notify Again
        checkNowItem.BeginGroup = true;
        checkNowItem.Text = ResourceLocalizer.Translate(Properties.LStrings.CheckAccountNowBtn, false);
        checkNowItem.Click += delegate (object sender, EventArgs args)
        {
            // Queues a check for each provider in the selection. Each provider is cast with 'as
            // Account', so the value passed is null for one that is not an Account.
            foreach (IFeatureProvider provider in selection)
            {
                MainApplicationContext.GetInstance().GetPopupNotifier().QueueCheck(provider as Account, true);
            }
        };
        checkNowItem.Image = ImageResources.ResourceBitmap015();
        AddItem(checkNowItem);

        notifyAgainItem.Text = ResourceLocalizer.Translate(Properties.LStrings.ClickActionNotifyAgain, false);
        notifyAgainItem.Click += OnNotifyAgainClick;
        notifyAgainItem.Image = ImageResources.ResourceBitmap124();
        AddItem(notifyAgainItem);

        // New Mail / Calendar
        newMailItem.BeginGroup = true;
        newMailItem.Text = ResourceLocalizer.Translate(Properties.LStrings.ComposeNewMailBtn, false);
        newMailItem.Click += OnNewMailClick;
        newMailItem.Image = ImageResources.ResourceBitmap104();
        AddItem(newMailItem);

        remindersItem.Text = ResourceLocalizer.Translate(Properties.LStrings.CalendarReminders, false);
        remindersItem.Click += OnRemindersClick;
        remindersItem.Image = ImageResources.ResourceBitmap139();
        AddItem(remindersItem);

        // All functions
        markAllReadItem.BeginGroup = true;
        markAllReadItem.Text = ResourceLocalizer.Translate(Properties.LStrings.AllMarkReadBtn, false);
        markAllReadItem.Click += delegate (object sender, EventArgs args)
        {
            SetBusy(true);

            commandHandler.MarkAllRead(selection);

            SetBusy(false);
        };
        markAllReadItem.Image = ImageResources.ResourceBitmap112();
        AddItem(markAllReadItem);

        markAllSpamItem.Text = ResourceLocalizer.Translate(Properties.LStrings.AllMarkSpamBtn, false);
        markAllSpamItem.Click += OnMarkAllSpamClick;
        markAllSpamItem.Image = ImageResources.ResourceBitmap113();
        AddItem(markAllSpamItem);

        archiveAllItem.Text = ResourceLocalizer.Translate(Properties.LStrings.AllArchiveBtn, false);
        archiveAllItem.Click += delegate (object sender, EventArgs args)
        {
            SetBusy(true);

            commandHandler.ArchiveAccountItems(selection);

            SetBusy(false);
        };
        archiveAllItem.Image = ImageResources.ResourceBitmap099();
        AddItem(archiveAllItem);

        deleteAllItem.Text = ResourceLocalizer.Translate(Properties.LStrings.AllDeleteBtn, false);
        deleteAllItem.Click += delegate (object sender, EventArgs args)
        {
            SetBusy(true);

            commandHandler.ConfirmAndDeleteAccountItems(selection);

            SetBusy(false);
        };
        deleteAllItem.Image = ImageResources.ResourceBitmap101();
        AddItem(deleteAllItem);

        // Ignore
        ignoreItem.BeginGroup = true;
        ignoreItem.Text = ResourceLocalizer.Translate(Properties.LStrings.Ignore, false);
        ignoreItem.Click += delegate (object sender, EventArgs args)
        {
            SetBusy(true);

            commandHandler.IgnoreDocument(selection);

            SetBusy(false);
        };
        ignoreItem.Image = ImageResources.ResourceBitmap084();
        AddItem(ignoreItem);

        // The selection is reset to an empty group after the items are wired. Until BindSelection
        // runs, handlers that loop over the selection do nothing, and handlers that read the first
        // provider get whatever an empty group returns.
        selection = new FeatureProviderGroup();
    }
    /// <summary>
    /// Disables the whole drop-down or parent item when ApplyFeatures finds nothing visible, so an
    /// empty menu cannot be opened.
    /// </summary>
    private void SetMenuEnabled(bool a)
    {
        if (parentButton != null)
        {
            parentButton.Enabled = a;
        }
        else if (parentItem != null)
        {
            parentItem.Enabled = a;
        }
    }
    /// <summary>
    /// Keeps the separate Open button in step with the Open feature after filtering.
    /// </summary>
    private void SetOpenButtonEnabled(bool a)
    {
        if (openButton != null)
        {
            openButton.Enabled = a;
        }
    }
    /// <summary>
    /// Returns whether any fixed item is visible. Feature flags are combined from the passed group
    /// before any substitution, so a folder still contributes its own flags. After that, a folder
    /// is replaced by its account in the stored selection.
    /// </summary>
    public bool BindSelection(FeatureProviderGroup a)
    {
        Features enabledFeatures = a.CombineEnabledFeatures();
        Features visibleFeatures = a.CombineVisibleFeatures();

        // For a folder, the stored selection becomes a new group that holds the folder's account
        // (looked up by the folder's account ID) and is named after the folder. Account-level
        // commands then act on that account.
        if (a.GetFirstProvider() is MailFolder)
        {
            selection = new FeatureProviderGroup();
            var folder = a.GetFirstProvider() as MailFolder;
            selection.SetGroupName(folder.Name);
            var account = accountManager.GetAccount(folder.GetAccountID()) as AdvMailAccount;
            selection.Add(account);
        }
        else
        {
            selection = a;
        }

        // Open implies OpenInMainWindow. For example, enabled = Open | Reply becomes Open | Reply
        // | OpenInMainWindow, and the same is done for the visible set.
        if (EnumExtensions.ContainsFlagValue(enabledFeatures, Features.Open))
        {
            enabledFeatures |= Features.OpenInMainWindow;
        }

        if (EnumExtensions.ContainsFlagValue(visibleFeatures, Features.Open))
        {
            visibleFeatures |= Features.OpenInMainWindow;
        }

        bool isImapItem = false;
        bool isAdvancedItem = false;

        // Custom actions
        foreach (ButtonItem item in customActionItems)
        {
            RemoveItem(item);
        }
        // Custom-action items from the previous binding are removed from the host and forgotten
        // before new ones are built, so they never pile up across selections.
        customActionItems.Clear();

        // With an empty selection, the open icon, the IMAP flags and the custom actions are all
        // skipped. Both flags stay false, which gives the IMAP-only tooltip.
        if (selection.Count > 0)
        {
            if (selection.GetFirstProvider() is Account)
            {
                openItem.Image = (selection.GetFirstProvider() as Account).GetSmallImage();
            }
            else if (selection.GetFirstProvider() is ItemInfo)
            {
                openItem.Image = (selection.GetFirstProvider() as ItemInfo).GetSmallImage();
            }

            // Both flags are taken from the first provider only, and only decide whether
            // ApplyFeatures sets the IMAP-only tooltip.
            isImapItem = AttachmentHelper.IsImapItem(selection.GetFirstProvider() as ItemInfo);
            isAdvancedItem = AttachmentHelper.IsAdvancedItem(selection.GetFirstProvider() as ItemInfo);

            AddCustomActions();
        }

        // Enabled state uses the application-filtered feature set. Visibility uses the unfiltered
        // set, so an item can be visible but disabled.
        return ApplyFeatures(AppController.FilterFeatures(enabledFeatures), visibleFeatures, isImapItem, isAdvancedItem);
    }
    /// <summary>
    /// Adds one item for each configured command action whose message-command steps are all allowed
    /// by the selection. It returns at once unless the first provider is an item, so accounts and
    /// folders never get custom actions.
    /// </summary>
    private void AddCustomActions()
    {
        if (!(selection.GetFirstProvider() is ItemInfo))
        {
            return;
        }

        // Only the first custom item added starts a group, which puts a single separator before
        // the whole custom block.
        bool beginGroup = true;

        foreach (CustomAction customAction in GNconfig.Data.CustomActionList)
        {
            // Entries in the list that are not command actions are skipped.
            if (customAction is CommandAction commandAction)
            {
                // The flags are recomputed from the stored selection, with Open again implying
                // OpenInMainWindow, so that a step needing OpenInMainWindow counts as supported
                // whenever Open is enabled.
                Features features = selection.CombineEnabledFeatures();
                if (EnumExtensions.ContainsFlagValue(features, Features.Open))
                {
                    features |= Features.OpenInMainWindow;
                }

                bool supported = true;
                foreach (CommandActionStep step in commandAction.ActionStepList)
                {
                    // A message-command step is supported only if every one of its flags is in the
                    // set. For example, a step needing Reply | Archive against Reply | Open gives
                    // Reply, which is not equal to Reply | Archive, so the action is left out.
                    // Steps of other types are not checked.
                    if (step.StepType == CommandActionStepType.MessageCommand && (step.MessageCommand & features) != step.MessageCommand)
                    {
                        supported = false;
                        break;
                    }
                }

                if (!supported)
                {
                    continue;
                }

                // Add action.
                var actionItem = new ButtonItem();
                actionItem.Text = commandAction.Description;
                actionItem.Tag = commandAction;
                actionItem.BeginGroup = beginGroup;
                actionItem.Click += delegate (object sender, EventArgs args)
                {
                    // The action is read back from the clicked item's Tag instead of the loop
                    // variable, so each item runs its own action.
                    var clickedAction = (sender as ButtonItem).Tag as CommandAction;

                    SetBusy(true);

                    commandHandler.RunCommandAction(clickedAction, selection);

                    SetBusy(false);
                };
                // Tracked before it is added, so the next BindSelection can remove it.
                customActionItems.Add(actionItem);

                AddItem(actionItem);
                beginGroup = false;
            }
        }
    }
    /// <summary>
    /// Parameter a is the filtered enabled set, b the visible set, and e and g are the IMAP and
    /// advanced flags from the first provider. Each fixed item is enabled from a and shown from b.
    /// The open-in-main-window item is set by neither.
    /// </summary>
    private bool ApplyFeatures(Features a, Features b, bool e, bool g)
    {
        // Set enabled.
        openItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.Open);
        replyItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.Reply);
        replyAllItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.ReplyAll);
        forwardItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.Forward);
        addStarItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.AddStar);
        removeStarItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.RemoveStar);
        markReadItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.MarkRead);
        markUnreadItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.MarkUnread);
        keepUnreadItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.KeepUnread);
        archiveItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.Archive);
        deleteItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.Delete);
        newMailItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.NewMail);
        remindersItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.OpenReminders);
        checkNowItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.CheckNow);
        notifyAgainItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.NotifyAgain);
        attachmentsItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.Attachment);
        markSpamItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.MarkSpam);
        markAllReadItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.MarkReadAll);
        markAllSpamItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.MarkSpamAll);
        archiveAllItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.ArchiveAll);
        deleteAllItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.DeleteAll);
        ignoreItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.Ignore);
        moveItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.Move);
        copyItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.Copy);
        viewItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.View);
        printItem.Enabled = EnumExtensions.ContainsFlagValue(a, Features.Print);

        // Set visible
        openItem.Visible = !EnumExtensions.ContainsFlagValue(excludedFeatures, Features.Open) && EnumExtensions.ContainsFlagValue(b, Features.Open);
        replyItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.Reply);
        replyAllItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.ReplyAll);
        forwardItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.Forward);
        addStarItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.AddStar);
        removeStarItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.RemoveStar);
        markReadItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.MarkRead);
        markUnreadItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.MarkUnread);
        keepUnreadItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.KeepUnread);
        archiveItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.Archive);
        deleteItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.Delete);
        // Open, NewMail and NotifyAgain are also hidden when BuildMenu excluded them. For example,
        // excluding NewMail hides that item even if b contains NewMail.
        newMailItem.Visible = !EnumExtensions.ContainsFlagValue(excludedFeatures, Features.NewMail) && EnumExtensions.ContainsFlagValue(b, Features.NewMail);
        remindersItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.OpenReminders);
        checkNowItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.CheckNow);
        notifyAgainItem.Visible = !EnumExtensions.ContainsFlagValue(excludedFeatures, Features.NotifyAgain) && EnumExtensions.ContainsFlagValue(b, Features.NotifyAgain);
        attachmentsItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.Attachment);
        markSpamItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.MarkSpam);
        markAllReadItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.MarkReadAll);
        markAllSpamItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.MarkSpamAll);
        archiveAllItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.ArchiveAll);
        // Delete-all is shown only when the configuration allows it, on top of the feature flag.
        deleteAllItem.Visible = GNconfig.Data.EnableDeleteAll && EnumExtensions.ContainsFlagValue(b, Features.DeleteAll);
        ignoreItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.Ignore);
        moveItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.Move);
        copyItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.Copy);
        viewItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.View);
        printItem.Visible = EnumExtensions.ContainsFlagValue(b, Features.Print);

        // Set tooltip
        string tooltip = string.Empty;
        // The IMAP-only text is used only when the first provider is neither an IMAP nor an
        // advanced item. Otherwise the tooltip stays empty.
        if (!e && !g)
        {
            tooltip = ResourceLocalizer.Translate(Properties.LStrings.FeatureImapOnly, false);
        }

        // Only reply-all, mark-read and delete get the tooltip, and only while visible but
        // disabled. For example, with e and g both false and reply-all visible and disabled, it
        // shows the translated text. Once it is enabled, the tooltip is cleared again.
        replyAllItem.Tooltip = (replyAllItem.Visible && !replyAllItem.Enabled) ? tooltip : string.Empty;
        markReadItem.Tooltip = (markReadItem.Visible && !markReadItem.Enabled) ? tooltip : string.Empty;
        deleteItem.Tooltip = (deleteItem.Visible && !deleteItem.Enabled) ? tooltip : string.Empty;

        // Covers all 26 fixed items. The open-in-main-window item and the custom-action items are
        // not counted, so a menu showing only those would still be disabled.
        bool anyVisible = openItem.Visible || replyItem.Visible || replyAllItem.Visible || forwardItem.Visible || addStarItem.Visible || removeStarItem.Visible ||
            markReadItem.Visible || markUnreadItem.Visible || keepUnreadItem.Visible || deleteItem.Visible || newMailItem.Visible || remindersItem.Visible || checkNowItem.Visible ||
            notifyAgainItem.Visible || attachmentsItem.Visible || markSpamItem.Visible || archiveItem.Visible || markAllReadItem.Visible || markAllSpamItem.Visible || archiveAllItem.Visible || 
            deleteAllItem.Visible || ignoreItem.Visible || moveItem.Visible || copyItem.Visible || viewItem.Visible || printItem.Visible;

        SetMenuEnabled(anyVisible);
        // The separate Open button follows the filtered Open flag, not visibility.
        SetOpenButtonEnabled(EnumExtensions.ContainsFlagValue(a, Features.Open));

        return anyVisible;
    }
    /// <summary>
    /// Opens the given provider directly, without changing or using the bound selection.
    /// </summary>
    public void Activate(IFeatureProvider a)
    {
        Open(a);
    }
    //---------------------------------------------------------------------
    private void OnRemindersClick(object a, EventArgs b)
    {
        ReminderForm.Instance.ShowAndActivate();
    }
    /// <summary>
    /// Clears the notified list of every selected provider that implements IDataProvider. Providers
    /// that do not implement it are skipped.
    /// </summary>
    private void OnNotifyAgainClick(object a, EventArgs b)
    {
        foreach (IFeatureProvider e in selection)
        {
            if (e is IDataProvider g)
            {
                g.ClearNotifiedList();
            }
        }
    }
    /// <summary>
    /// Works out the account to compose from using the first provider: an account is used directly,
    /// and an item's account is looked up by its account ID. Anything else composes with no
    /// account.
    /// </summary>
    private void OnNewMailClick(object a, EventArgs b)
    {
        IFeatureProvider e = selection.GetFirstProvider();

        if (e is MailAccount)
        {
            AttachmentHelper.ComposeNewMail(e as MailAccount);
        }
        else if (e is MailInfo)
        {
            // If the looked-up account is not a MailAccount, the cast gives null and composing
            // proceeds as in the no-account case below.
            AttachmentHelper.ComposeNewMail(accountManager.GetAccount((e as MailInfo).GetAccountID()) as MailAccount);
        }
        else
        {
            AttachmentHelper.ComposeNewMail(null);
        }
    }
    /// <summary>
    /// The busy flag covers the whole handler call, including the confirmation step.
    /// </summary>
    private void OnDeleteClick(object a, EventArgs b)
    {
        SetBusy(true);

        commandHandler.ConfirmAndDelete(selection);

        SetBusy(false);
    }
    private void OnArchiveClick(object a, EventArgs b)
    {
        SetBusy(true);

        commandHandler.Archive(selection);

        SetBusy(false);
    }
    /// <summary>
    /// Skip-refresh is raised together with busy and lowered after the call, so code run during
    /// MarkUnread can see both flags set.
    /// </summary>
    private void OnMarkUnreadClick(object a, EventArgs b)
    {
        SetBusy(true);
        SetSkipRefresh(true);

        commandHandler.MarkUnread(selection);

        SetBusy(false);
        SetSkipRefresh(false);
    }
    private void OnKeepUnreadClick(object a, EventArgs b)
    {
        SetBusy(true);
        SetSkipRefresh(true);

        commandHandler.KeepUnread(selection);

        SetBusy(false);
        SetSkipRefresh(false);
    }
    /// <summary>
    /// Reply-all and forward run without the busy flag.
    /// </summary>
    private void OnReplyAllClick(object a, EventArgs b)
    {
        commandHandler.ReplyAll(selection);
    }
    private void OnForwardClick(object a, EventArgs b)
    {
        commandHandler.Forward(selection);
    }
    /// <summary>
    /// Works only when the first provider is a mail item. Each click opens a new, non-modal
    /// attachments window for it.
    /// </summary>
    private void OnAttachmentsClick(object a, EventArgs b)
    {
        if (selection.GetFirstProvider() is MailInfo)
        {
            var form = new AttachmentsForm(selection.GetFirstProvider() as MailInfo);
            form.Show();
        }
    }
    /// <summary>
    /// Used by both the menu item and the separate Open button. It opens only the first provider,
    /// even when several are selected.
    /// </summary>
    private void OnOpenClick(object a, EventArgs b)
    {
        Open(selection.GetFirstProvider());
    }
    /// <summary>
    /// Only items can be shown in the main window. The window is shown first so that ShowItem has a
    /// visible form to display the item in.
    /// </summary>
    private void OnOpenInMainWindowClick(object a, EventArgs b)
    {
        var provider = selection.GetFirstProvider();
        if (provider is ItemInfo)
        {
            MainApplicationContext.GetInstance().ShowMainWindow(false, false);
            MainApplicationContext.GetInstance().MainForm.ShowItem(provider as ItemInfo);
        }
    }
    /// <summary>
    /// An item opens its link and an account opens its account page. Any other provider type does
    /// nothing. Items are tested first.
    /// </summary>
    private void Open(IFeatureProvider a)
    {
        if (a is ItemInfo)
        {
            var item = a as ItemInfo;
            BrowserLauncher.OpenItemLink(item);
        }
        else if (a is Account)
        {
            var account = a as Account;
            BrowserLauncher.OpenAccountPage(account);
        }
    }
    /// <summary>
    /// The mark-all-spam item goes through the handler's confirm-and-move-to-spam call, wrapped in
    /// the busy flag.
    /// </summary>
    private void OnMarkAllSpamClick(object a, EventArgs b)
    {
        SetBusy(true);

        commandHandler.ConfirmAndMoveToSpam(selection);

        SetBusy(false);
    }
    /// <summary>
    /// Copy, view and print each wrap a single handler call in the busy flag, like delete and
    /// archive.
    /// </summary>
    private void OnCopyClick(object a, EventArgs b)
    {
        SetBusy(true);

        commandHandler.CopyTo(selection);

        SetBusy(false);
    }
    private void OnViewClick(object a, EventArgs b)
    {
        SetBusy(true);

        commandHandler.ViewItem(selection);

        SetBusy(false);
    }
    private void OnPrintClick(object a, EventArgs b)
    {
        SetBusy(true);

        commandHandler.PrintItem(selection);

        SetBusy(false);
    }
}
