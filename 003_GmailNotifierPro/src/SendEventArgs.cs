/*
 * Carries a sent mail message and its account's ID as event data, set and read through paired
 * get/set methods after construction.
 */
using System;



public sealed class MailSentArgs : EventArgs {
	private Rebex.Mail.MailMessage msg;
	int accountID;

	#region Constructors
	public MailSentArgs() {
	}
	#endregion

	#region Accessors
	public Rebex.Mail.MailMessage GetMailMessage() {
		return msg;
	}

	public void SetMailMessage(Rebex.Mail.MailMessage value) {
		msg = value;
	}

	public int GetAccountId() {
		return accountID;
	}

	public void SetAccountId(int value) {
		accountID = value;
	}
	#endregion
}
