// General tab of the mail account editor (AccountEditForm): description, address, password, owner name, and the monitored label or folders.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BelroRia;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class SplashView : BaseUserControl, IKeyedInfoSource
{
    private readonly MailAccount account;
    private readonly AccountEditForm editForm;
    private readonly AccountEditControl accountEditControl = new AccountEditControl();
    private readonly TextBoxX ownerNameBox = new TextBoxX();
    private readonly CheckBoxX customCheck = new CheckBoxX();
    private readonly TextBoxX labelBox = new TextBoxX();
    private readonly ButtonX foldersButton = new ButtonX();
    private List<MailFolder> folders;

    public SplashView(MailAccount mailAccount, AccountEditForm form)
    {
        account = mailAccount;
        editForm = form;
        ResourceLocalizer.ApplyControlTranslations(this);
        Text = ResourceLocalizer.Translate(LStrings.General, false);
        accountEditControl.Location = new Point(0, 0);
        accountEditControl.LoadAccount(mailAccount, () => mailAccount.Clone(), null);
        int top = accountEditControl.Bottom + 6;
        LabelX ownerNameLabel = new LabelX();
        ownerNameLabel.Text = ResourceLocalizer.Translate(LStrings.OwnerName, false);
        ownerNameLabel.SetBounds(24, top, 259, 20);
        ownerNameBox.SetBounds(289, top, 247, 20);
        ownerNameBox.MaxLength = 100;
        ownerNameBox.Text = mailAccount.MyName;
        Controls.AddRange(new Control[] { accountEditControl, ownerNameLabel, ownerNameBox });
        top += 28;
        AdvMailAccount advAccount = mailAccount as AdvMailAccount;
        if (advAccount != null)
        {
            customCheck.Checked = advAccount.UseCustomLabel;
            customCheck.SetBounds(24, top, 259, 20);
            customCheck.CheckedChanged += (sender, e) => labelBox.Enabled = foldersButton.Enabled = customCheck.Checked;
            if (mailAccount.GetMailServerType() == MailServerType.Atom)
            {
                customCheck.Text = ResourceLocalizer.Translate(LStrings.EditAccountMonitorCustomLabel, false);
                labelBox.SetBounds(289, top, 247, 20);
                labelBox.Text = advAccount.Label;
                labelBox.Enabled = customCheck.Checked;
                Controls.AddRange(new Control[] { customCheck, labelBox });
            }
            else
            {
                folders = advAccount.FolderList.ConvertAll(f => f.Clone());
                customCheck.Text = ResourceLocalizer.Translate(LStrings.SelectFolders, false);
                foldersButton.Text = ResourceLocalizer.Translate(LStrings.Labels, false) + "...";
                foldersButton.ColorTable = eButtonColor.OrangeWithBackground;
                foldersButton.SetBounds(289, top, 110, 22);
                foldersButton.Enabled = customCheck.Checked;
                foldersButton.Click += (sender, e) => SelectFolders();
                Controls.AddRange(new Control[] { customCheck, foldersButton });
            }
            top += 28;
        }
        Size = new Size(System.Math.Max(548, accountEditControl.Width), top + 4);
    }

    public AccountSettingsData GetStatus()
    {
        return accountEditControl.ToAccountDraft();
    }

    public string GetKey()
    {
        return ownerNameBox.Text;
    }

    /// <summary>Whether a custom label (Atom) or a chosen folder list (IMAP) is monitored.</summary>
    public bool bxp()
    {
        return customCheck.Checked;
    }

    /// <summary>Chosen folders.</summary>
    public List<MailFolder> bxq()
    {
        return folders ?? new List<MailFolder>();
    }

    /// <summary>Monitored label (Atom).</summary>
    public string bxs()
    {
        return customCheck.Checked ? labelBox.Text : string.Empty;
    }

    public override bool IsPresentable()
    {
        return accountEditControl.Validate();
    }

    /// <summary>Fetches the account's folders with the entered settings and lets the user pick.</summary>
    private void SelectFolders()
    {
        AdvMailAccount probe = (AdvMailAccount)accountEditControl.ApplyEdits();
        IServerEndpoint endpoint = probe as IServerEndpoint;
        if (endpoint != null && editForm.GetIncomingSettings() != null)
        {
            endpoint.IncomingServerSettings = editForm.GetIncomingSettings();
        }
        List<string> names;
        using (new WaitCursor())
        {
            names = MainApplicationContext.GetInstance().GetPopupNotifier().GetCheckDetails(probe).GetFolderNames();
        }
        foreach (MailFolder folder in folders)
        {
            if (!names.Contains(folder.Name))
            {
                names.Add(folder.Name);
            }
        }
        FolderSelectionForm picker = new FolderSelectionForm(names, folders, false);
        if (NotifierPageDialog.ShowPageDialog(editForm, picker, false, true, true) == DialogResult.OK)
        {
            folders = picker.GetSelectedFolders();
            folders.ForEach(f => f.AccountID = account.ID);
        }
    }
}
