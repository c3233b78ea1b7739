/*
 * Starts outside processes: web pages in the configured browser, the log file, a helper in the
 * executable folder and a restart helper. Most page openers pass their URL to OpenUrl. OpenUrl
 * either hands the URL to the shell or starts a chosen browser with the URL and any extra
 * parameter from GNconfig. Account and item links go through OpenAccountPage or OpenItemLink. When
 * a login step is involved, these route to OpenAutoLoginPage, which rewrites the URL and also ends
 * in OpenUrl. Most failures are logged and returned as false instead of thrown.
 */
using System.Diagnostics;
using System.IO;
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

// launch web browser and other applications
internal sealed class BrowserLauncher {
	public BrowserLauncher() { }

	/// <summary>
	/// Returns true once Process.Start returns without throwing. Any exception is logged and yields
	/// false, and no dialog is shown.
	/// </summary>
	public static bool StartProcess(string fileName, string arguments) {
		var retVal = false;
		try {
			Process.Start(new ProcessStartInfo(fileName, arguments));
			retVal = true;
		}
		catch (System.Exception ex) {
			Logger.LogException(ex);
		}
		return retVal;
	}

	public static bool OpenUrl(string url) {
		// For the default browser the URL itself is the file name, so the shell opens it with its
		// registered handler. A failure here is only logged, and the error dialog below is
		// skipped.
		if (GNconfig.Data.WebBrowser == global::GmailNotifierPro.WebBrowser.Default) {
			return StartProcess(url, null);
		}

		var retVal = false;
		try {
			// If the setting matches none of the branches below, browserExe stays empty and
			// Process.Start throws. The catch then logs it and the error dialog is shown.
			var browserExe = string.Empty;
			var parameters = string.Empty;
			if (GNconfig.Data.WebBrowser == global::GmailNotifierPro.WebBrowser.InternetExplorer) {
				browserExe = StringDecoder.Decode(-870438042);
			}
			else if (GNconfig.Data.WebBrowser == global::GmailNotifierPro.WebBrowser.Firefox) {
				browserExe = StringDecoder.Decode(-870437995);
			}
			else if (GNconfig.Data.WebBrowser == global::GmailNotifierPro.WebBrowser.Chrome) {
				browserExe = StringDecoder.Decode(-870438005);
			}
			else if (GNconfig.Data.WebBrowser == global::GmailNotifierPro.WebBrowser.Custom) {
				browserExe = GNconfig.Data.CustomWebBrowser;
			}

			if (!string.IsNullOrEmpty(GNconfig.Data.WebBrowserParameter)) {
				// The user's parameter is joined after the URL with a decoded separator, so the
				// browser gets the URL first.
				parameters = StringDecoder.Decode(-870390648) + GNconfig.Data.WebBrowserParameter;
			}

			Process newProcess = Process.Start(new ProcessStartInfo(browserExe, url + parameters));
			retVal = true;
		}
		catch (System.Exception ex) {
			Logger.LogException(ex);
		}

		if (!retVal) {
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorBrowserLaunch, false), null);
		}

		return retVal;
	}

	public static bool RunShellCommand(string args) {
		var retVal = false;
		try {
			var startInfo = new ProcessStartInfo();

			// Vista UAC support
			if (System.Environment.OSVersion.Version.Major >= 6) {
				// Major version 6 or higher gets a decoded shell verb. A verb only takes effect
				// because UseShellExecute is set to true below.
				startInfo.Verb = StringDecoder.Decode(-870437960);
			}

			startInfo.FileName = Path.Combine(AppHelpers.GetExecutableDirectory(), StringDecoder.Decode(-870437980));
			startInfo.UseShellExecute = true;
			startInfo.Arguments = args;
			Process pr = Process.Start(startInfo);
			// Blocks the caller for up to 300000 ms, which is five minutes. True is returned
			// whether or not the helper has exited by then.
			pr.WaitForExit(300000);
			retVal = true;
		}
		catch (System.Exception ex) {
			Logger.LogException(ex);
		}
		return retVal;
	}

	public static void OpenLogFile() {
		StartProcess(Logger.GetFullFilename(), null);
	}

	public static void OpenHelpUrl() {
		OpenUrl(BrandingManager.GetCompanyName());
	}

	public static void OpenHomePage() {
		OpenUrl(StringDecoder.Decode(-870437927));
	}

	public static void OpenSupportPage() {
		OpenUrl(StringDecoder.Decode(-870437912));
	}

	// launch new browser with link to login and then redirect to account's inbox.
	public static void OpenAccountPage(Account account) {
		if (account != null) {
			var url = account.GetLaunchURL();
			var loginUrl = account.GetLaunchLoginURL();

			// A null login URL means no sign-in step is needed, so the plain launch URL opens
			// directly.
			if (loginUrl == null) {
				OpenUrl(url);
			}
			else {
				OpenAutoLoginPage(url, account as PasswordAccount);
			}
		}
	}

	// open the account inbox execting the current setting
	public static void OpenItemLink(ItemInfo item) {
		if (item == null) {
			return;
		}

		var account = item.GetAccount();
		if (item != null && account != null) {
			var url = item.GetLaunchURL();
			var useAccountLogin = item.UseAccountLogin();
			var loginUrl = account.GetLaunchLoginURL();

			// An item with its own link uses the account login only when the item asks for it. An
			// item without a link falls back to the account's page.
			if (!string.IsNullOrEmpty(url)) {
				if (!useAccountLogin) {
					OpenUrl(url);
				}
				else {
					OpenAutoLoginPage(url, account as PasswordAccount);
				}
			}
			else {
				OpenAccountPage(account);
			}
		}
	}

	public static void RestartApplication() {
		var startInfo = new ProcessStartInfo();
		startInfo.FileName = DataFolderManager.GetLogFolder() + StringDecoder.Decode(-870438900);
		// Passes the helper the current process id and the executable directory, joined by a
		// decoded separator. Unlike the other launchers, an exception from Process.Start is not
		// caught here.
		startInfo.Arguments = Process
			.GetCurrentProcess()
			.Id
			.ToString() +
		StringDecoder.Decode(-870390648) +
		AppHelpers.GetExecutableDirectory();

		Logger.LogMessage(StringDecoder.Decode(-870438874) + startInfo.FileName);
		Process.Start(startInfo);
	}

	public static void OpenLoginPage(string url, PasswordAccount account) {
		OpenAutoLoginPage(url, account);
	}

	// Auto login redirect
	private static void OpenAutoLoginPage(string url, PasswordAccount account) {
		// The wait cursor object is disposed when the block ends, whether or not OpenUrl succeeds.
		using (var wc = new WaitCursor()) {
			var autoLoginPage = new BrowserLoginHelper();
			var newUrl = autoLoginPage.BuildLoginUrl(url, account);
			Logger.LogInfo(StringDecoder.Decode(-870438828) + newUrl);
			OpenUrl(newUrl);
		}
	}

	public static void OpenGuide() {
		OpenUrl(StringDecoder.Decode(-870438843));
	}

	public static void OpenFaq() {
		OpenUrl(StringDecoder.Decode(-870438763));
	}

	public static void OpenHelp(string url) {
		// With the setting on, the given url goes to the embedded help. Otherwise a fixed decoded
		// address opens in the browser.
		if (GNconfig.Data.EmbeddedHelpBrowser) {
			EmbeddedHelp.esu(url);
		}
		else {
			OpenUrl(StringDecoder.Decode(-870432553));
		}
	}
}
