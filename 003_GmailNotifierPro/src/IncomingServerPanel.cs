/*
 * A user control for editing an account's incoming mail server settings. LoadAccount stores the
 * account, copies its server, port, security mode, username and password into the fields, and
 * fills the port list according to the account's server type. BuildIncomingServerSettings reads
 * the fields back into a new settings object. Picking a port from the list re-derives the security
 * mode. LoadAccount must run before any port is picked, because the port helpers read the stored
 * account.
 */
using System;
using System.Windows.Forms;

using GmailNotifierPro;
using GmailNotifierPro.Properties;

public sealed partial class IncomingServerPanel : UserControl {
	/// <summary>
	/// Binds the security combo box to ConnectionSecurity values, so this code selects and reads
	/// the mode by value instead of by index.
	/// </summary>
	private ComboBinder<ConnectionSecurity> securityComboBoxHelper;
	
	/// <summary>
	/// Set by LoadAccount. Its server type decides which port list is shown and which port means
	/// implicit SSL.
	/// </summary>
	private MailAccount account;
	
	public IncomingServerPanel() {
		InitializeComponent();
		InitializeLabels();
		
		this.securityComboBoxHelper = new ComboBinder<ConnectionSecurity>(this.comboBoxConnectionSecurity,
		                                                                  new ComboItem<ConnectionSecurity>[] {
		                                                                  	new ComboItem<ConnectionSecurity>(ResourceLocalizer.Translate(LStrings.None, false), ConnectionSecurity.None),
		                                                                  	new ComboItem<ConnectionSecurity>(ResourceLocalizer.Translate(LStrings.ConnectionSecurityExplicit, false), ConnectionSecurity.Explicit_SSL),
		                                                                  	new ComboItem<ConnectionSecurity>(ResourceLocalizer.Translate(LStrings.ConnectionSecurityImplicit, false), ConnectionSecurity.Implicit_SSL)
		                                                                  });
	}
	
	
	/// <summary>
	/// Gets the IncomingServerSettings.
	/// </summary>
	public IncomingServerSettings BuildIncomingServerSettings() {
		IncomingServerSettings incomingServerSettings = new IncomingServerSettings();
		// The type is always IMAP here, whatever server type the loaded account has.
		incomingServerSettings.MailServerType = MailServerType.IMAP;
		incomingServerSettings.Server = textBoxServer.Text;
		incomingServerSettings.Port = AppHelpers.ParseDigits(comboBoxPort.Text, 0);
		incomingServerSettings.ServerAuthType = securityComboBoxHelper.GetSelectedValue();
		incomingServerSettings.Username = comboBoxUsername.Text;
		incomingServerSettings.PlainPassword = textBoxPassword.Text;
		
		return incomingServerSettings;
	}
	
	private void InitializeLabels() {
		ResourceLocalizer.ApplyControlTranslations(this);
		
		ServerLabel.Text = ResourceLocalizer.Translate(LStrings.Server, false);
		PortLabel.Text = ResourceLocalizer.Translate(LStrings.Port, false);
		SecurityLabel.Text = ResourceLocalizer.Translate(LStrings.ConnectionSecurity, false);
		UsernameLabel.Text = ResourceLocalizer.Translate(LStrings.Username, false);
		PasswordLabel.Text = ResourceLocalizer.Translate(LStrings.Password, false);
	}
	
	/// <summary>
	/// Applies the account to the for to configure.
	/// </summary>
	public void LoadAccount(MailAccount account) {
		this.account = account;
		
		IServerEndpoint imapAccount = account as IServerEndpoint;
		if(imapAccount != null) {
			textBoxServer.Text = imapAccount.IncomingServerSettings.Server;
			// The port goes in as text, so a saved port that is missing from the default list
			// still shows.
			comboBoxPort.Text = imapAccount.IncomingServerSettings.Port.ToString();
			securityComboBoxHelper.SelectValue(imapAccount.IncomingServerSettings.ServerAuthType);
			comboBoxUsername.Text = imapAccount.IncomingServerSettings.Username;
			textBoxPassword.Text = imapAccount.IncomingServerSettings.PlainPassword;
		}
		
		UpdatePortComboBox();
		
		// Only accounts without server settings get a security mode guessed from the port. Loaded
		// accounts keep their saved mode.
		if(imapAccount == null) {
			UpdateSecurityComboBoxByPort();
		}
	}
	
	private void UpdatePortComboBox() {
		comboBoxPort.Items.Clear();
		int[] portsToDisplay = null;
		if(account.GetMailServerType() == MailServerType.IMAP) {
			portsToDisplay = ServerDefaults.imapPorts;
		} else {
			portsToDisplay = ServerDefaults.popPorts;
		}
		
		foreach(int port in portsToDisplay) {
			comboBoxPort.Items.Add(port);
		}
	}
	
	/// <summary>
	/// For example, IMAP with port 993 selects implicit SSL, while IMAP with 143 or an unreadable
	/// port selects explicit SSL. For other server types, 995 is the implicit-SSL port.
	/// </summary>
	private void UpdateSecurityComboBoxByPort() {
		int port = AppHelpers.ParseDigits(comboBoxPort.Text, 0);
		if(account.GetMailServerType() == MailServerType.IMAP) {
			if(port == 993) {
				securityComboBoxHelper.SelectValue(ConnectionSecurity.Implicit_SSL);
			} else {
				securityComboBoxHelper.SelectValue(ConnectionSecurity.Explicit_SSL);
			}
		} else {
			if(port == 995) {
				securityComboBoxHelper.SelectValue(ConnectionSecurity.Implicit_SSL);
			} else {
				securityComboBoxHelper.SelectValue(ConnectionSecurity.Explicit_SSL);
			}
		}
	}
	
	/// <summary>
	/// Picking a port overrides any security mode chosen earlier.
	/// </summary>
	private void comboBoxPort_SelectedIndexChanged(object sender, EventArgs e) {
		UpdateSecurityComboBoxByPort();
	}
	
	/// <summary>
	/// User selectable usernames.
	/// </summary>
	public void SetUsername(string emailAddress) {
		// Replaces the suggestion list with just this one address.
		comboBoxUsername.Items.Clear();
		comboBoxUsername.Items.Add(emailAddress);
	}
}
