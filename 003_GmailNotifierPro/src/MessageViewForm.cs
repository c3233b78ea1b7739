/*
 * Shows a mail or other item as HTML in an embedded browser under a ribbon of save, copy, print,
 * reply and forward commands. ShowItem stores the item and mode, sets which buttons appear and
 * loads the HTML. DocumentCompleted then sets the page title and, in print mode, prints and closes
 * the form. Print, reply and forward go to the profile settings, and the save commands build a
 * Rebex message.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

using BelroRia;
using Rebex.Mail;

public sealed partial class MessageViewForm : RibbonFormBase
{
    private ItemInfo itemInfo;
    private Features featureMode;

    public MessageViewForm()
    {
        InitializeComponent();
        initUI();

        wb.SetSilent(true);
    }

    /// <summary>
    /// Replaces the designer captions with localized ones, while the copy, MIME and MSG sub-items
    /// keep their designer text.
    /// </summary>
    private void initUI()
    {
        // buttons
        saveButton.Text = ResourceLocalizer.Translate(LStrings.SaveBtn, false);
        btnPrint.Text = ResourceLocalizer.Translate(LStrings.PrintBtn, false);
        replyButton.Text = ResourceLocalizer.Translate(LStrings.ReplyBtn, false);
        forwardButton.Text = ResourceLocalizer.Translate(LStrings.ForwardBtn, false);
        btnViewAttachments.Text = ResourceLocalizer.Translate(LStrings.ViewAttachmentsBtn, false);

        UI1Tab.Text = ResourceLocalizer.Translate(LStrings.Message, false);
    }

    public void ShowItem(ItemInfo item, Features features)
    {
        featureMode = features;
        itemInfo = item;

        btnViewAttachments.Visible = false; // must be prepared before displaying (setting the document text)

        MailInfo minfo = itemInfo as MailInfo;
        bool mailInfoExist = minfo != null;
        if ((minfo != null) && (minfo.HasAttachments))
        {
            btnViewAttachments.Visible = true;
        }

        // Reply, forward and both save formats need a MailInfo, so they are hidden for any other
        // kind of item.
        forwardButton.Visible = mailInfoExist;
        replyButton.Visible = mailInfoExist;
        saveMimeButton.Visible = mailInfoExist;
        saveMsgButton.Visible = mailInfoExist;

        string hiddenInfo = string.Empty;
        // Print mode keeps the form hidden and puts the header block ahead of the body for the
        // printout, while other modes show the form at once.
        if (features == Features.Print)
        {
            hiddenInfo = itemInfoEntriesToHidden();
        }
        else
        {
            this.Show();
        }

        wb.SetHtml(hiddenInfo + item.GetHtml(), false);

        Text = item.Title;
    }

    /// <summary>
    /// Builds text from the mail's info pairs, each written as key, separator, value and
    /// terminator, then adds the localized Subject label and the title. Two pairs give two segments
    /// followed by the subject segment, and a non-mail item gives an empty string.
    /// </summary>
    private string itemInfoEntriesToHidden()
    {
        string hiddenText = string.Empty;

        MailInfo minfo = itemInfo as MailInfo;
        if (minfo != null)
        {
            List<KeyValuePair<string, string>> listOfEntries = minfo.GetInfoPairs();
            foreach (KeyValuePair<string, string> pair in listOfEntries)
            {
                hiddenText += pair.Key + StringDecoder.Decode(-870395152) + pair.Value + StringDecoder.Decode(-870390608);
            }

            string fs = ResourceLocalizer.Translate(LStrings.Subject, false) + StringDecoder.Decode(-870413991);
            hiddenText += fs + minfo.Title + StringDecoder.Decode(-870425836);
        }

        return hiddenText;
    }

    private void wb_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
        try
        {
            // change Window title of this dialog to contents of title tag
            wb.Document.Title = itemInfo.GetFromText() + ": " + itemInfo.Title;

            // auto print
            if (featureMode == Features.Print)
            {
                wb.ShowPrintDialog();
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }

        // Closing sits outside the try, so a print-mode form still closes when setting the title
        // or printing throws.
        if (featureMode == Features.Print)
        {
            this.Close();
        }
    }

    private void wb_Navigating(object sender, WebBrowserNavigatingEventArgs e)
    {
        // open external links in the default browser
        if (!string.IsNullOrEmpty(e.Url.Host))
        {
            // Cancelling keeps the embedded browser on the message, and navigations with no host
            // go through.
            e.Cancel = true;
            BrowserLauncher.OpenUrl(e.Url.AbsoluteUri);
        }
    }

    private void btnViewAttachments_Click(object sender, EventArgs e)
    {
        AttachmentsForm attachmentsForm = new AttachmentsForm(itemInfo as MailInfo);
        attachmentsForm.Show();
    }

    private void saveMimeBtn_Click(object sender, EventArgs e)
    {
        save(StringDecoder.Decode(-870425851), StringDecoder.Decode(-870425796), Rebex.Mail.MailFormat.Mime);
    }

    private void saveMsgButton_Click(object sender, EventArgs e)
    {
        save(StringDecoder.Decode(-870425789), StringDecoder.Decode(-870425734), Rebex.Mail.MailFormat.OutlookMsg);
    }

    private void copyBtn_Click(object sender, EventArgs e)
    {
        // Reaches the MSHTML document through the ActiveX browser and runs its COPY command,
        // passing the title and a line break as the value.
        SHDocVw.IWebBrowser2 doc = (SHDocVw.IWebBrowser2)wb.ActiveXInstance;
        mshtml.HTMLDocument body = (mshtml.HTMLDocument)doc.Document;
        body.execCommand("COPY", true, itemInfo.Title + "\r\n");
    }

    #region Save

    /// <summary>
    /// Shared by the MIME and MSG buttons. The caller supplies the filter and extension, the file
    /// is written only on OK, and any failure, including building the message, is logged.
    /// </summary>
    private void save(string filter, string defaultExt, Rebex.Mail.MailFormat format)
    {
        try
        {
            // construct MailMessage
            Rebex.Mail.MailMessage msg = AttachmentHelper.CreateMailMessage(itemInfo as MailInfo, true);

            // save
            saveFileDialog1.Filter = filter;
            saveFileDialog1.DefaultExt = defaultExt;
            if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                msg.Save(saveFileDialog1.FileName, format);
        }
        catch (Exception e)
        {
            Logger.LogException(e, true, null);
        }
    }

    private void btnPrint_Click(object sender, EventArgs e)
    {
        // Wraps the current item in a FeatureProviderGroup, and the cast throws if the item does
        // not implement IFeatureProvider. Reply and forward follow the same path.
        MainApplicationContext.GetInstance().GetProfileSettings().PrintItem(new FeatureProviderGroup((IFeatureProvider)itemInfo));
    }

    private void replyButton_Click(object sender, EventArgs e)
    {
        MainApplicationContext.GetInstance().GetProfileSettings().Reply(new FeatureProviderGroup((IFeatureProvider)itemInfo));
    }

    private void forwardButton_Click(object sender, EventArgs e)
    {
        MainApplicationContext.GetInstance().GetProfileSettings().Forward(new FeatureProviderGroup((IFeatureProvider)itemInfo));
    }
    #endregion
}
