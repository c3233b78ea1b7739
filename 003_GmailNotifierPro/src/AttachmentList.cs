// The list of a mail's attachments (attachments window and composer): open, pick, remove.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class AttachmentList : UserControl
{
    private readonly ListView listView = new ListView();
    private readonly ContextMenuStrip menu = new ContextMenuStrip();
    private readonly ToolStripMenuItem removeItem = new ToolStripMenuItem();
    private bool removeEnabled = true;
    private EventHandler contentsChanged;
    private EventHandler attachmentDoubleClicked;

    public AttachmentList()
    {
        listView.Dock = DockStyle.Fill;
        listView.View = View.List;
        listView.MultiSelect = false;
        listView.HideSelection = false;
        listView.DoubleClick += (s, e) => { if (attachmentDoubleClicked != null) attachmentDoubleClicked(this, e); };
        listView.KeyDown += (s, e) => { if (e.KeyCode == Keys.Delete) RemoveSelected(); };
        removeItem.Text = ResourceLocalizer.Translate(LStrings.Remove, false);
        removeItem.Click += (s, e) => RemoveSelected();
        menu.Items.Add(removeItem);
        menu.Opening += (s, e) => e.Cancel = !removeEnabled || listView.SelectedItems.Count == 0;
        listView.ContextMenuStrip = menu;
        Controls.Add(listView);
    }

    public void AddAttachment(MailAttachment attachment)
    {
        ListViewItem item = new ListViewItem(attachment.Size > 0 ? attachment.Filename + " (" + AppHelpers.FormatFileSize(attachment.Size) + ")" : attachment.Filename);
        item.Tag = attachment;
        listView.Items.Add(item);
        OnContentsChanged();
    }

    public void AddContentsChanged(EventHandler handler)
    {
        contentsChanged += handler;
    }

    public void AddAttachmentDoubleClicked(EventHandler handler)
    {
        attachmentDoubleClicked += handler;
    }

    public void SetRemoveEnabled(bool enabled)
    {
        removeEnabled = enabled;
    }

    public bool HasAttachments()
    {
        return listView.Items.Count > 0;
    }

    public List<MailAttachment> GetAttachments()
    {
        List<MailAttachment> result = new List<MailAttachment>();
        foreach (ListViewItem item in listView.Items)
        {
            result.Add((MailAttachment)item.Tag);
        }
        return result;
    }

    // The selected attachment, else the first one.
    public MailAttachment GetFirstAttachment()
    {
        if (listView.SelectedItems.Count > 0)
        {
            return (MailAttachment)listView.SelectedItems[0].Tag;
        }
        return listView.Items.Count > 0 ? (MailAttachment)listView.Items[0].Tag : null;
    }

    // Opens with the file's program; received attachments (a read-only list) and forwarded ones are decrypted to a temporary folder first.
    public void OpenAttachment(MailAttachment attachment)
    {
        if (attachment == null)
        {
            return;
        }
        try
        {
            string path = attachment.StorageFilename;
            if (!removeEnabled || attachment.DecryptBeforeSend)
            {
                string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(folder);
                path = Path.Combine(folder, PathHelper.GetFileName(attachment.Filename));
                attachment.StoreDecrypted(path);
            }
            BrowserLauncher.StartProcess(path, null);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
    }

    private void RemoveSelected()
    {
        if (removeEnabled && listView.SelectedItems.Count > 0)
        {
            listView.Items.Remove(listView.SelectedItems[0]);
            OnContentsChanged();
        }
    }

    private void OnContentsChanged()
    {
        if (contentsChanged != null)
        {
            contentsChanged(this, EventArgs.Empty);
        }
    }
}
