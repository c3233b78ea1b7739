/*
 * Derives sender details for outgoing mail from an account and an optional identity, and defines a
 * holder for SQLite query parameters with an overridable per-batch hook.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;
using GmailNotifierPro;


using Rebex.Mail;
using Rebex.Net;
using Rebex.Security.Certificates;

using DevComponents.DotNetBar.Controls;

// ## SenderContactResolver ##
internal sealed class SenderContactResolver
{
    private MailAccount mailAccount;
    private SenderIdentity identity;

    public SenderContactResolver(MailAccount account, SenderIdentity identity)
    {
        SetAccount(account);
        SetIdentity(identity);
    }

    public MailAccount GetAccount() { return mailAccount; }
    public void SetAccount(MailAccount value) { mailAccount = value; }
    public SenderIdentity GetIdentity() { return identity; }
    public void SetIdentity(SenderIdentity value) { identity = value; }
    /// <summary>
    /// Without an identity the account's own name and user are used; an identity with a custom full
    /// name supplies both name and address; otherwise the account's name is paired with the
    /// identity's address.
    /// </summary>
    public ContactItem BuildContact()
    {
        ContactItem contact = new ContactItem();
        if (GetIdentity() == null)
        {
            contact.Name = GetAccount().MyName;
            contact.Email = GetAccount().User;
        }
        else if (GetIdentity().CustomFullName)
        {
            contact.Name = GetIdentity().FullName;
            contact.Email = GetIdentity().MailAddress;
        }
        else
        {
            contact.Name = GetAccount().MyName;
            contact.Email = GetIdentity().MailAddress;
        } 
        return contact;
    }
    public string FormatContact()
    {
        ContactItem contact = BuildContact();
        return contact.Name + " <" + contact.Email + ">";
    }

}  
// ## SQLiteDatabase ##
internal class SqliteParameterHolder
{
    private System.Data.SQLite.SQLiteParameter[] queryParms;

    public SqliteParameterHolder(System.Data.SQLite.SQLiteParameter[] queryParms)
    {
        SetParameters(queryParms);
    }

    public System.Data.SQLite.SQLiteParameter[] GetParameters() { return queryParms; }
    public void SetParameters(System.Data.SQLite.SQLiteParameter[] queryParms) { this.queryParms = queryParms; }
    /// <summary>
    /// Empty by default; subclasses can override it to act on each batch's affected-record count.
    /// </summary>
    public virtual void ProcessBatch(int recordsAffected) {}
}
