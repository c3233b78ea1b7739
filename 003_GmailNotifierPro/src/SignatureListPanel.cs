// Mail account editor tab "Signatures": add, edit (SignatureEditor), remove and choose the default signature.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class SignatureListPanel : BaseUserControl
{
    private readonly List<MailSignature> signatures = new List<MailSignature>();
    private readonly ListBox signatureList = new ListBox();
    private readonly ButtonX editButton = new ButtonX();
    private readonly ButtonX removeButton = new ButtonX();
    private readonly ButtonX defaultButton = new ButtonX();

    public SignatureListPanel(MailAccount account)
    {
        Text = ResourceLocalizer.Translate(LStrings.Signatures, false);
        if (account.AdvMailAccountSettings != null)
        {
            foreach (MailSignature signature in account.AdvMailAccountSettings.MailSignatureList)
            {
                signatures.Add(Copy(signature));
            }
        }
        signatureList.SetBounds(12, 12, 340, 200);
        signatureList.SelectedIndexChanged += (sender, e) => UpdateButtons();
        signatureList.DoubleClick += (sender, e) => EditSelected();
        ButtonX addButton = new ButtonX();
        SetupButton(addButton, ResourceLocalizer.Translate(LStrings.Add, false), 12);
        addButton.Click += (sender, e) =>
        {
            MailSignature signature = new MailSignature();
            signature.IsDefault = signatures.Count == 0;
            SignatureEditor editor = new SignatureEditor(true, signature);
            if (NotifierPageDialog.ShowPageDialog(GetAttachedContext(), editor, true, true, true) == DialogResult.OK)
            {
                signatures.Add(editor.GetSignature());
                FillList(signatures.Count - 1);
            }
        };
        SetupButton(editButton, ResourceLocalizer.Translate(LStrings.Edit, false), 42);
        editButton.Click += (sender, e) => EditSelected();
        SetupButton(removeButton, ResourceLocalizer.Translate(LStrings.Remove, false), 72);
        removeButton.Click += (sender, e) =>
        {
            signatures.RemoveAt(signatureList.SelectedIndex);
            FillList(-1);
        };
        SetupButton(defaultButton, ResourceLocalizer.Translate(LStrings.Default, false), 102);
        defaultButton.Click += (sender, e) =>
        {
            int index = signatureList.SelectedIndex;
            for (int i = 0; i < signatures.Count; i++)
            {
                signatures[i].IsDefault = i == index;
            }
            FillList(index);
        };
        Controls.AddRange(new Control[] { signatureList, addButton, editButton, removeButton, defaultButton });
        Size = new Size(484, 224);
        FillList(-1);
    }

    public List<MailSignature> GetSignatures()
    {
        return signatures;
    }

    private static MailSignature Copy(MailSignature signature)
    {
        MailSignature copy = new MailSignature();
        copy.Description = signature.Description;
        copy.HtmlBody = signature.HtmlBody;
        copy.IsDefault = signature.IsDefault;
        return copy;
    }

    private static void SetupButton(ButtonX button, string text, int top)
    {
        button.Text = text;
        button.ColorTable = eButtonColor.OrangeWithBackground;
        button.SetBounds(362, top, 110, 24);
    }

    private void FillList(int selected)
    {
        signatureList.Items.Clear();
        foreach (MailSignature signature in signatures)
        {
            signatureList.Items.Add(signature.IsDefault ? signature.Description + " (" + ResourceLocalizer.Translate(LStrings.Default, false) + ")" : signature.Description);
        }
        signatureList.SelectedIndex = selected < signatures.Count ? selected : -1;
        UpdateButtons();
    }

    private void UpdateButtons()
    {
        editButton.Enabled = removeButton.Enabled = defaultButton.Enabled = signatureList.SelectedIndex >= 0;
    }

    private void EditSelected()
    {
        int index = signatureList.SelectedIndex;
        if (index < 0)
        {
            return;
        }
        SignatureEditor editor = new SignatureEditor(false, Copy(signatures[index]));
        if (NotifierPageDialog.ShowPageDialog(GetAttachedContext(), editor, true, true, true) == DialogResult.OK)
        {
            signatures[index] = editor.GetSignature();
            FillList(index);
        }
    }
}
