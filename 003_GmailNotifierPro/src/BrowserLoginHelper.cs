/*
 * Picks the address used to open a Google page in the browser, based on the GmailBrowserLogin
 * setting. It can return a session-login redirect, a logout-then-sign-in address, or the page
 * unchanged. When the sign-in address is used and the setting allows, the password goes on the
 * clipboard. A static timer shared by all instances then clears the clipboard later, on the main
 * form's UI thread.
 */
using System.Windows.Forms;
using GmailNotifierPro;

internal sealed class BrowserLoginHelper
{
    static TimerScheduler timer = new TimerScheduler();
    static TimerScheduler.VoidCallback ontick;
    static MethodInvoker clearclipboardinvoker;
    
    public BrowserLoginHelper()
    {
        
    }
    public string BuildLoginUrl(string url, PasswordAccount account)
    {
        string loginurl;
        // Logout mode always takes the manual path. AutomaticLogin tries a fresh session first and
        // falls back to that same path if it fails. Any other value returns url untouched.
        if (GNconfig.Data.GmailBrowserLogin == GmailBrowserLogin.Logout)
        {
            loginurl = GetLoginURLAndPassword(url, account);
        }
        else if (GNconfig.Data.GmailBrowserLogin == GmailBrowserLogin.AutomaticLogin)
        {
            GoogleSession httplogin = new GoogleSession();
            ConnectionStatus httploginexception;
            // Only the returned bool picks the branch; the status written to httploginexception is
            // not read here.
            bool login = httplogin.TryLogin(account, true, out httploginexception);
            if (login)
            {
                loginurl = httplogin.BuildRedirectUrl(url);
                if (GNconfig.Data.LogoutBeforeAutomaticLogin)
                {
                    loginurl = "https://accounts.google.com/Logout?continue=" + System.Web.HttpUtility.UrlEncode(loginurl);
                }
            }
            else
            {
                loginurl = GetLoginURLAndPassword(url, account);
            }
        }
        else
        {
            loginurl = url;
        }
        return loginurl;
    }

    /// <summary>
    /// Returns login URL and copies password to clipboad if setting is on, if no auto login possible
    /// </summary>
    private string GetLoginURLAndPassword(string url, PasswordAccount account)
    {
        string loginurl = account.GetLaunchLoginURL();
        var enc_url = System.Web.HttpUtility.UrlEncode(url);
        // The target url is encoded once, appended to the account's launch URL, and then the whole
        // string is encoded again. The target therefore ends up double-encoded inside continue:
        // ':' becomes '%3a' and then '%253a'.
        url = "https://accounts.google.com/Logout?continue=" + System.Web.HttpUtility.UrlEncode(loginurl + enc_url);
        if (GNconfig.Data.LoginCopyPassword)
        {
            CopyPassword(account.PlainPassword);
        }
        return url;
    }


    /// <summary>
    /// Returns quick URL logout prefix
    /// </summary>
    public string BuildUrl(string url)
    {
        url = "https://accounts.google.com/Logout?continue=" + System.Web.HttpUtility.UrlEncode(url);
        return url;
    }

    #region Clipoard

    private static void CopyPassword(string properpassword)
    {
        // Stopping every pending timer first means only the latest copy's countdown survives, so a
        // second copy restarts the wait.
        timer.StopAll();
        Clipboard.SetText(properpassword);
        
        if (ontick == null)
        {
            ontick = new TimerScheduler.VoidCallback(OnTimeOutCopied);
        }

        // CopyPasswordTime is in seconds, so 30 gives a one-shot delay of 30000 ms. The callback
        // delegate is created once and reused.
        timer.ScheduleOnce((GNconfig.Data.CopyPasswordTime * 1000), ontick);
    }

    private static void OnTimeOutCopied()
    {
        var mainwindow = MainApplicationContext.GetInstance().MainForm;
        var actiondelegate = mainwindow;
        if (clearclipboardinvoker == null)
        {
            clearclipboardinvoker = ClearClipboard;
        }
        // Clipboard access needs the STA UI thread, so the clear is marshalled onto the main form.
        // Invoke blocks the timer callback until the clear has run.
        actiondelegate.Invoke(clearclipboardinvoker);
    }

    private static void ClearClipboard()
    {
        Clipboard.Clear();
    }

    #endregion
}
