/*
 * Event data that carries one mail item and a selection flag, each set and read through accessor
 * methods.
 */
using System;
using GmailNotifierPro;

internal sealed class MailEventArgs : EventArgs
{
    private bool _selected;
    private MailInfo _mail;

    public bool IsSelected()
    {
        return _selected;
    }

    public void SetSelected(bool value)
    {
        _selected = value;
    }

    public MailInfo GetMail()
    {
        return _mail;
    }

    public void SetMail(MailInfo value)
    {
        _mail = value;
    }
}
