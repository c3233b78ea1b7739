/*
 * Holds the mail action, POP account and label list for one POP account; Reset looks up that
 * account's checker and has it delete messages, passing this state.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using GmailNotifierPro;
using BelroRia;
using System.Windows.Forms;

internal sealed class PopAccountState : IInitializable
{
    MailAction _host;
    PopAccount _popAccount;
    List<String> _labels;

    public PopAccountState()
    {
    }
    
    public MailAction GetHost()
    {
        return _host;
    }

    public void SetHost(MailAction value)
    {
        _host = value;
    }
    
    public PopAccount GetAccount()
    {
        return _popAccount;
    }

    public void SetAccount(PopAccount value)
    {
        _popAccount = value;
    }

    public List<String> GetLabels()
    {
        return _labels;
    }

    public void SetLabels(List<String> value)
    {
        _labels = value;
    }

    public void Reset()
    {
        // If the checker is not a PopMailChecker, the as-cast yields null and the next line throws
        // NullReferenceException.
        PopMailChecker checker = MainApplicationContext.GetInstance().GetPopupNotifier().GetChecker(GetAccount()) as PopMailChecker;
        checker.DeleteMessages(this);
    }
}
