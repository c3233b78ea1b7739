/*
 * Holds one account's session, account, mail info and status message, each stored and returned
 * unchanged through paired get and set methods, with no checks or copying.
 */
using GmailNotifierPro;

internal sealed class AccountContext
{
	private MailPriority _Session;
	private MailAccount _Account;
	private MailInfo _Info;
	private string _StatusMessage;

	public AccountContext()
	{
	}

	public MailPriority GetSession()
	{
		return _Session;
	}
	public void SetSession(MailPriority value)
	{
		_Session = value;
	}
	public MailAccount GetAccount()
	{
		return _Account;
	}
	public void SetAccount(MailAccount value)
	{
		_Account = value;
	}
	public MailInfo GetInfo()
	{
		return _Info;
	}
	public void SetInfo(MailInfo value)
	{
		_Info = value;
	}
	/// <summary>
	/// Returns null until SetStatusMessage has been called.
	/// </summary>
	public string GetStatusMessage()
	{
		return _StatusMessage;
	}
	public void SetStatusMessage(string value)
	{
		_StatusMessage = value;
	}
}
